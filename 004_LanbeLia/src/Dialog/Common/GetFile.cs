using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Asks for a file name: typed, or picked through the OpenFileDialog the caller sets up
	/// (filter, default extension). When RequireFileExists is set, OK needs an existing file.
	/// </summary>
	public class GetFile : BRALANORForm
	{
		private readonly OpenFileDialog _OpenFileDialog = new OpenFileDialog();
		private Label lbPrompt;
		private TextBox tbFileName;
		private BButton btnBrowse;
		private BButton btnOK;
		private BButton btnCancel;

		public GetFile(string prompt, string fileName)
		{
			InitializeComponent();
			lbPrompt.Text = prompt;
			tbFileName.Text = fileName;
			// The default is true; a caller asking for a new file name turns it off.
			RequireFileExists = true;
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			btnOK.Click += new EventHandler(btnOK_Click);
		}

		public bool RequireFileExists { get; set; }

		/// <summary>
		/// Exposed for filter and extension; each browse overwrites its FileName and
		/// CheckFileExists.
		/// </summary>
		public OpenFileDialog OpenFileDialog
		{
			get { return _OpenFileDialog; }
		}

		public string FileName
		{
			get { return tbFileName.Text.Trim(); }
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			_OpenFileDialog.CheckFileExists = RequireFileExists;
			_OpenFileDialog.FileName = FileName;
			if (_OpenFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				tbFileName.Text = _OpenFileDialog.FileName;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The check uses the trimmed name. Cancel closes through its DialogResult without any
			// check.
			if (RequireFileExists && !File.Exists(FileName))
			{
				BMessageBox.ShowError("The file '" + FileName + "' does not exist.");
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The dialog is not among the form's controls, so the form does not dispose it.
				_OpenFileDialog.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lbPrompt = new Label();
			this.tbFileName = new TextBox();
			this.btnBrowse = new BButton();
			this.btnOK = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			this.lbPrompt.AutoSize = true;
			this.lbPrompt.Location = new Point(10, 10);
			this.tbFileName.Location = new Point(10, 30);
			this.tbFileName.Size = new Size(320, 20);
			this.btnBrowse.Location = new Point(336, 28);
			this.btnBrowse.Size = new Size(75, 24);
			this.btnBrowse.Text = "&Browse...";
			this.btnOK.Location = new Point(255, 62);
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "&OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(336, 62);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(421, 96);
			this.Controls.AddRange(new Control[] { lbPrompt, tbFileName, btnBrowse, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetFile";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select File";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
