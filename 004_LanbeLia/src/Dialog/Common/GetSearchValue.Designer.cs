namespace LanbeLia.Dialog.Common
{
	partial class GetSearchValue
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.panelFieldList = new LanbeLia.Controls.Common.BPanel();
			this.lvSelectionItems = new LanbeLia.Controls.Common.BListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.stcInFieldLabel = new LanbeLia.Controls.Common.BLabel();
			this.valuePanel1 = new LanbeLia.Controls.Common.BPanel();
			this.btnDateLookup1 = new LanbeLia.Controls.Common.BDateLookupButton();
			this.labelFieldName1 = new LanbeLia.Controls.Common.BLabel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.valuePanel2 = new LanbeLia.Controls.Common.BPanel();
			this.btnDateLookup2 = new LanbeLia.Controls.Common.BDateLookupButton();
			this.labelFieldName2 = new LanbeLia.Controls.Common.BLabel();
			this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
			this.panelFieldList.SuspendLayout();
			this.valuePanel1.SuspendLayout();
			this.valuePanel2.SuspendLayout();
			this.bTableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(79, 274);
			this.okCancel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 30);
			this.okCancel1.TabIndex = 3;
			this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
			// 
			// panelFieldList
			// 
			this.panelFieldList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelFieldList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.panelFieldList.Controls.Add(this.lvSelectionItems);
			this.panelFieldList.Location = new System.Drawing.Point(3, 16);
			this.panelFieldList.Name = "panelFieldList";
			this.panelFieldList.Size = new System.Drawing.Size(253, 153);
			this.panelFieldList.TabIndex = 0;
			// 
			// lvSelectionItems
			// 
			this.lvSelectionItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvSelectionItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvSelectionItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvSelectionItems.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lvSelectionItems.FullRowSelect = true;
			this.lvSelectionItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSelectionItems.Location = new System.Drawing.Point(0, 0);
			this.lvSelectionItems.MultiSelect = false;
			this.lvSelectionItems.Name = "lvSelectionItems";
			this.lvSelectionItems.Size = new System.Drawing.Size(253, 153);
			this.lvSelectionItems.TabIndex = 8;
			this.lvSelectionItems.UseCompatibleStateImageBehavior = false;
			this.lvSelectionItems.View = System.Windows.Forms.View.Details;
			this.lvSelectionItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvSelectionItems_MouseDoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 230;
			// 
			// stcInFieldLabel
			// 
			this.stcInFieldLabel.AutoSize = true;
			this.stcInFieldLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.stcInFieldLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.stcInFieldLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.stcInFieldLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.stcInFieldLabel.Location = new System.Drawing.Point(3, 0);
			this.stcInFieldLabel.Name = "stcInFieldLabel";
			this.stcInFieldLabel.Size = new System.Drawing.Size(69, 13);
			this.stcInFieldLabel.TabIndex = 4;
			this.stcInFieldLabel.Text = "Search Field:";
			// 
			// valuePanel1
			// 
			this.valuePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.valuePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.valuePanel1.Controls.Add(this.btnDateLookup1);
			this.valuePanel1.Location = new System.Drawing.Point(3, 188);
			this.valuePanel1.Name = "valuePanel1";
			this.valuePanel1.Size = new System.Drawing.Size(195, 26);
			this.valuePanel1.TabIndex = 1;
			// 
			// btnDateLookup1
			// 
			this.btnDateLookup1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnDateLookup1.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnDateLookup1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDateLookup1.ForeColor = System.Drawing.Color.Black;
			this.btnDateLookup1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnDateLookup1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDateLookup1.Location = new System.Drawing.Point(157, 1);
			this.btnDateLookup1.Name = "btnDateLookup1";
			this.btnDateLookup1.ReadOnly = false;
			this.btnDateLookup1.Size = new System.Drawing.Size(24, 24);
			this.btnDateLookup1.TabIndex = 0;
			this.btnDateLookup1.TabStop = false;
			this.btnDateLookup1.UseVisualStyleBackColor = false;
			// 
			// labelFieldName1
			// 
			this.labelFieldName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFieldName1.AutoSize = true;
			this.labelFieldName1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.labelFieldName1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFieldName1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFieldName1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelFieldName1.Location = new System.Drawing.Point(3, 172);
			this.labelFieldName1.Name = "labelFieldName1";
			this.labelFieldName1.Size = new System.Drawing.Size(253, 13);
			this.labelFieldName1.TabIndex = 2;
			this.labelFieldName1.Text = "&Search for:";
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(3, 265);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(253, 2);
			this.bevelLine1.TabIndex = 4;
			this.bevelLine1.TabStop = false;
			// 
			// valuePanel2
			// 
			this.valuePanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.valuePanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.valuePanel2.Controls.Add(this.btnDateLookup2);
			this.valuePanel2.Location = new System.Drawing.Point(3, 233);
			this.valuePanel2.Name = "valuePanel2";
			this.valuePanel2.Size = new System.Drawing.Size(195, 26);
			this.valuePanel2.TabIndex = 2;
			// 
			// btnDateLookup2
			// 
			this.btnDateLookup2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnDateLookup2.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnDateLookup2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDateLookup2.ForeColor = System.Drawing.Color.Black;
			this.btnDateLookup2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnDateLookup2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDateLookup2.Location = new System.Drawing.Point(157, 1);
			this.btnDateLookup2.Name = "btnDateLookup2";
			this.btnDateLookup2.ReadOnly = false;
			this.btnDateLookup2.Size = new System.Drawing.Size(24, 24);
			this.btnDateLookup2.TabIndex = 0;
			this.btnDateLookup2.TabStop = false;
			this.btnDateLookup2.UseVisualStyleBackColor = false;
			// 
			// labelFieldName2
			// 
			this.labelFieldName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFieldName2.AutoSize = true;
			this.labelFieldName2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.labelFieldName2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFieldName2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFieldName2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelFieldName2.Location = new System.Drawing.Point(3, 217);
			this.labelFieldName2.Name = "labelFieldName2";
			this.labelFieldName2.Size = new System.Drawing.Size(253, 13);
			this.labelFieldName2.TabIndex = 6;
			this.labelFieldName2.Text = "&Search for:";
			// 
			// bTableLayoutPanel1
			// 
			this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bTableLayoutPanel1.AutoSize = true;
			this.bTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bTableLayoutPanel1.ColumnCount = 1;
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.bTableLayoutPanel1.Controls.Add(this.stcInFieldLabel, 0, 0);
			this.bTableLayoutPanel1.Controls.Add(this.bevelLine1, 0, 6);
			this.bTableLayoutPanel1.Controls.Add(this.labelFieldName2, 0, 4);
			this.bTableLayoutPanel1.Controls.Add(this.labelFieldName1, 0, 2);
			this.bTableLayoutPanel1.Controls.Add(this.valuePanel1, 0, 3);
			this.bTableLayoutPanel1.Controls.Add(this.panelFieldList, 0, 1);
			this.bTableLayoutPanel1.Controls.Add(this.valuePanel2, 0, 5);
			this.bTableLayoutPanel1.Controls.Add(this.okCancel1, 0, 7);
			this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
			this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
			this.bTableLayoutPanel1.RowCount = 8;
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.Size = new System.Drawing.Size(259, 308);
			this.bTableLayoutPanel1.TabIndex = 7;
			// 
			// GetSearchValue
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(284, 335);
			this.ControlBox = false;
			this.Controls.Add(this.bTableLayoutPanel1);
			this.Name = "GetSearchValue";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Search";
			this.panelFieldList.ResumeLayout(false);
			this.valuePanel1.ResumeLayout(false);
			this.valuePanel2.ResumeLayout(false);
			this.bTableLayoutPanel1.ResumeLayout(false);
			this.bTableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.Common.BPanel panelFieldList;
		private LanbeLia.Controls.Common.BLabel stcInFieldLabel;
		private LanbeLia.Controls.Common.BPanel valuePanel1;
		private LanbeLia.Controls.Common.BLabel labelFieldName1;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BDateLookupButton btnDateLookup1;
		private LanbeLia.Controls.Common.BPanel valuePanel2;
		private LanbeLia.Controls.Common.BDateLookupButton btnDateLookup2;
		private LanbeLia.Controls.Common.BLabel labelFieldName2;
		private LanbeLia.Controls.Common.BListView lvSelectionItems;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
	}
}
