namespace LanbeLia.UserManagement.Forms
{
    partial class UserSetupLabels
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
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.tbUserField2 = new LanbeLia.Controls.Common.BTextBox();
            this.label9 = new LanbeLia.Controls.Common.BLabel();
            this.label8 = new LanbeLia.Controls.Common.BLabel();
            this.tbUserField1 = new LanbeLia.Controls.Common.BTextBox();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 112);
            this.panelSaveCancel.Size = new System.Drawing.Size(434, 49);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel1.ContentColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.Controls.Add(this.tbUserField2);
            this.groupPanel1.Controls.Add(this.label8);
            this.groupPanel1.Controls.Add(this.label9);
            this.groupPanel1.Controls.Add(this.tbUserField1);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel1.HeaderText = "Custom User Labels";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.groupPanel1.ReadOnly = false;
            this.groupPanel1.ShowHeader = true;
            this.groupPanel1.Size = new System.Drawing.Size(405, 85);
            this.groupPanel1.TabIndex = 7;
            // 
            // tbUserField2
            // 
            this.tbUserField2.AssociatedLabel = this.label9;
            this.tbUserField2.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserField2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbUserField2.EditingControlDataGridView = null;
            this.tbUserField2.EditingControlFormattedValue = "";
            this.tbUserField2.EditingControlRowIndex = 0;
            this.tbUserField2.EditingControlValueChanged = false;
            this.tbUserField2.EmptyValueMessage = "";
            this.tbUserField2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserField2.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserField2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbUserField2.Location = new System.Drawing.Point(90, 51);
            this.tbUserField2.MaxLength = 50;
            this.tbUserField2.Name = "tbUserField2";
            this.tbUserField2.NotUniqueMessage = "";
            this.tbUserField2.PadCharacter = null;
            this.tbUserField2.RequiredField = false;
            this.tbUserField2.RequireUnique = false;
            this.tbUserField2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUserField2.Size = new System.Drawing.Size(278, 20);
            this.tbUserField2.TabIndex = 1;
            this.tbUserField2.Tag = "";
            this.tbUserField2.ValidateField = true;
            // 
            // label9
            // 
            this.label9.AssociatedControl = this.tbUserField2;
            this.label9.BackColor = System.Drawing.Color.LightGray;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(11, 52);
            this.label9.Name = "label9";
            this.label9.ReadOnly = false;
            this.label9.RequiredField = false;
            this.label9.Size = new System.Drawing.Size(73, 20);
            this.label9.TabIndex = 61;
            this.label9.Text = "User Field 2:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AssociatedControl = this.tbUserField1;
            this.label8.BackColor = System.Drawing.Color.LightGray;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(8, 25);
            this.label8.Name = "label8";
            this.label8.ReadOnly = false;
            this.label8.RequiredField = false;
            this.label8.Size = new System.Drawing.Size(76, 20);
            this.label8.TabIndex = 59;
            this.label8.Text = "User Field 1:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbUserField1
            // 
            this.tbUserField1.AssociatedLabel = this.label8;
            this.tbUserField1.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserField1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbUserField1.EditingControlDataGridView = null;
            this.tbUserField1.EditingControlFormattedValue = "";
            this.tbUserField1.EditingControlRowIndex = 0;
            this.tbUserField1.EditingControlValueChanged = false;
            this.tbUserField1.EmptyValueMessage = "";
            this.tbUserField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserField1.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserField1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbUserField1.Location = new System.Drawing.Point(90, 24);
            this.tbUserField1.MaxLength = 50;
            this.tbUserField1.Name = "tbUserField1";
            this.tbUserField1.NotUniqueMessage = "";
            this.tbUserField1.PadCharacter = null;
            this.tbUserField1.RequiredField = false;
            this.tbUserField1.RequireUnique = false;
            this.tbUserField1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUserField1.Size = new System.Drawing.Size(278, 20);
            this.tbUserField1.TabIndex = 0;
            this.tbUserField1.Tag = "";
            this.tbUserField1.ValidateField = true;
            // 
            // UserSetupLabels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 161);
            this.Controls.Add(this.groupPanel1);
            this.Name = "UserSetupLabels";
            this.ShowAuditButton = true;
            this.Text = "Custom User Labels";
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BTextBox tbUserField2;
        private LanbeLia.Controls.Common.BLabel label8;
        private LanbeLia.Controls.Common.BLabel label9;
        private LanbeLia.Controls.Common.BTextBox tbUserField1;

    }
}
