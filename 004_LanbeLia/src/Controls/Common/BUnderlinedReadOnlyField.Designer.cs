using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Common
{
    partial class BUnderlinedReadOnlyField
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
            this.bReadOnlyLabel = new BReadOnlyField();
            this.bLabel1 = new BLabel();
            this.panel1 = new BPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bReadOnlyLabel
            // 
            this.bReadOnlyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bReadOnlyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bReadOnlyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReadOnlyLabel.ForeColor = System.Drawing.Color.Navy;
            this.bReadOnlyLabel.Location = new System.Drawing.Point(0, 0);
            this.bReadOnlyLabel.Name = "bReadOnlyLabel";
            this.bReadOnlyLabel.Size = new System.Drawing.Size(120, 21);
            this.bReadOnlyLabel.TabIndex = 0;
            this.bReadOnlyLabel.Text = "bReadOnly";
            this.bReadOnlyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bReadOnlyLabel.UseMnemonic = false;
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(0, 20);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(120, 1);
            this.bLabel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel1.Controls.Add(this.bLabel1);
            this.panel1.Controls.Add(this.bReadOnlyLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 21);
            this.panel1.TabIndex = 2;
            // 
            // BUnderlinedReadOnlyField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "BUnderlinedReadOnlyField";
            this.Size = new System.Drawing.Size(120, 21);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BReadOnlyField bReadOnlyLabel;
        private BLabel bLabel1;
        private BPanel panel1;
    }
}
