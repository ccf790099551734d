using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using MelveTor.Tools;

namespace LanbeLia.Web.FinancialData
{
	/// <summary>
	/// Collects the file to upload as a financial data attachment with its short and long name,
	/// starting from the names the attachment row already holds.
	/// </summary>
	public class WebFinancialUploadDetails : BRALANORForm
	{
		private TextBox tbFileName;
		private TextBox tbShortName;
		private TextBox tbLongName;
		private BButton btnBrowse;
		private BButton btnOK;
		private BButton btnCancel;

		public WebFinancialUploadDetails(DataRow attachmentRow)
		{
			InitializeComponent();
			// With no row, both names start empty.
			if (attachmentRow != null)
			{
				tbShortName.Text = DataTools.ToType<string>(attachmentRow["shortName"]);
				tbLongName.Text = DataTools.ToType<string>(attachmentRow["longName"]);
			}
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
		}

		public string FileName { get { return tbFileName.Text.Trim(); } }
		/// <summary>
		/// Taken from the trimmed path. It includes the leading dot, for example ".pdf", and is
		/// empty when the path has no extension.
		/// </summary>
		public string Extension { get { return Path.GetExtension(FileName); } }
		public string ShortName { get { return tbShortName.Text.Trim(); } }
		public string LongName { get { return tbLongName.Text.Trim(); } }

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// The dialog opens on whatever path is already typed.
				dialog.FileName = FileName;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					tbFileName.Text = dialog.FileName;
					// The short name is filled from the file name only while it is blank, so a
					// name typed in or taken from the row is kept.
					if (ShortName.Length == 0)
					{
						tbShortName.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.tbFileName = new TextBox();
			this.tbShortName = new TextBox();
			this.tbLongName = new TextBox();
			this.btnBrowse = new BButton();
			this.btnOK = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			string[] labels = { "File:", "Short Name:", "Long Name:" };
			TextBox[] boxes = { tbFileName, tbShortName, tbLongName };
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new Point(10, 13 + i * 27);
				label.Text = labels[i];
				boxes[i].Location = new Point(90, 10 + i * 27);
				boxes[i].Size = new Size(270, 20);
				this.Controls.Add(label);
				this.Controls.Add(boxes[i]);
			}
			this.tbFileName.Size = new Size(189, 20);
			this.btnBrowse.Location = new Point(285, 8);
			this.btnBrowse.Size = new Size(75, 24);
			this.btnBrowse.Text = "&Browse...";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(204, 94);
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "&OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(285, 94);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(372, 128);
			this.Controls.AddRange(new Control[] { btnBrowse, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WebFinancialUploadDetails";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Upload Attachment";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
