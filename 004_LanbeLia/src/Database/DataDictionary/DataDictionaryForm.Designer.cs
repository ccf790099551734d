using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace LanbeLia.Database.DataDictionary
{
	partial class DataDictionaryForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnRun;
        private LanbeLia.Controls.Common.BFileBrowserTextBox bfbFileName;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BComboBox cbApplication;
        private LanbeLia.Controls.Common.BComboBox cbDatabases;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel bLabel3;

		/// <summary>
		/// Method required for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnRun = new LanbeLia.Controls.Common.BButton();
            this.bfbFileName = new LanbeLia.Controls.Common.BFileBrowserTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.cbApplication = new LanbeLia.Controls.Common.BComboBox();
            this.cbDatabases = new LanbeLia.Controls.Common.BComboBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 95);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(545, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRun.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.ForeColor = System.Drawing.Color.Black;
            this.btnRun.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRun.Location = new System.Drawing.Point(482, 105);
            this.btnRun.Name = "btnRun";
            this.btnRun.ReadOnly = false;
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 1;
            this.btnRun.Text = "&Run";
            this.btnRun.UseVisualStyleBackColor = false;
            // 
            // bfbFileName
            // 
            this.bfbFileName.BroswerFormTitle = "Please select a file or directory.";
            this.bfbFileName.BrowserType = LanbeLia.Controls.Common.BrowserType.File;
            this.bfbFileName.DefaultExtension = "";
            this.bfbFileName.FileBrowserMode = LanbeLia.Controls.Common.FileBrowserMode.Open;
            this.bfbFileName.FileFilter = "Excel Spreadsheet (*.xls; *.xlsx)|*.xls; *.xlsx";
            this.bfbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bfbFileName.Location = new System.Drawing.Point(74, 66);
            this.bfbFileName.Name = "bfbFileName";
            this.bfbFileName.RequireExistingFile = false;
            this.bfbFileName.Size = new System.Drawing.Size(483, 23);
            this.bfbFileName.TabIndex = 0;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(11, 71);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(57, 13);
            this.bLabel1.TabIndex = 3;
            this.bLabel1.Text = "File Name:";
            // 
            // cbApplication
            // 
            this.cbApplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbApplication.ForeColor = System.Drawing.Color.Green;
            this.cbApplication.FormattingEnabled = true;
            this.cbApplication.Location = new System.Drawing.Point(74, 12);
            this.cbApplication.Name = "cbApplication";
            this.cbApplication.Size = new System.Drawing.Size(214, 21);
            this.cbApplication.TabIndex = 4;
            // 
            // cbDatabases
            // 
            this.cbDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDatabases.ForeColor = System.Drawing.Color.Green;
            this.cbDatabases.FormattingEnabled = true;
            this.cbDatabases.Location = new System.Drawing.Point(74, 39);
            this.cbDatabases.Name = "cbDatabases";
            this.cbDatabases.Size = new System.Drawing.Size(214, 21);
            this.cbDatabases.TabIndex = 5;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(5, 15);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(63, 13);
            this.bLabel2.TabIndex = 6;
            this.bLabel2.Text = "Application:";
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(11, 42);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(57, 13);
            this.bLabel3.TabIndex = 7;
            this.bLabel3.Text = "Database:";
            // 
            // DataDictionaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 140);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.cbDatabases);
            this.Controls.Add(this.cbApplication);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bfbFileName);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.bevelLine1);
            this.Name = "DataDictionaryForm";
            this.Text = "Generate Data Dictionary";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
