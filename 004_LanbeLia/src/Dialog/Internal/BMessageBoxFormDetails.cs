/*
 * A resizable window shows detail text in a read-only monospaced box, with OK, Print and Copy to
 * Clipboard buttons. Copy and Print build the same report: the window title with "- Details"
 * removed, then the detail text. Print stores that report in printText, and PrintPage draws as
 * much as fits within the margins, cuts the printed characters off and asks for another page while
 * any remain.
 */
namespace LanbeLia.Dialog.Internal
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class BMessageBoxFormDetails : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region Fields (6)

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RichTextBox richTextBox1;

        private LanbeLia.Controls.Common.BButton bButton1;

        private string printText = string.Empty;

        private LanbeLia.Controls.Common.BButton btnPrint;

        private LanbeLia.Controls.Common.BButton btnCopyToClipboard;

        #endregion Fields

        #region Constructors (1)

        public BMessageBoxFormDetails(string detailText)
            : base(true)
        {
            this.InitializeComponent();
            this.DataEntryMode = false;
            // The detail text is assigned after InitializeComponent, which sets the box's text to
            // empty.
            this.richTextBox1.Text = detailText;
        }

        #endregion Constructors

        #region Protected Methods (5)

        private void bButton1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            // A title "Save failed - Details" yields "Message: Save failed " with its trailing
            // space, then a blank line, "Details:" and the detail text. Passing true keeps the
            // data on the clipboard after the application exits.
            string messageReport = "Message: " + this.Text.Replace("- Details", "");
            messageReport += "\n\n";
            messageReport += "Details:\n";
            messageReport += this.richTextBox1.Text;
            Clipboard.SetDataObject(messageReport, true);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);

                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = printDocument;

                    string messageReport = "Message: " + this.Text.Replace("- Details", "");
                    messageReport += "\n\n";
                    messageReport += "Details:\n";
                    messageReport += this.richTextBox1.Text;
                    // The report is stored before the dialog opens because PrintPage consumes
                    // printText page by page; each click rebuilds it in full.
                    this.printText = messageReport;

                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        printDocument.Print();
                    }
                }
            }
        }

        /// <summary>
        /// MeasureString, given the margin size and the same format DrawString uses, reports how
        /// many characters fit, and those are cut from printText. A 5000-character report with 3200
        /// fitting leaves 1800 and sets HasMorePages, so the next call prints the rest.
        /// </summary>
        protected void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            int linesFilled = 0;
            float xpos = ev.MarginBounds.Left;
            float ypos = ev.MarginBounds.Top;
            Font printFont = this.richTextBox1.Font;
            SolidBrush myBrush = new SolidBrush(Color.Black);
            int charactersOnPage = 0;
            ev.Graphics.MeasureString(this.printText, printFont,
                ev.MarginBounds.Size, StringFormat.GenericTypographic,
                out charactersOnPage, out linesFilled);
            ev.Graphics.DrawString(this.printText, printFont,
                Brushes.Black, ev.MarginBounds, StringFormat.GenericTypographic);
            this.printText = this.printText.Substring(charactersOnPage);

            // Determine if there are more pages
            ev.HasMorePages = this.printText.Length > 0;

            myBrush.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods (1)

        /// <summary>
        /// The buttons are anchored to the bottom so they stay below the text box, which is
        /// anchored on all sides and grows with this sizable window.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.bButton1 = new LanbeLia.Controls.Common.BButton();
            this.btnPrint = new LanbeLia.Controls.Common.BButton();
            this.btnCopyToClipboard = new LanbeLia.Controls.Common.BButton();
            this.SuspendLayout();
            //
            // richTextBox1
            //
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.richTextBox1.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.richTextBox1.Location = new System.Drawing.Point(3, 3);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(600, 263);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            //
            // bButton1
            //
            this.bButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButton1.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButton1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bButton1.ForeColor = System.Drawing.Color.Black;
            this.bButton1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButton1.Location = new System.Drawing.Point(528, 275);
            this.bButton1.Name = "bButton1";
            this.bButton1.ReadOnly = false;
            this.bButton1.Size = new System.Drawing.Size(75, 23);
            this.bButton1.TabIndex = 2;
            this.bButton1.Text = "&OK";
            this.bButton1.UseVisualStyleBackColor = false;
            this.bButton1.Click += new System.EventHandler(this.bButton1_Click);
            //
            // btnPrint
            //
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrint.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(3, 275);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReadOnly = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print...";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            //
            // btnCopyToClipboard
            //
            this.btnCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCopyToClipboard.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCopyToClipboard.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCopyToClipboard.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCopyToClipboard.ForeColor = System.Drawing.Color.Black;
            this.btnCopyToClipboard.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCopyToClipboard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCopyToClipboard.Location = new System.Drawing.Point(84, 275);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.ReadOnly = false;
            this.btnCopyToClipboard.Size = new System.Drawing.Size(115, 23);
            this.btnCopyToClipboard.TabIndex = 4;
            this.btnCopyToClipboard.Text = "&Copy to Clipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = false;
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            //
            // BMessageBoxFormDetails
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 307);
            this.Controls.Add(this.btnCopyToClipboard);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.bButton1);
            this.Controls.Add(this.richTextBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "BMessageBoxFormDetails";
            this.Text = "Message Details";
            this.ResumeLayout(false);
        }

        #endregion Private Methods
    }
}
