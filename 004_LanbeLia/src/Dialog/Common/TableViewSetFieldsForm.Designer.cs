namespace LanbeLia.Dialog.Common
{
	partial class TableViewSetFieldsForm
	{

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.panel2 = new LanbeLia.Controls.Common.BPanel();
			this.lbItemSelectionList = new LanbeLia.Controls.Common.BListBox();
			this.stcInFieldLabel = new LanbeLia.Controls.Common.BLabel();
			this.panel1 = new LanbeLia.Controls.Common.BPanel();
			this.btnDateLookup = new LanbeLia.Controls.Common.BDateLookupButton();
			this.labelFieldName = new LanbeLia.Controls.Common.BLabel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// okCancel1
			//
			this.okCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right;
			this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(130, 208);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 30);
			this.okCancel1.TabIndex = 1;
			this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
			//
			// panel2
			//
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.panel2.Controls.Add(this.lbItemSelectionList);
			this.panel2.Location = new System.Drawing.Point(12, 31);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(294, 130);
			this.panel2.TabIndex = 1;
			//
			// lbItemSelectionList
			//
			this.lbItemSelectionList.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lbItemSelectionList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbItemSelectionList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbItemSelectionList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lbItemSelectionList.FormattingEnabled = true;
			this.lbItemSelectionList.Location = new System.Drawing.Point(0, 0);
			this.lbItemSelectionList.Name = "lbItemSelectionList";
			this.lbItemSelectionList.OverrideDrawing = false;
			this.lbItemSelectionList.Size = new System.Drawing.Size(294, 121);
			this.lbItemSelectionList.TabIndex = 0;
			this.lbItemSelectionList.SelectedIndexChanged += new System.EventHandler(this.lbItemSelectionList_SelectedIndexChanged);
			//
			// stcInFieldLabel
			//
			this.stcInFieldLabel.AutoSize = true;
			this.stcInFieldLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.stcInFieldLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.stcInFieldLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.stcInFieldLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.stcInFieldLabel.Location = new System.Drawing.Point(12, 15);
			this.stcInFieldLabel.Name = "stcInFieldLabel";
			this.stcInFieldLabel.Size = new System.Drawing.Size(84, 13);
			this.stcInFieldLabel.TabIndex = 4;
			this.stcInFieldLabel.Text = "Field to Update:";
			//
			// panel1
			//
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.panel1.Controls.Add(this.btnDateLookup);
			this.panel1.Location = new System.Drawing.Point(79, 168);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(227, 26);
			this.panel1.TabIndex = 0;
			//
			// btnDateLookup
			//
			this.btnDateLookup.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnDateLookup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnDateLookup.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnDateLookup.ForeColor = System.Drawing.Color.Black;
			this.btnDateLookup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnDateLookup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDateLookup.Location = new System.Drawing.Point(157, 1);
			this.btnDateLookup.Name = "btnDateLookup";
			this.btnDateLookup.ReadOnly = false;
			this.btnDateLookup.Size = new System.Drawing.Size(24, 24);
			this.btnDateLookup.TabIndex = 0;
			this.btnDateLookup.TabStop = false;
			this.btnDateLookup.UseVisualStyleBackColor = false;
			//
			// labelFieldName
			//
			this.labelFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelFieldName.AutoSize = true;
			this.labelFieldName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.labelFieldName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFieldName.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelFieldName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelFieldName.Location = new System.Drawing.Point(9, 175);
			this.labelFieldName.Name = "labelFieldName";
			this.labelFieldName.Size = new System.Drawing.Size(64, 13);
			this.labelFieldName.TabIndex = 2;
			this.labelFieldName.Text = "&New  Value:";
			//
			// bevelLine1
			//
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 200);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(297, 2);
			this.bevelLine1.TabIndex = 4;
			this.bevelLine1.TabStop = false;
			//
			// TableViewSetFieldsForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(319, 250);
			this.ControlBox = false;
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.labelFieldName);
			this.Controls.Add(this.stcInFieldLabel);
			this.Name = "TableViewSetFieldsForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Set Fields";
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.Common.BPanel panel2;
		private LanbeLia.Controls.Common.BListBox lbItemSelectionList;
		private LanbeLia.Controls.Common.BLabel stcInFieldLabel;
		private LanbeLia.Controls.Common.BPanel panel1;
		private LanbeLia.Controls.Common.BLabel labelFieldName;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BDateLookupButton btnDateLookup;
		#endregion
	}
}
