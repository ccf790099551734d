namespace LanbeLia.Dialog.Internal
{
    partial class AccessMyGovWebServiceSettingsForm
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
            this.ckUseAlternate = new LanbeLia.Controls.Common.BCheckBox();
            this.tbAlternateAddress = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.ckManualUnitId = new LanbeLia.Controls.Common.BCheckBox();
            this.nbUnitId = new LanbeLia.Controls.Common.BNumberBox();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 149);
            this.panelSaveCancel.Size = new System.Drawing.Size(614, 49);
            // 
            // ckUseAlternate
            // 
            this.ckUseAlternate.AutoSize = true;
            this.ckUseAlternate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUseAlternate.Location = new System.Drawing.Point(26, 49);
            this.ckUseAlternate.Name = "ckUseAlternate";
            this.ckUseAlternate.ReadOnly = false;
            this.ckUseAlternate.Size = new System.Drawing.Size(463, 17);
            this.ckUseAlternate.TabIndex = 7;
            this.ckUseAlternate.Text = "Use an alternate Web Service Address (Recommended only for testing or for QA purp" +
                "oses)";
            this.ckUseAlternate.UseVisualStyleBackColor = true;
            // 
            // tbAlternateAddress
            // 
            this.tbAlternateAddress.AssociatedLabel = this.bLabel1;
            this.tbAlternateAddress.BackColor = System.Drawing.SystemColors.Window;
            this.tbAlternateAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAlternateAddress.ForeColor = System.Drawing.Color.Maroon;
            this.tbAlternateAddress.Location = new System.Drawing.Point(146, 72);
            this.tbAlternateAddress.Name = "tbAlternateAddress";
            this.tbAlternateAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAlternateAddress.Size = new System.Drawing.Size(376, 21);
            this.tbAlternateAddress.TabIndex = 8;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbAlternateAddress;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(42, 75);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(98, 13);
            this.bLabel1.TabIndex = 9;
            this.bLabel1.Text = "Alternate Address:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(26, 13);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(574, 13);
            this.bLabel2.TabIndex = 10;
            this.bLabel2.Text = "This is the Web Service where the live version is hosted at Contoso Labs.  The l" +
                "ive site is named \'contoso-online.example\'.";
            this.bLabel2.UseMnemonic = false;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(42, 125);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(44, 13);
            this.bLabel3.TabIndex = 13;
            this.bLabel3.Text = "Unit ID:";
            // 
            // ckManualUnitId
            // 
            this.ckManualUnitId.AutoSize = true;
            this.ckManualUnitId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckManualUnitId.Location = new System.Drawing.Point(26, 99);
            this.ckManualUnitId.Name = "ckManualUnitId";
            this.ckManualUnitId.ReadOnly = false;
            this.ckManualUnitId.Size = new System.Drawing.Size(488, 17);
            this.ckManualUnitId.TabIndex = 11;
            this.ckManualUnitId.Text = "Manually set this unit\'s Contoso Online UnitID (Recommended only for testing or for " +
                "QA purposes)";
            this.ckManualUnitId.UseVisualStyleBackColor = true;
            // 
            // nbUnitId
            // 
            this.nbUnitId.BackColor = System.Drawing.SystemColors.Window;
            this.nbUnitId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbUnitId.ForeColor = System.Drawing.Color.Blue;
            this.nbUnitId.Location = new System.Drawing.Point(92, 122);
            this.nbUnitId.Name = "nbUnitId";
            this.nbUnitId.Size = new System.Drawing.Size(100, 21);
            this.nbUnitId.TabIndex = 14;
            this.nbUnitId.Text = "0";
            this.nbUnitId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbUnitId.Value = 0D;
            // 
            // AccessMyGovWebServiceSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 198);
            this.Controls.Add(this.nbUnitId);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.ckManualUnitId);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.tbAlternateAddress);
            this.Controls.Add(this.ckUseAlternate);
            this.Name = "AccessMyGovWebServiceSettingsForm";
            this.ShowAuditButton = true;
            this.Text = "Contoso Online Web Settings";
            this.Controls.SetChildIndex(this.ckUseAlternate, 0);
            this.Controls.SetChildIndex(this.tbAlternateAddress, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.bLabel2, 0);
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.Controls.SetChildIndex(this.ckManualUnitId, 0);
            this.Controls.SetChildIndex(this.bLabel3, 0);
            this.Controls.SetChildIndex(this.nbUnitId, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.Common.BCheckBox ckUseAlternate;
        private Controls.Common.BTextBox tbAlternateAddress;
        private Controls.Common.BLabel bLabel1;
        private Controls.Common.BLabel bLabel2;
        private Controls.Common.BLabel bLabel3;
        private Controls.Common.BCheckBox ckManualUnitId;
        private Controls.Common.BNumberBox nbUnitId;
    }
}
