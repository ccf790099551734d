using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Common
{
    partial class BUnderlinedReadOnlyNumberField
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.panel1 = new BPanel();
            this.bReadOnlyNumber = new BReadOnlyNumberField();
            this.bLabel1 = new BLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bLabel1);
            this.panel1.Controls.Add(this.bReadOnlyNumber);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 21);
            this.panel1.TabIndex = 0;
            // 
            // bReadOnlyNumber
            // 
            this.bReadOnlyNumber.AssociatedLabel = null;
            this.bReadOnlyNumber.AuditDisplayName = "";
            this.bReadOnlyNumber.AuditDisplayNameOverride = false;
            this.bReadOnlyNumber.DecimalPlaces = 0;
            this.bReadOnlyNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bReadOnlyNumber.ForeColor = System.Drawing.Color.Navy;
            this.bReadOnlyNumber.Location = new System.Drawing.Point(0, 0);
            this.bReadOnlyNumber.Name = "bReadOnlyNumber";
            this.bReadOnlyNumber.Size = new System.Drawing.Size(120, 21);
            this.bReadOnlyNumber.TabIndex = 0;
            this.bReadOnlyNumber.Text = "bReadOnlyNumber";
            this.bReadOnlyNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bReadOnlyNumber.UseComma = false;
            this.bReadOnlyNumber.UseDollarSign = false;
            this.bReadOnlyNumber.UseSetDecimalCount = false;
            this.bReadOnlyNumber.Value = 0D;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = null;
            this.bLabel1.BackColor = System.Drawing.Color.Silver;
            this.bLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(0, 20);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(120, 1);
            this.bLabel1.TabIndex = 1;
            // 
            // BUnderlineReadOnlyNumberField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "BUnderlineReadOnlyNumberField";
            this.Size = new System.Drawing.Size(120, 21);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BPanel panel1;
        private BReadOnlyNumberField bReadOnlyNumber;
        private BLabel bLabel1;
    }
}
