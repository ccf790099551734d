using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Shows a help text, which may be HTML, with a Close button.
	/// </summary>
	public class HelpForm : BRALANORForm
	{
		private readonly string _HelpText;
		private WebBrowser browser;
		private BButton btnClose;
		private BPanel panelBottom;

		public HelpForm(string helpText)
			: this(helpText, "Help")
		{
		}

		public HelpForm(string helpText, string title)
		{
			// Null becomes empty so GetDocumentText can call IndexOf.
			_HelpText = helpText ?? string.Empty;
			InitializeComponent();
			Text = title;
			btnClose.Click += new EventHandler(btnClose_Click);
		}

		/// <summary>When set, the text is shown in the program's default font (Tahoma 8.25pt).</summary>
		public bool UseDefaultFont { get; set; }

		/// <summary>The HTML page the browser shows.</summary>
		public string GetDocumentText()
		{
			string body = _HelpText;
			// Any '<' makes the text count as HTML, passed unencoded. Otherwise it is encoded, and
			// "\r\n" is replaced before "\n" so a CRLF gives one break, not two.
			if (body.IndexOf('<') < 0)
			{
				body = System.Net.WebUtility.HtmlEncode(body).Replace("\r\n", "<br />").Replace("\n", "<br />");
			}
			string style = UseDefaultFont ? " style=\"font-family: Tahoma; font-size: 8.25pt\"" : string.Empty;
			return "<html><body" + style + ">" + body + "</body></html>";
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Built here rather than in the constructor so UseDefaultFont, set after construction,
			// takes effect.
			browser.DocumentText = GetDocumentText();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.browser = new WebBrowser();
			this.btnClose = new BButton();
			this.panelBottom = new BPanel();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			//
			// browser
			//
			this.browser.AllowWebBrowserDrop = false;
			this.browser.Dock = DockStyle.Fill;
			this.browser.IsWebBrowserContextMenuEnabled = false;
			this.browser.Name = "browser";
			this.browser.TabIndex = 0;
			//
			// btnClose
			//
			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.Font = new Font("Tahoma", 8.25F);
			this.btnClose.Location = new Point(305, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&Close";
			//
			// panelBottom
			//
			this.panelBottom.Controls.Add(this.btnClose);
			this.panelBottom.Dock = DockStyle.Bottom;
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new Size(392, 36);
			//
			// HelpForm
			//
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(392, 400);
			this.Controls.Add(this.browser);
			this.Controls.Add(this.panelBottom);
			this.Name = "HelpForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
