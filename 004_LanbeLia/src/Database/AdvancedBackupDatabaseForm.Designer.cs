using System.Windows.Forms;
using LanbeLia.Controls.Common;

namespace LanbeLia.Database
{
    partial class AdvancedBackupDatabaseForm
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
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.ckDontSaveBackup = new LanbeLia.Controls.Common.BCheckBox();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.bTableLayoutPanel2 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.radioLowCompression = new LanbeLia.Controls.Common.BRadioButton();
            this.radioDefaultCompression = new LanbeLia.Controls.Common.BRadioButton();
            this.radioHighCompression = new LanbeLia.Controls.Common.BRadioButton();
            this.bWinGroupBox2 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.bTableLayoutPanel3 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bWinGroupBox1.SuspendLayout();
            this.bTableLayoutPanel2.SuspendLayout();
            this.bWinGroupBox2.SuspendLayout();
            this.bTableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 216);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(505, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(342, 224);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 1;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(452, 33);
            this.bLabel1.TabIndex = 3;
            this.bLabel1.Text = "By default the database backup is retained in the Shared Program Folder. This opt" +
                "ion allows you to delete this copy once the database has been backed up.";
            // 
            // ckDontSaveBackup
            // 
            this.ckDontSaveBackup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ckDontSaveBackup.AutoSize = true;
            this.ckDontSaveBackup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckDontSaveBackup.Location = new System.Drawing.Point(3, 38);
            this.ckDontSaveBackup.Name = "ckDontSaveBackup";
            this.ckDontSaveBackup.ReadOnly = false;
            this.ckDontSaveBackup.Size = new System.Drawing.Size(286, 17);
            this.ckDontSaveBackup.TabIndex = 4;
            this.ckDontSaveBackup.Text = "Don\'t Save the Database Backup in the network folder";
            this.ckDontSaveBackup.UseVisualStyleBackColor = true;
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox1.Controls.Add(this.bTableLayoutPanel2);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(506, 106);
            this.bWinGroupBox1.TabIndex = 0;
            this.bWinGroupBox1.TabStop = false;
            this.bWinGroupBox1.Text = "Compression Level";
            // 
            // bTableLayoutPanel2
            // 
            this.bTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel2.ColumnCount = 1;
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel2.Controls.Add(this.radioLowCompression, 0, 0);
            this.bTableLayoutPanel2.Controls.Add(this.radioDefaultCompression, 0, 1);
            this.bTableLayoutPanel2.Controls.Add(this.radioHighCompression, 0, 2);
            this.bTableLayoutPanel2.Location = new System.Drawing.Point(7, 21);
            this.bTableLayoutPanel2.Name = "bTableLayoutPanel2";
            this.bTableLayoutPanel2.RowCount = 3;
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel2.Size = new System.Drawing.Size(493, 79);
            this.bTableLayoutPanel2.TabIndex = 3;
            // 
            // radioLowCompression
            // 
            this.radioLowCompression.AutoSize = true;
            this.radioLowCompression.BackColor = System.Drawing.Color.Transparent;
            this.radioLowCompression.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioLowCompression.ForeColor = System.Drawing.Color.MediumBlue;
            this.radioLowCompression.Location = new System.Drawing.Point(3, 3);
            this.radioLowCompression.Name = "radioLowCompression";
            this.radioLowCompression.ReadOnly = false;
            this.radioLowCompression.SelectedValue = null;
            this.radioLowCompression.Size = new System.Drawing.Size(381, 17);
            this.radioLowCompression.TabIndex = 0;
            this.radioLowCompression.TabStop = true;
            this.radioLowCompression.Text = "Low Compression: Results in a larger file but takes a lesser amount of time";
            this.radioLowCompression.UseVisualStyleBackColor = false;
            this.radioLowCompression.Value = "";
            // 
            // radioDefaultCompression
            // 
            this.radioDefaultCompression.AutoSize = true;
            this.radioDefaultCompression.BackColor = System.Drawing.Color.Transparent;
            this.radioDefaultCompression.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDefaultCompression.ForeColor = System.Drawing.Color.MediumBlue;
            this.radioDefaultCompression.Location = new System.Drawing.Point(3, 26);
            this.radioDefaultCompression.Name = "radioDefaultCompression";
            this.radioDefaultCompression.ReadOnly = false;
            this.radioDefaultCompression.SelectedValue = null;
            this.radioDefaultCompression.Size = new System.Drawing.Size(447, 17);
            this.radioDefaultCompression.TabIndex = 1;
            this.radioDefaultCompression.TabStop = true;
            this.radioDefaultCompression.Text = "Default Compression: Results in a moderately sized file after a moderate amount o" +
                "f time";
            this.radioDefaultCompression.UseVisualStyleBackColor = false;
            this.radioDefaultCompression.Value = "bRadioButton1";
            // 
            // radioHighCompression
            // 
            this.radioHighCompression.AutoSize = true;
            this.radioHighCompression.BackColor = System.Drawing.Color.Transparent;
            this.radioHighCompression.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioHighCompression.ForeColor = System.Drawing.Color.MediumBlue;
            this.radioHighCompression.Location = new System.Drawing.Point(3, 49);
            this.radioHighCompression.Name = "radioHighCompression";
            this.radioHighCompression.ReadOnly = false;
            this.radioHighCompression.SelectedValue = null;
            this.radioHighCompression.Size = new System.Drawing.Size(396, 17);
            this.radioHighCompression.TabIndex = 2;
            this.radioHighCompression.TabStop = true;
            this.radioHighCompression.Text = "High Compression: Results in a smaller file but takes a greater amount of time";
            this.radioHighCompression.UseVisualStyleBackColor = false;
            this.radioHighCompression.Value = "bRadioButton1";
            this.radioHighCompression.CheckedChanged += new System.EventHandler(this.radioHighCompression_CheckedChanged);
            // 
            // bWinGroupBox2
            // 
            this.bWinGroupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox2.Controls.Add(this.bTableLayoutPanel3);
            this.bWinGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox2.Location = new System.Drawing.Point(12, 124);
            this.bWinGroupBox2.Name = "bWinGroupBox2";
            this.bWinGroupBox2.Size = new System.Drawing.Size(506, 86);
            this.bWinGroupBox2.TabIndex = 1;
            this.bWinGroupBox2.TabStop = false;
            this.bWinGroupBox2.Text = "Save Network Backup Option";
            // 
            // bTableLayoutPanel3
            // 
            this.bTableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel3.ColumnCount = 1;
            this.bTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel3.Controls.Add(this.ckDontSaveBackup, 0, 1);
            this.bTableLayoutPanel3.Controls.Add(this.bLabel1, 0, 0);
            this.bTableLayoutPanel3.Location = new System.Drawing.Point(7, 20);
            this.bTableLayoutPanel3.Name = "bTableLayoutPanel3";
            this.bTableLayoutPanel3.RowCount = 2;
            this.bTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel3.Size = new System.Drawing.Size(493, 60);
            this.bTableLayoutPanel3.TabIndex = 0;
            // 
            // AdvancedBackupDatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 261);
            this.Controls.Add(this.bWinGroupBox1);
            this.Controls.Add(this.bWinGroupBox2);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "AdvancedBackupDatabaseForm";
            this.Text = "Advanced Backup Database Options";
            this.bWinGroupBox1.ResumeLayout(false);
            this.bTableLayoutPanel2.ResumeLayout(false);
            this.bTableLayoutPanel2.PerformLayout();
            this.bWinGroupBox2.ResumeLayout(false);
            this.bTableLayoutPanel3.ResumeLayout(false);
            this.bTableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        void radioHighCompression_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        #endregion

        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.OkCancel okCancel1;
        private BLabel bLabel1;
        private LanbeLia.Controls.Common.BCheckBox ckDontSaveBackup;
        private BWinGroupBox bWinGroupBox1;
        private BWinGroupBox bWinGroupBox2;
        private BRadioButton radioHighCompression;
        private BRadioButton radioDefaultCompression;
        private BRadioButton radioLowCompression;
        private BTableLayoutPanel bTableLayoutPanel2;
        private BTableLayoutPanel bTableLayoutPanel3;
    }
}
