namespace LanbeLia.UserManagement.Forms
{
    partial class UserSetupLists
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
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.btnUserField2 = new LanbeLia.Controls.Common.BButton();
            this.btnUserField1 = new LanbeLia.Controls.Common.BButton();
            this.btnOffice = new LanbeLia.Controls.Common.BButton();
            this.btnDepartment = new LanbeLia.Controls.Common.BButton();
            this.btnTitle = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel2
            // 
            this.groupPanel2.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel2.ContentColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.Controls.Add(this.btnUserField2);
            this.groupPanel2.Controls.Add(this.btnUserField1);
            this.groupPanel2.Controls.Add(this.btnOffice);
            this.groupPanel2.Controls.Add(this.btnDepartment);
            this.groupPanel2.Controls.Add(this.btnTitle);
            this.groupPanel2.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel2.HeaderText = "Setup Lists";
            this.groupPanel2.Location = new System.Drawing.Point(12, 12);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.groupPanel2.ShowHeader = true;
            this.groupPanel2.Size = new System.Drawing.Size(325, 116);
            this.groupPanel2.TabIndex = 9;
            // 
            // btnUserField2
            // 
            this.btnUserField2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnUserField2.ForeColor = System.Drawing.Color.Black;
            this.btnUserField2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUserField2.Location = new System.Drawing.Point(6, 82);
            this.btnUserField2.Name = "btnUserField2";
            this.btnUserField2.Size = new System.Drawing.Size(153, 23);
            this.btnUserField2.TabIndex = 12;
            this.btnUserField2.Text = "User Field 2...";
            this.btnUserField2.UseVisualStyleBackColor = true;
            this.btnUserField2.Click += new System.EventHandler(this.btnUserField2_Click);
            // 
            // btnUserField1
            // 
            this.btnUserField1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnUserField1.ForeColor = System.Drawing.Color.Black;
            this.btnUserField1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUserField1.Location = new System.Drawing.Point(165, 53);
            this.btnUserField1.Name = "btnUserField1";
            this.btnUserField1.Size = new System.Drawing.Size(153, 23);
            this.btnUserField1.TabIndex = 11;
            this.btnUserField1.Text = "User Field 1...";
            this.btnUserField1.UseVisualStyleBackColor = true;
            this.btnUserField1.Click += new System.EventHandler(this.btnUserField1_Click);
            // 
            // btnOffice
            // 
            this.btnOffice.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOffice.ForeColor = System.Drawing.Color.Black;
            this.btnOffice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOffice.Location = new System.Drawing.Point(6, 53);
            this.btnOffice.Name = "btnOffice";
            this.btnOffice.Size = new System.Drawing.Size(153, 23);
            this.btnOffice.TabIndex = 10;
            this.btnOffice.Text = "&Office...";
            this.btnOffice.UseVisualStyleBackColor = true;
            this.btnOffice.Click += new System.EventHandler(this.btnOffice_Click);
            // 
            // btnDepartment
            // 
            this.btnDepartment.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDepartment.ForeColor = System.Drawing.Color.Black;
            this.btnDepartment.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDepartment.Location = new System.Drawing.Point(165, 24);
            this.btnDepartment.Name = "btnDepartment";
            this.btnDepartment.Size = new System.Drawing.Size(153, 23);
            this.btnDepartment.TabIndex = 9;
            this.btnDepartment.Text = "&Division...";
            this.btnDepartment.UseVisualStyleBackColor = true;
            this.btnDepartment.Click += new System.EventHandler(this.btnDepartment_Click);
            // 
            // btnTitle
            // 
            this.btnTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnTitle.ForeColor = System.Drawing.Color.Black;
            this.btnTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTitle.Location = new System.Drawing.Point(6, 24);
            this.btnTitle.Name = "btnTitle";
            this.btnTitle.Size = new System.Drawing.Size(153, 23);
            this.btnTitle.TabIndex = 0;
            this.btnTitle.Text = "&Title...";
            this.btnTitle.UseVisualStyleBackColor = true;
            this.btnTitle.Click += new System.EventHandler(this.btnTitle_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 136);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(324, 2);
            this.bevelLine1.TabIndex = 10;
            this.bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(262, 144);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // UserSetupLists
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 175);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.groupPanel2);
            this.Name = "UserSetupLists";
            this.Text = "User Setup Lists";
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.GroupPanel groupPanel2;
        private LanbeLia.Controls.Common.BButton btnUserField2;
        private LanbeLia.Controls.Common.BButton btnUserField1;
        private LanbeLia.Controls.Common.BButton btnOffice;
        private LanbeLia.Controls.Common.BButton btnDepartment;
        private LanbeLia.Controls.Common.BButton btnTitle;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;

    }
}
