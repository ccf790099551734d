using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Internal
{
    partial class FtpSettings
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.rbUsePreferredMethod = new LanbeLia.Controls.Common.BRadioButton();
            this.ckBypass = new LanbeLia.Controls.Common.BCheckBox();
            this.ckUsePassiveMode = new LanbeLia.Controls.Common.BCheckBox();
            this.rbUseAlternateMethod = new LanbeLia.Controls.Common.BRadioButton();
            this.btnTest = new LanbeLia.Controls.Common.BButton();
            this.ckUseBits = new LanbeLia.Controls.Common.BCheckBox();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.tlpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.okCancel1, 0, 7);
            this.tlpMain.Controls.Add(this.bevelLine1, 0, 6);
            this.tlpMain.Controls.Add(this.rbUsePreferredMethod, 0, 0);
            this.tlpMain.Controls.Add(this.ckBypass, 1, 1);
            this.tlpMain.Controls.Add(this.ckUsePassiveMode, 1, 2);
            this.tlpMain.Controls.Add(this.btnTest, 0, 5);
            this.tlpMain.Controls.Add(this.rbUseAlternateMethod, 0, 4);
            this.tlpMain.Controls.Add(this.ckUseBits, 1, 3);
            this.tlpMain.Location = new System.Drawing.Point(12, 12);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 8;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(216, 199);
            this.tlpMain.TabIndex = 0;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.tlpMain.SetColumnSpan(this.okCancel1, 3);
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(37, 171);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 0;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.bevelLine1.Angle = 90;
            this.tlpMain.SetColumnSpan(this.bevelLine1, 3);
            this.bevelLine1.Location = new System.Drawing.Point(3, 163);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(210, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // rbUsePreferredMethod
            // 
            this.rbUsePreferredMethod.AutoSize = true;
            this.rbUsePreferredMethod.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.SetColumnSpan(this.rbUsePreferredMethod, 4);
            this.rbUsePreferredMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUsePreferredMethod.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbUsePreferredMethod.Location = new System.Drawing.Point(3, 3);
            this.rbUsePreferredMethod.Name = "rbUsePreferredMethod";
            this.rbUsePreferredMethod.ReadOnly = false;
            this.rbUsePreferredMethod.SelectedValue = null;
            this.rbUsePreferredMethod.Size = new System.Drawing.Size(152, 17);
            this.rbUsePreferredMethod.TabIndex = 2;
            this.rbUsePreferredMethod.TabStop = true;
            this.rbUsePreferredMethod.Text = "Use preferred FTP method";
            this.rbUsePreferredMethod.UseVisualStyleBackColor = false;
            this.rbUsePreferredMethod.Value = "Use preferred FTP method";
            // 
            // ckBypass
            // 
            this.ckBypass.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.ckBypass, 2);
            this.ckBypass.Enabled = false;
            this.ckBypass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckBypass.Location = new System.Drawing.Point(23, 26);
            this.ckBypass.Name = "ckBypass";
            this.ckBypass.ReadOnly = false;
            this.ckBypass.Size = new System.Drawing.Size(125, 17);
            this.ckBypass.TabIndex = 4;
            this.ckBypass.Text = "Bypass proxy server";
            this.ckBypass.UseVisualStyleBackColor = true;
            // 
            // ckUsePassiveMode
            // 
            this.ckUsePassiveMode.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.ckUsePassiveMode, 2);
            this.ckUsePassiveMode.Enabled = false;
            this.ckUsePassiveMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUsePassiveMode.Location = new System.Drawing.Point(23, 49);
            this.ckUsePassiveMode.Name = "ckUsePassiveMode";
            this.ckUsePassiveMode.ReadOnly = false;
            this.ckUsePassiveMode.Size = new System.Drawing.Size(133, 17);
            this.ckUsePassiveMode.TabIndex = 5;
            this.ckUsePassiveMode.Text = "Use passive FTP mode";
            this.ckUsePassiveMode.UseVisualStyleBackColor = true;
            // 
            // rbUseAlternateMethod
            // 
            this.rbUseAlternateMethod.AutoSize = true;
            this.rbUseAlternateMethod.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.SetColumnSpan(this.rbUseAlternateMethod, 4);
            this.rbUseAlternateMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlternateMethod.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbUseAlternateMethod.Location = new System.Drawing.Point(3, 95);
            this.rbUseAlternateMethod.Name = "rbUseAlternateMethod";
            this.rbUseAlternateMethod.ReadOnly = false;
            this.rbUseAlternateMethod.SelectedValue = null;
            this.rbUseAlternateMethod.Size = new System.Drawing.Size(150, 17);
            this.rbUseAlternateMethod.TabIndex = 3;
            this.rbUseAlternateMethod.TabStop = true;
            this.rbUseAlternateMethod.Text = "Use alternate FTP method";
            this.rbUseAlternateMethod.UseVisualStyleBackColor = false;
            this.rbUseAlternateMethod.Value = "Use alternate FTP method";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnTest.AutoSize = true;
            this.btnTest.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnTest.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.tlpMain.SetColumnSpan(this.btnTest, 2);
            this.btnTest.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTest.ForeColor = System.Drawing.Color.Black;
            this.btnTest.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnTest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTest.Location = new System.Drawing.Point(3, 126);
            this.btnTest.Name = "btnTest";
            this.btnTest.ReadOnly = false;
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "Test...";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // ckUseBits
            // 
            this.ckUseBits.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.ckUseBits, 2);
            this.ckUseBits.Enabled = false;
            this.ckUseBits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUseBits.Location = new System.Drawing.Point(23, 72);
            this.ckUseBits.Name = "ckUseBits";
            this.ckUseBits.ReadOnly = false;
            this.ckUseBits.Size = new System.Drawing.Size(188, 17);
            this.ckUseBits.TabIndex = 7;
            this.ckUseBits.Text = "Use Bits Technology for download";
            this.ckUseBits.UseVisualStyleBackColor = true;
            // 
            // FtpSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 223);
            this.Controls.Add(this.tlpMain);
            this.Name = "FtpSettings";
            this.Text = "FTP Settings";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BTableLayoutPanel tlpMain;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private BRadioButton rbUsePreferredMethod;
        private BRadioButton rbUseAlternateMethod;
        private BCheckBox ckBypass;
        private BCheckBox ckUsePassiveMode;
        private BButton btnTest;
        private BCheckBox ckUseBits;
    }
}
