using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialogs.Common
{
    /// <summary>Shows the HTML of all listed update log entries together, to read or print.</summary>
    public class UpdateLogDetailViewAll : BRALANORForm
    {
        private WebBrowser webBrowser;
        private BButton btnPrint;
        private BButton btnClose;

        /// <summary>
        /// Close needs no Click handler: its DialogResult closes the dialog, and Esc works through
        /// CancelButton.
        /// </summary>
        public UpdateLogDetailViewAll(string htmlText)
        {
            InitializeComponent();
            webBrowser.DocumentText = htmlText;
            // Prints the HTML shown in the browser.
            btnPrint.Click += delegate { webBrowser.ShowPrintDialog(); };
        }

        private void InitializeComponent()
        {
            this.webBrowser = new WebBrowser();
            this.btnPrint = new BButton();
            this.btnClose = new BButton();
            this.SuspendLayout();
            this.webBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.webBrowser.Location = new Point(10, 10);
            this.webBrowser.Size = new Size(620, 420);
            this.btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPrint.Location = new Point(474, 438);
            this.btnPrint.Size = new Size(75, 24);
            this.btnPrint.Text = "&Print...";
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(555, 438);
            this.btnClose.Size = new Size(75, 24);
            this.btnClose.Text = "&Close";
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(640, 472);
            this.Controls.AddRange(new Control[] { webBrowser, btnPrint, btnClose });
            this.Font = new Font("Tahoma", 8.25F);
            this.Name = "UpdateLogDetailViewAll";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Update Log";
            this.ResumeLayout(false);
        }
    }
}
