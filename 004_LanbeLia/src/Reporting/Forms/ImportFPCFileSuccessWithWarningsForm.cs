/*
 * Shows import warning text in a read-only rich text box and lets the user close the form, copy
 * the text to the clipboard, or print it. Printing shares the stringReader field between methods.
 * btnPrint_Click opens the reader over the box text before showing the print dialog. Each
 * printDocument_PrintPage call then reads the next page of lines from where the last call stopped,
 * and disposes the reader after the final page. Dispose releases a reader that is still open when
 * the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LanbeLia.Reporting.Forms
{
	public class ImportFPCFileSuccessWithWarningsForm : Dialog.Base.BRALANORForm
	{
		/// <summary>
		/// Holds the read position across successive PrintPage calls, so each page continues where
		/// the previous one stopped.
		/// </summary>
		private System.IO.StringReader stringReader;
		private System.ComponentModel.IContainer components;

		private LanbeLia.Controls.Common.BButton btnCopyToClipboard;
		private LanbeLia.Controls.Common.BButton btnPrint;
		private LanbeLia.Controls.GroupPanel groupPanel1;
		private System.Windows.Forms.RichTextBox rtbResults;
		private LanbeLia.Controls.Common.BButton bButton1;
		private LanbeLia.Controls.BevelLine bevelLine1;

		public ImportFPCFileSuccessWithWarningsForm(string text)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			rtbResults.Text = text;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// Covers a reader left open because the print dialog was cancelled or printing did not
			// reach its last page.
			if (disposing && stringReader != null)
			{
				stringReader.Dispose();
				stringReader = null;
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.btnCopyToClipboard = new LanbeLia.Controls.Common.BButton();
			this.btnPrint = new LanbeLia.Controls.Common.BButton();
			this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
			this.rtbResults = new System.Windows.Forms.RichTextBox();
			this.bButton1 = new LanbeLia.Controls.Common.BButton();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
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
			this.btnCopyToClipboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCopyToClipboard.Location = new System.Drawing.Point(93, 358);
			this.btnCopyToClipboard.Name = "btnCopyToClipboard";
			this.btnCopyToClipboard.ReadOnly = false;
			this.btnCopyToClipboard.Size = new System.Drawing.Size(115, 23);
			this.btnCopyToClipboard.TabIndex = 2;
			this.btnCopyToClipboard.Text = "&Copy to Clipboard";
			this.btnCopyToClipboard.UseVisualStyleBackColor = false;
			this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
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
			this.btnPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnPrint.Location = new System.Drawing.Point(12, 358);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.ReadOnly = false;
			this.btnPrint.Size = new System.Drawing.Size(75, 23);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "&Print...";
			this.btnPrint.UseVisualStyleBackColor = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// groupPanel1
			// 
			this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupPanel1.Controls.Add(this.rtbResults);
			this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupPanel1.Location = new System.Drawing.Point(12, 12);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Padding = new System.Windows.Forms.Padding(1);
			this.groupPanel1.ShowHeader = false;
			this.groupPanel1.Size = new System.Drawing.Size(528, 329);
			this.groupPanel1.TabIndex = 16;
			// 
			// rtbResults
			// 
			this.rtbResults.BackColor = System.Drawing.Color.WhiteSmoke;
			this.rtbResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbResults.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtbResults.Location = new System.Drawing.Point(1, 1);
			this.rtbResults.Name = "rtbResults";
			this.rtbResults.ReadOnly = true;
			this.rtbResults.Size = new System.Drawing.Size(526, 327);
			this.rtbResults.TabIndex = 0;
			this.rtbResults.Text = "";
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
			this.bButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bButton1.Location = new System.Drawing.Point(465, 358);
			this.bButton1.Name = "bButton1";
			this.bButton1.ReadOnly = false;
			this.bButton1.Size = new System.Drawing.Size(75, 23);
			this.bButton1.TabIndex = 0;
			this.bButton1.Text = "&Close";
			this.bButton1.UseVisualStyleBackColor = false;
			this.bButton1.Click += new System.EventHandler(this.bButton1_Click);
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 347);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(528, 2);
			this.bevelLine1.TabIndex = 18;
			this.bevelLine1.TabStop = false;
			// 
			// ImportFPCFileSuccessWithWarningsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(552, 393);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.bButton1);
			this.Controls.Add(this.btnCopyToClipboard);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.groupPanel1);
			this.Name = "ImportFPCFileSuccessWithWarningsForm";
			this.Text = "Import Report Results";
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void bButton1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnCopyToClipboard_Click(object sender, System.EventArgs e)
		{
			string copyText = rtbResults.Text;

			// Passing true keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject(copyText, true);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintDocument printDocument = new PrintDocument();
			printDocument.PrintPage += printDocument_PrintPage;

			using(PrintDialog printDialog = new PrintDialog())
			{
				printDialog.Document = printDocument;

				string contents = rtbResults.Text;

				// The reader is created before the dialog is shown, so it exists even if the user
				// cancels.
				stringReader = new System.IO.StringReader(contents);

				if (printDialog.ShowDialog() == DialogResult.OK)
				{
					printDocument.Print();
				}
			}
		}

		protected void printDocument_PrintPage(object sender, PrintPageEventArgs ev)
		{
			float linesPerPage = 0;
			float yPosit       = 0;
			int   count        = 0;
			float leftMargin   = 20;
			float topMargin    = 20;
			string line        = null;

			Font printFont    = new Font("Courier New", 7);
			SolidBrush brush  = new SolidBrush(Color.Black);

			// Page capacity comes from the margin height divided by the font's line height; for
			// example, 900 divided by 12 gives 75 lines.
			linesPerPage = ev.MarginBounds.Height/printFont.GetHeight(ev.Graphics);

			// The loop stops on a full page, on a missing reader, or at the end of the text; line
			// keeps the last value read.
			while(count < linesPerPage && stringReader != null && ((line = stringReader.ReadLine()) != null))
			{
				// Lines are placed from a fixed 20-unit top margin, not from MarginBounds; with a
				// line height of 12, the third line (count 2) lands at 44.
				yPosit = topMargin + (count*printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString(line, printFont, brush, leftMargin, yPosit, new StringFormat());
				count++;
			}

			// line is non-null only when the loop stopped on the line count, so another PrintPage
			// call resumes from the reader's position.
			if (line != null)  //Print on next page
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;

			brush.Dispose();

			// After the last page the reader is disposed and cleared, so the next print needs a
			// new one from btnPrint_Click.
			if (!ev.HasMorePages && stringReader != null)
			{
				stringReader.Dispose();
				stringReader = null;
			}
		}

	}

}
