/*
 * A form that turns pasted lines into C# source text. On Convert, each non-blank line in the left
 * box gives the text between its first and last double quote. The right box receives a static
 * class holding a string array of those display texts, followed by an enum built from their
 * EnumText forms, both named from the enum name box. A line with no quote shows an error and stops
 * the conversion. Other exceptions are shown in a details box. Ctrl+A selects all text in a
 * focused rich text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Common
{
	public class OldTextArrayConverterForm : BRALANORForm
	{
		private System.ComponentModel.IContainer components;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private LanbeLia.Controls.Common.BRichTextBox rtbOldCode;
		private LanbeLia.Controls.Common.BButton bButton1;
		private LanbeLia.Controls.Common.BRichTextBox rtbNewCode;
		private LanbeLia.Controls.Common.BButton bButton2;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BTextBox tbNewEnum;

		public OldTextArrayConverterForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			Control c = ControlManager.GetFocusedControl();
			if(	  c != null
			   && c is BRichTextBox
			   && e.KeyCode == Keys.A
			   && e.Modifiers == Keys.Control
			   )
				(c as BRichTextBox).SelectAll();
		}

		private void bButton1_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void bButton2_Click(object sender, EventArgs e)
		{
			try
			{
				ConvertText();
			}
			catch(Exception ex)
			{
				BMessageBoxWithDetails.Show("Error coverting strings", ex);
			}
		}
		
		/// <summary>
		/// The output is cleared first, so a stopped conversion leaves it empty.
		/// </summary>
		private void ConvertText()
		{
			rtbNewCode.Text = String.Empty;
			
			List<EnumStringValue> values = new List<EnumStringValue>();
			
			foreach(string line in rtbOldCode.Lines)
			{
				if(!String.IsNullOrEmpty(line) && line.Trim().Length > 0)
				{
					int firstQuote = line.IndexOf("\"");
					if(firstQuote < 0)
					{
						BMessageBox.ShowError("Error finding first quote on line: " + line);
						return;
					}
					int lastQuote = line.LastIndexOf("\"");
					if(lastQuote < 0)
					{
						BMessageBox.ShowError("Error finding last quote on line: " + line);
						return;
					}
					
					// The substring keeps the first quote but not the last, and Replace then
					// removes the rest. Example: for  "Open File", the quotes sit at 2 and 12, so
					// Substring(2,10) gives "Open File, which becomes Open File. A line with a
					// single quote yields an empty value.
					string quote = line.Substring(firstQuote, lastQuote - firstQuote);
					quote = quote.Replace("\"", "").Trim();
					
					values.Add(new EnumStringValue(quote));
				}
			}
			
			rtbNewCode.Text += "public static class " + tbNewEnum.Text + "Strings\r\n";
			rtbNewCode.Text += "{\r\n";
			rtbNewCode.Text += "\tpublic static readonly string[] Values\r\n";
			rtbNewCode.Text += "\t= new string[]\r\n";
			rtbNewCode.Text += "\t{\r\n";
			
			// The array and the enum are written from the same list in the same order. Enum
			// members without explicit values number from 0, so member i maps to Values[i]. A
			// comma follows every item except the last.
			for(int i=0; i<values.Count; i++)
			{
				rtbNewCode.Text += "\t\t\"" + values[i].DisplayText + "\"";
				if(i != values.Count - 1)
					rtbNewCode.Text += ",";
				rtbNewCode.Text += "\r\n";
			}
			
			rtbNewCode.Text += "\t};\r\n";
			rtbNewCode.Text += "}\r\n";
			rtbNewCode.Text += "\r\n\r\n";
			
			rtbNewCode.Text += "public enum " + tbNewEnum.Text + "\r\n";
			rtbNewCode.Text += "{\r\n";
			
			for(int i=0; i<values.Count; i++)
			{
				rtbNewCode.Text += "\t" + values[i].EnumText;
				if(i != values.Count - 1)
					rtbNewCode.Text += ",";
				rtbNewCode.Text += "\r\n";
			}
			
			rtbNewCode.Text += "}\r\n";
		}
		
		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.rtbOldCode = new LanbeLia.Controls.Common.BRichTextBox();
			this.rtbNewCode = new LanbeLia.Controls.Common.BRichTextBox();
			this.bButton1 = new LanbeLia.Controls.Common.BButton();
			this.bButton2 = new LanbeLia.Controls.Common.BButton();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.tbNewEnum = new LanbeLia.Controls.Common.BTextBox();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 392);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(568, 2);
			this.bevelLine1.TabIndex = 0;
			this.bevelLine1.TabStop = false;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(13, 42);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.rtbOldCode);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.rtbNewCode);
			this.splitContainer1.Size = new System.Drawing.Size(567, 344);
			this.splitContainer1.SplitterDistance = 266;
			this.splitContainer1.TabIndex = 1;
			// 
			// rtbOldCode
			// 
			this.rtbOldCode.AssociatedLabel = null;
			this.rtbOldCode.BackColor = System.Drawing.SystemColors.Window;
			this.rtbOldCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbOldCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtbOldCode.ForeColor = System.Drawing.Color.Maroon;
			this.rtbOldCode.Location = new System.Drawing.Point(0, 0);
			this.rtbOldCode.Name = "rtbOldCode";
			this.rtbOldCode.PadCharacter = null;
			this.rtbOldCode.Size = new System.Drawing.Size(266, 344);
			this.rtbOldCode.TabIndex = 0;
			this.rtbOldCode.Text = "";
			// 
			// rtbNewCode
			// 
			this.rtbNewCode.AssociatedLabel = null;
			this.rtbNewCode.BackColor = System.Drawing.SystemColors.Window;
			this.rtbNewCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbNewCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtbNewCode.ForeColor = System.Drawing.Color.Maroon;
			this.rtbNewCode.Location = new System.Drawing.Point(0, 0);
			this.rtbNewCode.Name = "rtbNewCode";
			this.rtbNewCode.PadCharacter = null;
			this.rtbNewCode.Size = new System.Drawing.Size(297, 344);
			this.rtbNewCode.TabIndex = 1;
			this.rtbNewCode.Text = "";
			// 
			// bButton1
			// 
			this.bButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bButton1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.bButton1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bButton1.ForeColor = System.Drawing.Color.Black;
			this.bButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bButton1.Location = new System.Drawing.Point(505, 400);
			this.bButton1.Name = "bButton1";
			this.bButton1.ReadOnly = false;
			this.bButton1.Size = new System.Drawing.Size(75, 23);
			this.bButton1.TabIndex = 2;
			this.bButton1.Text = "Close";
			this.bButton1.UseVisualStyleBackColor = false;
			this.bButton1.Click += new System.EventHandler(this.bButton1_Click);
			// 
			// bButton2
			// 
			this.bButton2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.bButton2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bButton2.ForeColor = System.Drawing.Color.Black;
			this.bButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bButton2.Location = new System.Drawing.Point(13, 13);
			this.bButton2.Name = "bButton2";
			this.bButton2.ReadOnly = false;
			this.bButton2.Size = new System.Drawing.Size(75, 23);
			this.bButton2.TabIndex = 3;
			this.bButton2.Text = "Convert";
			this.bButton2.UseVisualStyleBackColor = false;
			this.bButton2.Click += new System.EventHandler(this.bButton2_Click);
			// 
			// bLabel1
			// 
			this.bLabel1.AssociatedControl = null;
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(94, 18);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.ReadOnly = false;
			this.bLabel1.RequiredField = false;
			this.bLabel1.Size = new System.Drawing.Size(91, 13);
			this.bLabel1.TabIndex = 4;
			this.bLabel1.Text = "New Enum Name:";
			// 
			// tbNewEnum
			// 
			this.tbNewEnum.AssociatedLabel = null;
			this.tbNewEnum.BackColor = System.Drawing.SystemColors.Window;
			this.tbNewEnum.EditingControlDataGridView = null;
			this.tbNewEnum.EditingControlFormattedValue = "";
			this.tbNewEnum.EditingControlRowIndex = 0;
			this.tbNewEnum.EditingControlValueChanged = false;
			this.tbNewEnum.EmptyValueMessage = "";
			this.tbNewEnum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbNewEnum.ForeColor = System.Drawing.Color.Maroon;
			this.tbNewEnum.Location = new System.Drawing.Point(191, 15);
			this.tbNewEnum.Name = "tbNewEnum";
			this.tbNewEnum.NotUniqueMessage = "";
			this.tbNewEnum.PadCharacter = null;
			this.tbNewEnum.RequiredField = false;
			this.tbNewEnum.RequireUnique = false;
			this.tbNewEnum.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbNewEnum.Size = new System.Drawing.Size(310, 20);
			this.tbNewEnum.TabIndex = 5;
			this.tbNewEnum.ValidateField = true;
			// 
			// OldTextArrayConverterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 435);
			this.Controls.Add(this.tbNewEnum);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.bButton2);
			this.Controls.Add(this.bButton1);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.bevelLine1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "OldTextArrayConverterForm";
			this.Text = "OldTextArrayConverterForm";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
