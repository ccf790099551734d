namespace LanbeLia.Dialog.Common
{
    partial class SelectListForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.comboSelectList = new LanbeLia.Controls.Common.BComboBox();
            this.lblDescription = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(228, 65);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 7;
            // 
            // comboSelectList
            // 
            this.comboSelectList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSelectList.AssociatedLabel = this.lblDescription;
            this.comboSelectList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSelectList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSelectList.ForeColor = System.Drawing.Color.Green;
            this.comboSelectList.FormattingEnabled = true;
            this.comboSelectList.IndexBased = true;
            this.comboSelectList.Location = new System.Drawing.Point(10, 38);
            this.comboSelectList.Name = "comboSelectList";
            this.comboSelectList.Size = new System.Drawing.Size(394, 21);
            this.comboSelectList.TabIndex = 6;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedControl = this.comboSelectList;
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDescription.Location = new System.Drawing.Point(10, 15);
            this.lblDescription.MaximumSize = new System.Drawing.Size(389, 13);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(389, 13);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "Please Select an Item:";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 102);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.comboSelectList);
            this.Controls.Add(this.lblDescription);
            this.Name = "SelectListForm";
            this.Text = "Select An Item";
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BComboBox comboSelectList;
        private LanbeLia.Controls.Common.BLabel lblDescription;
    }
}
