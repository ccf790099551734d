namespace LanbeLia.WorkFlow
{
	partial class WorkFlowSetupFormTopControlBase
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnRename = new LanbeLia.Controls.Common.BButton();
			this.ckInactive = new LanbeLia.Controls.Common.BCheckBox();
			this.bTableLayoutPanel2 = new LanbeLia.Controls.Common.BTableLayoutPanel();
			this.lbDatabaseGroupName = new LanbeLia.Controls.Common.BLabel();
			this.comboGroupNames = new LanbeLia.Controls.Common.BComboBox();
			this.btnDelete = new LanbeLia.Controls.Common.BButton();
			this.btnAdd = new LanbeLia.Controls.Common.BButton();
			this.btnEdit = new LanbeLia.Controls.Common.BButton();
			this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
			this.llGroupDepartments = new LanbeLia.Controls.Common.BLinkLabel();
			this.groupBox1.SuspendLayout();
			this.bTableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.bLabel6);
			this.groupBox1.Controls.Add(this.llGroupDepartments);
			this.groupBox1.Controls.Add(this.btnRename);
			this.groupBox1.Controls.Add(this.ckInactive);
			this.groupBox1.Controls.Add(this.bTableLayoutPanel2);
			this.groupBox1.Controls.Add(this.btnDelete);
			this.groupBox1.Controls.Add(this.btnAdd);
			this.groupBox1.Controls.Add(this.btnEdit);
			this.groupBox1.Location = new System.Drawing.Point(3, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(774, 54);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Approval Level Group";
			// 
			// btnRename
			// 
			this.btnRename.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnRename.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnRename.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnRename.DontAdvanceControlOnClick = true;
			this.btnRename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRename.ForeColor = System.Drawing.Color.Black;
			this.btnRename.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnRename.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRename.Location = new System.Drawing.Point(419, 23);
			this.btnRename.Name = "btnRename";
			this.btnRename.ReadOnly = false;
			this.btnRename.Size = new System.Drawing.Size(65, 23);
			this.btnRename.TabIndex = 6;
			this.btnRename.Text = "&Rename...";
			this.btnRename.UseVisualStyleBackColor = false;
			// 
			// ckInactive
			// 
			this.ckInactive.AutoSize = true;
			this.ckInactive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckInactive.Location = new System.Drawing.Point(608, 25);
			this.ckInactive.Name = "ckInactive";
			this.ckInactive.ReadOnly = false;
			this.ckInactive.Size = new System.Drawing.Size(65, 17);
			this.ckInactive.TabIndex = 3;
			this.ckInactive.Text = "Inactive";
			this.ckInactive.UseVisualStyleBackColor = true;
			// 
			// bTableLayoutPanel2
			// 
			this.bTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bTableLayoutPanel2.ColumnCount = 2;
			this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.bTableLayoutPanel2.Controls.Add(this.lbDatabaseGroupName, 0, 0);
			this.bTableLayoutPanel2.Controls.Add(this.comboGroupNames, 1, 0);
			this.bTableLayoutPanel2.Location = new System.Drawing.Point(6, 20);
			this.bTableLayoutPanel2.Name = "bTableLayoutPanel2";
			this.bTableLayoutPanel2.RowCount = 1;
			this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.bTableLayoutPanel2.Size = new System.Drawing.Size(348, 28);
			this.bTableLayoutPanel2.TabIndex = 0;
			// 
			// lbDatabaseGroupName
			// 
			this.lbDatabaseGroupName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbDatabaseGroupName.AutoSize = true;
			this.lbDatabaseGroupName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbDatabaseGroupName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbDatabaseGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lbDatabaseGroupName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbDatabaseGroupName.Location = new System.Drawing.Point(3, 7);
			this.lbDatabaseGroupName.Name = "lbDatabaseGroupName";
			this.lbDatabaseGroupName.Size = new System.Drawing.Size(70, 13);
			this.lbDatabaseGroupName.TabIndex = 0;
			this.lbDatabaseGroupName.Text = "Group Name:";
			// 
			// comboGroupNames
			// 
			this.comboGroupNames.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.comboGroupNames.DropDownHeight = 300;
			this.comboGroupNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGroupNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboGroupNames.ForeColor = System.Drawing.Color.Green;
			this.comboGroupNames.FormattingEnabled = true;
			this.comboGroupNames.IntegralHeight = false;
			this.comboGroupNames.Location = new System.Drawing.Point(79, 3);
			this.comboGroupNames.Name = "comboGroupNames";
			this.comboGroupNames.Size = new System.Drawing.Size(266, 21);
			this.comboGroupNames.TabIndex = 1;
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnDelete.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnDelete.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnDelete.DontAdvanceControlOnClick = true;
			this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDelete.ForeColor = System.Drawing.Color.Black;
			this.btnDelete.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDelete.Location = new System.Drawing.Point(549, 23);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.ReadOnly = false;
			this.btnDelete.Size = new System.Drawing.Size(53, 23);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = false;
			// 
			// btnAdd
			// 
			this.btnAdd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnAdd.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnAdd.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnAdd.DontAdvanceControlOnClick = true;
			this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAdd.ForeColor = System.Drawing.Color.Black;
			this.btnAdd.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdd.Location = new System.Drawing.Point(490, 23);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.ReadOnly = false;
			this.btnAdd.Size = new System.Drawing.Size(53, 23);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = false;
			// 
			// btnEdit
			// 
			this.btnEdit.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnEdit.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnEdit.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnEdit.DontAdvanceControlOnClick = true;
			this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEdit.ForeColor = System.Drawing.Color.Black;
			this.btnEdit.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEdit.Location = new System.Drawing.Point(360, 23);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.ReadOnly = false;
			this.btnEdit.Size = new System.Drawing.Size(53, 23);
			this.btnEdit.TabIndex = 0;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = false;
			// 
			// bLabel6
			// 
			this.bLabel6.AutoSize = true;
			this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel6.Location = new System.Drawing.Point(680, 15);
			this.bLabel6.Name = "bLabel6";
			this.bLabel6.Size = new System.Drawing.Size(85, 13);
			this.bLabel6.TabIndex = 38;
			this.bLabel6.Text = "Departments:";
			// 
			// llGroupDepartments
			// 
			this.llGroupDepartments.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llGroupDepartments.AutoSize = true;
			this.llGroupDepartments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llGroupDepartments.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llGroupDepartments.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llGroupDepartments.LinkColor = System.Drawing.Color.Green;
			this.llGroupDepartments.Location = new System.Drawing.Point(690, 33);
			this.llGroupDepartments.Name = "llGroupDepartments";
			this.llGroupDepartments.Size = new System.Drawing.Size(42, 13);
			this.llGroupDepartments.TabIndex = 39;
			this.llGroupDepartments.TabStop = true;
			this.llGroupDepartments.Text = "Default";
			// 
			// WorkFlowSetupFormTopControlBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "WorkFlowSetupFormTopControlBase";
			this.Size = new System.Drawing.Size(780, 59);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.bTableLayoutPanel2.ResumeLayout(false);
			this.bTableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		protected System.Windows.Forms.GroupBox groupBox1;
		protected LanbeLia.Controls.Common.BButton btnRename;
		protected LanbeLia.Controls.Common.BCheckBox ckInactive;
		protected LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel2;
		protected LanbeLia.Controls.Common.BLabel lbDatabaseGroupName;
		protected LanbeLia.Controls.Common.BComboBox comboGroupNames;
		protected LanbeLia.Controls.Common.BButton btnDelete;
		protected LanbeLia.Controls.Common.BButton btnAdd;
		protected LanbeLia.Controls.Common.BButton btnEdit;
		protected LanbeLia.Controls.Common.BLabel bLabel6;
		protected LanbeLia.Controls.Common.BLinkLabel llGroupDepartments;
	}
}
