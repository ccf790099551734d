using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using Leadtools.Twain;
using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.Settings;
using LanbeLia.Settings;
using MelveTor.Tools;
using System.Drawing;
namespace LanbeLia.Dialog.Common
{
    public partial class GetAttachmentChoiceForm
    {
        private void InitializeComponent()
        {
            this.rbTwainDevice = new LanbeLia.Controls.Common.BRadioButton();
            this.rbExistingFile = new LanbeLia.Controls.Common.BRadioButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.btnSelectDevice = new LanbeLia.Controls.Common.BButton();
            this.lbLabel = new LanbeLia.Controls.Common.BLabel();
            this.ckSaveAsPDF = new LanbeLia.Controls.Common.BCheckBox();
            this.lbPDFQuality = new LanbeLia.Controls.Common.BLabel();
            this.comboQuality = new LanbeLia.Controls.Common.BComboBox();
            this.SuspendLayout();
            // 
            // rbTwainDevice
            // 
            this.rbTwainDevice.AutoSize = true;
            this.rbTwainDevice.BackColor = System.Drawing.Color.Transparent;
            this.rbTwainDevice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTwainDevice.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbTwainDevice.Location = new System.Drawing.Point(12, 56);
            this.rbTwainDevice.Name = "rbTwainDevice";
            this.rbTwainDevice.ReadOnly = false;
            this.rbTwainDevice.SelectedValue = null;
            this.rbTwainDevice.Size = new System.Drawing.Size(316, 17);
            this.rbTwainDevice.TabIndex = 2;
            this.rbTwainDevice.TabStop = true;
            this.rbTwainDevice.Text = "Add an image from a TWAIN Device (Scanner, Camera, etc.)";
            this.rbTwainDevice.UseVisualStyleBackColor = false;
            this.rbTwainDevice.Value = "bRadioButton1";
            // 
            // rbExistingFile
            // 
            this.rbExistingFile.AutoSize = true;
            this.rbExistingFile.BackColor = System.Drawing.Color.Transparent;
            this.rbExistingFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbExistingFile.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbExistingFile.Location = new System.Drawing.Point(12, 33);
            this.rbExistingFile.Name = "rbExistingFile";
            this.rbExistingFile.ReadOnly = false;
            this.rbExistingFile.SelectedValue = null;
            this.rbExistingFile.Size = new System.Drawing.Size(322, 17);
            this.rbExistingFile.TabIndex = 1;
            this.rbExistingFile.TabStop = true;
            this.rbExistingFile.Text = "Add an attachment from an existing file (JPG, DOC, XLS, etc.)";
            this.rbExistingFile.UseVisualStyleBackColor = false;
            this.rbExistingFile.Value = "Add an attachment from an existing file (JPG, DOC, XLS, etc.)";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(18, 136);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(347, 2);
            this.bevelLine1.TabIndex = 4;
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
            this.okCancel1.Location = new System.Drawing.Point(195, 144);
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
            // btnSelectDevice
            // 
            this.btnSelectDevice.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSelectDevice.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSelectDevice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectDevice.ForeColor = System.Drawing.Color.Black;
            this.btnSelectDevice.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSelectDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectDevice.Location = new System.Drawing.Point(35, 79);
            this.btnSelectDevice.Name = "btnSelectDevice";
            this.btnSelectDevice.ReadOnly = false;
            this.btnSelectDevice.Size = new System.Drawing.Size(162, 23);
            this.btnSelectDevice.TabIndex = 3;
            this.btnSelectDevice.Text = "&Select TWAIN Device...";
            this.btnSelectDevice.UseVisualStyleBackColor = false;
            this.btnSelectDevice.Click += new System.EventHandler(this.bButton1_Click);
            // 
            // lbLabel
            // 
            this.lbLabel.AutoSize = true;
            this.lbLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbLabel.Location = new System.Drawing.Point(12, 15);
            this.lbLabel.Name = "lbLabel";
            this.lbLabel.Size = new System.Drawing.Size(279, 13);
            this.lbLabel.TabIndex = 0;
            this.lbLabel.Text = "Please select the source for the new Image/Attachment:";
            // 
            // ckSaveAsPDF
            // 
            this.ckSaveAsPDF.AutoSize = true;
            this.ckSaveAsPDF.BackColor = System.Drawing.Color.Transparent;
            this.ckSaveAsPDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckSaveAsPDF.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckSaveAsPDF.Location = new System.Drawing.Point(34, 110);
            this.ckSaveAsPDF.Name = "ckSaveAsPDF";
            this.ckSaveAsPDF.ReadOnly = false;
            this.ckSaveAsPDF.Size = new System.Drawing.Size(90, 17);
            this.ckSaveAsPDF.TabIndex = 4;
            this.ckSaveAsPDF.Text = "Save As PDF";
            this.ckSaveAsPDF.UseVisualStyleBackColor = true;
            // 
            // lbPDFQuality
            // 
            this.lbPDFQuality.AssociatedControl = this.comboQuality;
            this.lbPDFQuality.AutoSize = true;
            this.lbPDFQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbPDFQuality.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbPDFQuality.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPDFQuality.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbPDFQuality.Location = new System.Drawing.Point(130, 111);
            this.lbPDFQuality.Name = "lbPDFQuality";
            this.lbPDFQuality.Size = new System.Drawing.Size(67, 13);
            this.lbPDFQuality.TabIndex = 5;
            this.lbPDFQuality.Text = "PDF Quality:";
            // 
            // comboQuality
            // 
            this.comboQuality.AssociatedLabel = this.lbPDFQuality;
            this.comboQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboQuality.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboQuality.ForeColor = System.Drawing.Color.Green;
            this.comboQuality.FormattingEnabled = true;
            this.comboQuality.Location = new System.Drawing.Point(203, 108);
            this.comboQuality.Name = "comboQuality";
            this.comboQuality.Size = new System.Drawing.Size(125, 21);
            this.comboQuality.TabIndex = 6;
            // 
            // GetAttachmentChoiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 181);
            this.Controls.Add(this.comboQuality);
            this.Controls.Add(this.lbPDFQuality);
            this.Controls.Add(this.ckSaveAsPDF);
            this.Controls.Add(this.lbLabel);
            this.Controls.Add(this.rbTwainDevice);
            this.Controls.Add(this.btnSelectDevice);
            this.Controls.Add(this.rbExistingFile);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "GetAttachmentChoiceForm";
            this.Text = "Add New Image/Attachment";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        private Leadtools.Twain.TwainSession _TwainSession;

        private AttachmentChoice _AttachmentChoice;

        private BevelLine bevelLine1;
        private OkCancel okCancel1;
        private LanbeLia.Controls.Common.BButton btnSelectDevice;
        private LanbeLia.Controls.Common.BRadioButton rbTwainDevice;
        private LanbeLia.Controls.Common.BRadioButton rbExistingFile;
        private LanbeLia.Controls.Common.BLabel lbLabel;
        private LanbeLia.Controls.Common.BCheckBox ckSaveAsPDF;
        private LanbeLia.Controls.Common.BLabel lbPDFQuality;
        private LanbeLia.Controls.Common.BComboBox comboQuality; 


    }
}
