namespace LanbeLia.Dialog.Common
{
    partial class GetTwoSearchValues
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

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.panel1 = new LanbeLia.Controls.Common.BPanel();
            this.btnDateLookup1 = new LanbeLia.Controls.Common.BDateLookupButton();
            this.labelFieldName1 = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.panel2 = new LanbeLia.Controls.Common.BPanel();
            this.btnDateLookup2 = new LanbeLia.Controls.Common.BDateLookupButton();
            this.labelFieldName2 = new LanbeLia.Controls.Common.BLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(226, 86);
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
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel1.Controls.Add(this.btnDateLookup1);
            this.panel1.Location = new System.Drawing.Point(117, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(285, 26);
            this.panel1.TabIndex = 0;
            // 
            // btnDateLookup1
            // 
            this.btnDateLookup1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDateLookup1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDateLookup1.ForeColor = System.Drawing.Color.Black;
            this.btnDateLookup1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDateLookup1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDateLookup1.Location = new System.Drawing.Point(157, 1);
            this.btnDateLookup1.Name = "btnDateLookup1";
            this.btnDateLookup1.Placement = LanbeLia.Controls.Common.CalendarLocation.BelowDateControl;
            this.btnDateLookup1.ReadOnly = false;
            this.btnDateLookup1.Result = null;
            this.btnDateLookup1.ResultControl = null;
            this.btnDateLookup1.Size = new System.Drawing.Size(24, 24);
            this.btnDateLookup1.TabIndex = 0;
            this.btnDateLookup1.TabStop = false;
            this.btnDateLookup1.UseVisualStyleBackColor = false;
            // 
            // labelFieldName1
            // 
            this.labelFieldName1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFieldName1.AssociatedControl = null;
            this.labelFieldName1.AutoSize = true;
            this.labelFieldName1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelFieldName1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFieldName1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFieldName1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFieldName1.Location = new System.Drawing.Point(12, 21);
            this.labelFieldName1.Name = "labelFieldName1";
            this.labelFieldName1.ReadOnly = false;
            this.labelFieldName1.RequiredField = false;
            this.labelFieldName1.Size = new System.Drawing.Size(96, 13);
            this.labelFieldName1.TabIndex = 2;
            this.labelFieldName1.Text = "Search Value One:";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 78);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(393, 2);
            this.bevelLine1.TabIndex = 4;
            this.bevelLine1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel2.Controls.Add(this.btnDateLookup2);
            this.panel2.Location = new System.Drawing.Point(117, 46);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(285, 26);
            this.panel2.TabIndex = 5;
            // 
            // btnDateLookup2
            // 
            this.btnDateLookup2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDateLookup2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDateLookup2.ForeColor = System.Drawing.Color.Black;
            this.btnDateLookup2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDateLookup2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDateLookup2.Location = new System.Drawing.Point(157, 1);
            this.btnDateLookup2.Name = "btnDateLookup2";
            this.btnDateLookup2.Placement = LanbeLia.Controls.Common.CalendarLocation.BelowDateControl;
            this.btnDateLookup2.ReadOnly = false;
            this.btnDateLookup2.Result = null;
            this.btnDateLookup2.ResultControl = null;
            this.btnDateLookup2.Size = new System.Drawing.Size(24, 24);
            this.btnDateLookup2.TabIndex = 0;
            this.btnDateLookup2.TabStop = false;
            this.btnDateLookup2.UseVisualStyleBackColor = false;
            // 
            // labelFieldName2
            // 
            this.labelFieldName2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFieldName2.AssociatedControl = null;
            this.labelFieldName2.AutoSize = true;
            this.labelFieldName2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelFieldName2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFieldName2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFieldName2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFieldName2.Location = new System.Drawing.Point(12, 53);
            this.labelFieldName2.Name = "labelFieldName2";
            this.labelFieldName2.ReadOnly = false;
            this.labelFieldName2.RequiredField = false;
            this.labelFieldName2.Size = new System.Drawing.Size(96, 13);
            this.labelFieldName2.TabIndex = 6;
            this.labelFieldName2.Text = "Search Value Two:";
            // 
            // GetTwoSearchValues
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(415, 128);
            this.ControlBox = false;
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.labelFieldName2);
            this.Controls.Add(this.labelFieldName1);
            this.Controls.Add(this.panel1);
            this.Name = "GetTwoSearchValues";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Search";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BPanel panel1;
        private LanbeLia.Controls.Common.BLabel labelFieldName1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BDateLookupButton btnDateLookup1;
        private LanbeLia.Controls.Common.BPanel panel2;
        private LanbeLia.Controls.Common.BDateLookupButton btnDateLookup2;
        private LanbeLia.Controls.Common.BLabel labelFieldName2;
    }
}
