namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	partial class SqlScriptExecutorUtilityForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.bRichTextBox1 = new LanbeLia.Controls.Common.BRichTextBox();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.btnCancel = new LanbeLia.Controls.Common.BButton();
			this.btnExecute = new LanbeLia.Controls.Common.BButton();
			this.btnPreDefined = new LanbeLia.Controls.Common.BButton();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
			this.cbOperationType = new LanbeLia.Controls.Common.BComboBox();
			this.cbSetIndexInfoSettings = new LanbeLia.Controls.Common.BCheckBox();
			this.ckUseTransaction = new LanbeLia.Controls.Common.BCheckBox();
			this.cbDatabase = new LanbeLia.Controls.Common.BComboBox();
			this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
			this.SuspendLayout();
			// 
			// bRichTextBox1
			// 
			this.bRichTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bRichTextBox1.BackColor = System.Drawing.SystemColors.Window;
			this.bRichTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRichTextBox1.ForeColor = System.Drawing.Color.Maroon;
			this.bRichTextBox1.Location = new System.Drawing.Point(13, 44);
			this.bRichTextBox1.Name = "bRichTextBox1";
			this.bRichTextBox1.Size = new System.Drawing.Size(504, 306);
			this.bRichTextBox1.TabIndex = 0;
			this.bRichTextBox1.Text = "";
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(13, 457);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(504, 2);
			this.bevelLine1.TabIndex = 1;
			this.bevelLine1.TabStop = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(442, 466);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ReadOnly = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnExecute
			// 
			this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExecute.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnExecute.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnExecute.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExecute.ForeColor = System.Drawing.Color.Black;
			this.btnExecute.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnExecute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExecute.Location = new System.Drawing.Point(361, 466);
			this.btnExecute.Name = "btnExecute";
			this.btnExecute.ReadOnly = false;
			this.btnExecute.Size = new System.Drawing.Size(75, 23);
			this.btnExecute.TabIndex = 5;
			this.btnExecute.Text = "&Execute";
			this.btnExecute.UseVisualStyleBackColor = false;
			this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
			// 
			// btnPreDefined
			// 
			this.btnPreDefined.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPreDefined.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnPreDefined.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnPreDefined.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPreDefined.ForeColor = System.Drawing.Color.Black;
			this.btnPreDefined.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnPreDefined.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPreDefined.Location = new System.Drawing.Point(313, 12);
			this.btnPreDefined.Name = "btnPreDefined";
			this.btnPreDefined.ReadOnly = false;
			this.btnPreDefined.Size = new System.Drawing.Size(204, 23);
			this.btnPreDefined.TabIndex = 6;
			this.btnPreDefined.Text = "Select Pre-Defined SQL Script...";
			this.btnPreDefined.UseVisualStyleBackColor = false;
			this.btnPreDefined.Click += new System.EventHandler(this.btnPreDefined_Click);
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(12, 25);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(80, 13);
			this.bLabel1.TabIndex = 5;
			this.bLabel1.Text = "SQL Command:";
			// 
			// bLabel2
			// 
			this.bLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bLabel2.AutoSize = true;
			this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel2.Location = new System.Drawing.Point(12, 388);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new System.Drawing.Size(86, 13);
			this.bLabel2.TabIndex = 6;
			this.bLabel2.Text = "Operation Type:";
			// 
			// cbOperationType
			// 
			this.cbOperationType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbOperationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOperationType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbOperationType.ForeColor = System.Drawing.Color.Green;
			this.cbOperationType.FormattingEnabled = true;
			this.cbOperationType.Location = new System.Drawing.Point(104, 385);
			this.cbOperationType.Name = "cbOperationType";
			this.cbOperationType.Size = new System.Drawing.Size(413, 21);
			this.cbOperationType.TabIndex = 2;
			// 
			// cbSetIndexInfoSettings
			// 
			this.cbSetIndexInfoSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbSetIndexInfoSettings.AutoSize = true;
			this.cbSetIndexInfoSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbSetIndexInfoSettings.Location = new System.Drawing.Point(104, 412);
			this.cbSetIndexInfoSettings.Name = "cbSetIndexInfoSettings";
			this.cbSetIndexInfoSettings.ReadOnly = false;
			this.cbSetIndexInfoSettings.Size = new System.Drawing.Size(323, 17);
			this.cbSetIndexInfoSettings.TabIndex = 3;
			this.cbSetIndexInfoSettings.Text = "Set indexed view settings before executing the SQL command";
			this.cbSetIndexInfoSettings.UseVisualStyleBackColor = true;
			// 
			// ckUseTransaction
			// 
			this.ckUseTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ckUseTransaction.AutoSize = true;
			this.ckUseTransaction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckUseTransaction.Location = new System.Drawing.Point(104, 434);
			this.ckUseTransaction.Name = "ckUseTransaction";
			this.ckUseTransaction.ReadOnly = false;
			this.ckUseTransaction.Size = new System.Drawing.Size(202, 17);
			this.ckUseTransaction.TabIndex = 4;
			this.ckUseTransaction.Text = "Run command inside of a transaction";
			this.ckUseTransaction.UseVisualStyleBackColor = true;
			// 
			// cbDatabase
			// 
			this.cbDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbDatabase.ForeColor = System.Drawing.Color.Green;
			this.cbDatabase.FormattingEnabled = true;
			this.cbDatabase.Location = new System.Drawing.Point(104, 356);
			this.cbDatabase.Name = "cbDatabase";
			this.cbDatabase.Size = new System.Drawing.Size(175, 21);
			this.cbDatabase.TabIndex = 1;
			// 
			// bLabel3
			// 
			this.bLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bLabel3.AutoSize = true;
			this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel3.Location = new System.Drawing.Point(41, 359);
			this.bLabel3.Name = "bLabel3";
			this.bLabel3.Size = new System.Drawing.Size(57, 13);
			this.bLabel3.TabIndex = 11;
			this.bLabel3.Text = "Database:";
			// 
			// SqlScriptExecutorUtilityForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(529, 499);
			this.Controls.Add(this.bLabel3);
			this.Controls.Add(this.cbDatabase);
			this.Controls.Add(this.ckUseTransaction);
			this.Controls.Add(this.cbSetIndexInfoSettings);
			this.Controls.Add(this.cbOperationType);
			this.Controls.Add(this.bLabel2);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.btnPreDefined);
			this.Controls.Add(this.btnExecute);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.bRichTextBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "SqlScriptExecutorUtilityForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Tech Support - SQL Command Executor";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private LanbeLia.Controls.Common.BRichTextBox bRichTextBox1;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BButton btnCancel;
		private LanbeLia.Controls.Common.BButton btnExecute;
		private LanbeLia.Controls.Common.BButton btnPreDefined;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BLabel bLabel2;
		private LanbeLia.Controls.Common.BComboBox cbOperationType;
		private LanbeLia.Controls.Common.BCheckBox cbSetIndexInfoSettings;
		private LanbeLia.Controls.Common.BCheckBox ckUseTransaction;
		private LanbeLia.Controls.Common.BComboBox cbDatabase;
		private LanbeLia.Controls.Common.BLabel bLabel3;
	}
}
