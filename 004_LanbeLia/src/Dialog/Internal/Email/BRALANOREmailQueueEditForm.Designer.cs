namespace LanbeLia.Dialog.Internal.Email
{
    partial class BRALANOREmailQueueEditForm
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
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.tbEmailAddress = new LanbeLia.Controls.Common.BTextBox();
            this.tbSubject = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.tbBody = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.tbErrorMessage = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.dtbDateCreated = new LanbeLia.Controls.Common.BDateTextBoxWithLookup();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbEmailAddress;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(20, 26);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(77, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Email Address:";
            // 
            // tbEmailAddress
            // 
            this.tbEmailAddress.AssociatedLabel = this.bLabel1;
            this.tbEmailAddress.BackColor = System.Drawing.SystemColors.Window;
            this.tbEmailAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEmailAddress.ForeColor = System.Drawing.Color.Maroon;
            this.tbEmailAddress.Location = new System.Drawing.Point(102, 23);
            this.tbEmailAddress.Name = "tbEmailAddress";
            this.tbEmailAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbEmailAddress.Size = new System.Drawing.Size(274, 21);
            this.tbEmailAddress.TabIndex = 1;
            // 
            // tbSubject
            // 
            this.tbSubject.AssociatedLabel = this.bLabel2;
            this.tbSubject.BackColor = System.Drawing.SystemColors.Window;
            this.tbSubject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSubject.ForeColor = System.Drawing.Color.Maroon;
            this.tbSubject.Location = new System.Drawing.Point(102, 77);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSubject.Size = new System.Drawing.Size(394, 21);
            this.tbSubject.TabIndex = 5;
            // 
            // bLabel2
            // 
            this.bLabel2.AssociatedControl = this.tbSubject;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(50, 80);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(47, 13);
            this.bLabel2.TabIndex = 4;
            this.bLabel2.Text = "Subject:";
            // 
            // tbBody
            // 
            this.tbBody.AssociatedLabel = this.bLabel3;
            this.tbBody.BackColor = System.Drawing.SystemColors.Window;
            this.tbBody.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbBody.ForeColor = System.Drawing.Color.Maroon;
            this.tbBody.Location = new System.Drawing.Point(102, 104);
            this.tbBody.Multiline = true;
            this.tbBody.Name = "tbBody";
            this.tbBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbBody.Size = new System.Drawing.Size(394, 78);
            this.tbBody.TabIndex = 7;
            // 
            // bLabel3
            // 
            this.bLabel3.AssociatedControl = this.tbBody;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.LightGray;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(62, 104);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(35, 13);
            this.bLabel3.TabIndex = 6;
            this.bLabel3.Text = "Body:";
            // 
            // tbErrorMessage
            // 
            this.tbErrorMessage.AssociatedLabel = this.bLabel4;
            this.tbErrorMessage.BackColor = System.Drawing.SystemColors.Window;
            this.tbErrorMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbErrorMessage.ForeColor = System.Drawing.Color.Maroon;
            this.tbErrorMessage.Location = new System.Drawing.Point(102, 24);
            this.tbErrorMessage.Multiline = true;
            this.tbErrorMessage.Name = "tbErrorMessage";
            this.tbErrorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbErrorMessage.Size = new System.Drawing.Size(394, 78);
            this.tbErrorMessage.TabIndex = 1;
            // 
            // bLabel4
            // 
            this.bLabel4.AssociatedControl = this.tbErrorMessage;
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.LightGray;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(16, 27);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(80, 13);
            this.bLabel4.TabIndex = 0;
            this.bLabel4.Text = "Error Message:";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.dtbDateCreated);
            this.groupPanel1.Controls.Add(this.bLabel5);
            this.groupPanel1.Controls.Add(this.tbSubject);
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Controls.Add(this.tbEmailAddress);
            this.groupPanel1.Controls.Add(this.bLabel3);
            this.groupPanel1.Controls.Add(this.tbBody);
            this.groupPanel1.Controls.Add(this.bLabel2);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Message Contents";
            this.groupPanel1.Location = new System.Drawing.Point(10, 29);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(515, 198);
            this.groupPanel1.TabIndex = 0;
            // 
            // dtbDateCreated
            // 
            this.dtbDateCreated.AssociatedLabel = this.bLabel5;
            this.dtbDateCreated.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dtbDateCreated.DateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.dtbDateCreated.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbDateCreated.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.dtbDateCreated.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.dtbDateCreated.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtbDateCreated.DateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.dtbDateCreated.DateLookupButton.Name = "bDateLookupButton";
            this.dtbDateCreated.DateLookupButton.ReadOnly = false;
            this.dtbDateCreated.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.dtbDateCreated.DateLookupButton.TabIndex = 1;
            this.dtbDateCreated.DateLookupButton.TabStop = false;
            this.dtbDateCreated.DateLookupButton.UseVisualStyleBackColor = false;
            // 
            // dtbDateCreated.DateTextbox
            // 
            this.dtbDateCreated.DateTextbox.AssociatedLabel = this.bLabel5;
            this.dtbDateCreated.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.dtbDateCreated.DateTextbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbDateCreated.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.dtbDateCreated.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.dtbDateCreated.DateTextbox.Mask = "##/##/####";
            this.dtbDateCreated.DateTextbox.Name = "bDateTextBox";
            this.dtbDateCreated.DateTextbox.PromptChar = ' ';
            this.dtbDateCreated.DateTextbox.Size = new System.Drawing.Size(72, 21);
            this.dtbDateCreated.DateTextbox.SkipLiterals = false;
            this.dtbDateCreated.DateTextbox.TabIndex = 0;
            this.dtbDateCreated.DateTime = null;
            this.dtbDateCreated.IgnoreMinMaxDateRange = false;
            this.dtbDateCreated.Location = new System.Drawing.Point(102, 50);
            this.dtbDateCreated.Name = "dtbDateCreated";
            this.dtbDateCreated.ReadOnly = false;
            this.dtbDateCreated.Size = new System.Drawing.Size(102, 21);
            this.dtbDateCreated.TabIndex = 3;
            // 
            // bLabel5
            // 
            this.bLabel5.AssociatedControl = this.dtbDateCreated.DateTextbox;
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.LightGray;
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(21, 53);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(76, 13);
            this.bLabel5.TabIndex = 2;
            this.bLabel5.Text = "Date Created:";
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.bLabel4);
            this.groupPanel2.Controls.Add(this.tbErrorMessage);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Details";
            this.groupPanel2.Location = new System.Drawing.Point(10, 233);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(515, 114);
            this.groupPanel2.TabIndex = 1;
            this.groupPanel2.Tag = "";
            // 
            // BRALANOREmailQueueEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 399);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Name = "BRALANOREmailQueueEditForm";
            this.Text = "Email Message Edit";
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BTextBox tbEmailAddress;
        private LanbeLia.Controls.Common.BTextBox tbSubject;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BTextBox tbBody;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.BTextBox tbErrorMessage;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BDateTextBoxWithLookup dtbDateCreated;
        private LanbeLia.Controls.Common.BLabel bLabel5;
        private LanbeLia.Controls.GroupPanel groupPanel2;
    } // end class BRALANOREmailQueueEditForm
} // end namespace LanbeLia.Dialog.Internal.Email
