using LanbeLia.Controls;

namespace LanbeLia.Database
{
    partial class NewDatabaseWithBank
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.tbFileName = new LanbeLia.Controls.Common.BTextBox();
            this.rbUseExistingBankDatabase = new LanbeLia.Controls.Common.BRadioButton();
            this.rbCreateNewBankDatabase = new LanbeLia.Controls.Common.BRadioButton();
            this.tbNewBanksDatabase = new LanbeLia.Controls.Common.BTextBox();
            this.comboExistingBanksDatabase = new LanbeLia.Controls.Common.BComboBox();
            this.gpBanks = new LanbeLia.Controls.GroupPanel();
            this.gpBanks.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(227, 182);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 5;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 174);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(391, 2);
            this.bevelLine1.TabIndex = 4;
            this.bevelLine1.TabStop = false;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(12, 15);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(111, 13);
            this.bLabel3.TabIndex = 0;
            this.bLabel3.Text = "New Database Name:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbFileName
            // 
            this.tbFileName.BackColor = System.Drawing.SystemColors.Window;
            this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFileName.ForeColor = System.Drawing.Color.Maroon;
            this.tbFileName.IgnoreForceCaps = true;
            this.tbFileName.Location = new System.Drawing.Point(129, 12);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFileName.Size = new System.Drawing.Size(266, 21);
            this.tbFileName.TabIndex = 1;
            // 
            // rbUseExistingBankDatabase
            // 
            this.rbUseExistingBankDatabase.AutoSize = true;
            this.rbUseExistingBankDatabase.BackColor = System.Drawing.Color.Transparent;
            this.rbUseExistingBankDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUseExistingBankDatabase.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbUseExistingBankDatabase.Location = new System.Drawing.Point(6, 24);
            this.rbUseExistingBankDatabase.Name = "rbUseExistingBankDatabase";
            this.rbUseExistingBankDatabase.ReadOnly = false;
            this.rbUseExistingBankDatabase.SelectedValue = null;
            this.rbUseExistingBankDatabase.Size = new System.Drawing.Size(177, 17);
            this.rbUseExistingBankDatabase.TabIndex = 0;
            this.rbUseExistingBankDatabase.TabStop = true;
            this.rbUseExistingBankDatabase.Text = "Use an existing Banks database";
            this.rbUseExistingBankDatabase.UseVisualStyleBackColor = false;
            this.rbUseExistingBankDatabase.Value = "Use an existing Banks database";
            // 
            // rbCreateNewBankDatabase
            // 
            this.rbCreateNewBankDatabase.AutoSize = true;
            this.rbCreateNewBankDatabase.BackColor = System.Drawing.Color.Transparent;
            this.rbCreateNewBankDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCreateNewBankDatabase.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbCreateNewBankDatabase.Location = new System.Drawing.Point(6, 72);
            this.rbCreateNewBankDatabase.Name = "rbCreateNewBankDatabase";
            this.rbCreateNewBankDatabase.ReadOnly = false;
            this.rbCreateNewBankDatabase.SelectedValue = null;
            this.rbCreateNewBankDatabase.Size = new System.Drawing.Size(169, 17);
            this.rbCreateNewBankDatabase.TabIndex = 2;
            this.rbCreateNewBankDatabase.TabStop = true;
            this.rbCreateNewBankDatabase.Text = "Create a new Banks database";
            this.rbCreateNewBankDatabase.UseVisualStyleBackColor = false;
            this.rbCreateNewBankDatabase.Value = "bRadioButton1";
            // 
            // tbNewBanksDatabase
            // 
            this.tbNewBanksDatabase.BackColor = System.Drawing.SystemColors.Window;
            this.tbNewBanksDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNewBanksDatabase.ForeColor = System.Drawing.Color.Maroon;
            this.tbNewBanksDatabase.IgnoreForceCaps = true;
            this.tbNewBanksDatabase.Location = new System.Drawing.Point(29, 95);
            this.tbNewBanksDatabase.Name = "tbNewBanksDatabase";
            this.tbNewBanksDatabase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNewBanksDatabase.Size = new System.Drawing.Size(344, 21);
            this.tbNewBanksDatabase.TabIndex = 3;
            // 
            // comboExistingBanksDatabase
            // 
            this.comboExistingBanksDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExistingBanksDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboExistingBanksDatabase.ForeColor = System.Drawing.Color.Green;
            this.comboExistingBanksDatabase.FormattingEnabled = true;
            this.comboExistingBanksDatabase.Location = new System.Drawing.Point(29, 47);
            this.comboExistingBanksDatabase.Name = "comboExistingBanksDatabase";
            this.comboExistingBanksDatabase.Size = new System.Drawing.Size(344, 21);
            this.comboExistingBanksDatabase.TabIndex = 1;
            // 
            // gpBanks
            // 
            this.gpBanks.Controls.Add(this.comboExistingBanksDatabase);
            this.gpBanks.Controls.Add(this.rbUseExistingBankDatabase);
            this.gpBanks.Controls.Add(this.rbCreateNewBankDatabase);
            this.gpBanks.Controls.Add(this.tbNewBanksDatabase);
            this.gpBanks.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpBanks.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpBanks.HeaderText = "Banks Database";
            this.gpBanks.Location = new System.Drawing.Point(12, 38);
            this.gpBanks.Name = "gpBanks";
            this.gpBanks.Size = new System.Drawing.Size(387, 130);
            this.gpBanks.TabIndex = 2;
            // 
            // NewDatabaseWithBank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 219);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.gpBanks);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.bevelLine1);
            this.Name = "NewDatabaseWithBank";
            this.Text = "Create New Database";
            this.gpBanks.ResumeLayout(false);
            this.gpBanks.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        public LanbeLia.Controls.Common.BTextBox tbFileName;
        private Controls.Common.BRadioButton rbUseExistingBankDatabase;
        private Controls.Common.BRadioButton rbCreateNewBankDatabase;
        public Controls.Common.BTextBox tbNewBanksDatabase;
        private Controls.Common.BComboBox comboExistingBanksDatabase;
        private LanbeLia.Controls.GroupPanel gpBanks;
    }
}
