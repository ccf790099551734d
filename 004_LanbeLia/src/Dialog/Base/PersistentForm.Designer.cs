using System;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
namespace LanbeLia.Dialog.Base
{
	partial class PersistentForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private BevelLine bevelLine1;
        private BButton buttonSave;
        protected BButton buttonCancel;
        protected BButton buttonClose;
        private BButton btnAudit;
        private BLinkLabel btnViewChanges;
        protected BPanel panelSaveCancel;
		private BFlowLayoutPanel bFlowLayoutPanel1;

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
            this.bevelLine1 = new BevelLine();
            this.buttonSave = new BButton();
            this.panelSaveCancel = new BPanel();
            this.btnAudit = new BButton();
            this.bFlowLayoutPanel1 = new BFlowLayoutPanel();
            this.buttonClose = new BButton();
            this.buttonCancel = new BButton();
            this.btnViewChanges = new BLinkLabel();
            this.panelSaveCancel.SuspendLayout();
            this.bFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 5);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(416, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.AutoSize = true;
            this.buttonSave.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSave.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonSave.Enabled = false;
            this.buttonSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.ForeColor = System.Drawing.Color.Black;
            this.buttonSave.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(197, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.ReadOnly = false;
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Visible = false;
            this.buttonSave.Click += new EventHandler(this.bButtonSave_Click);
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelSaveCancel.Controls.Add(this.bevelLine1);
            this.panelSaveCancel.Controls.Add(this.btnAudit);
            this.panelSaveCancel.Controls.Add(this.bFlowLayoutPanel1);
            this.panelSaveCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 207);
            this.panelSaveCancel.Name = "panelSaveCancel";
            this.panelSaveCancel.Size = new System.Drawing.Size(440, 49);
            this.panelSaveCancel.TabIndex = 6;
            // 
            // btnAudit
            // 
            this.btnAudit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAudit.AutoSize = true;
            this.btnAudit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAudit.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnAudit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAudit.ForeColor = System.Drawing.Color.Black;
            this.btnAudit.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAudit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAudit.Location = new System.Drawing.Point(12, 14);
            this.btnAudit.Name = "btnAudit";
            this.btnAudit.ReadOnly = false;
            this.btnAudit.Size = new System.Drawing.Size(86, 23);
            this.btnAudit.TabIndex = 8;
            this.btnAudit.Text = "A&udit Trail...";
            this.btnAudit.UseVisualStyleBackColor = false;
            this.btnAudit.Click += new EventHandler(this.btnAudit_Click);
            // 
            // bFlowLayoutPanel1
            // 
            this.bFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bFlowLayoutPanel1.AutoSize = true;
            this.bFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bFlowLayoutPanel1.Controls.Add(this.buttonClose);
            this.bFlowLayoutPanel1.Controls.Add(this.buttonSave);
            this.bFlowLayoutPanel1.Controls.Add(this.buttonCancel);
            this.bFlowLayoutPanel1.Controls.Add(this.btnViewChanges);
            this.bFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.bFlowLayoutPanel1.Location = new System.Drawing.Point(75, 11);
            this.bFlowLayoutPanel1.Name = "bFlowLayoutPanel1";
            this.bFlowLayoutPanel1.Size = new System.Drawing.Size(356, 29);
            this.bFlowLayoutPanel1.TabIndex = 7;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.AutoSize = true;
            this.buttonClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(278, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.ReadOnly = false;
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new EventHandler(this.bButtonClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(93, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ReadOnly = false;
            this.buttonCancel.Size = new System.Drawing.Size(98, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Discard Chan&ges";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.bButtonCancel_Click);
            // 
            // btnViewChanges
            // 
            this.btnViewChanges.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.btnViewChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.btnViewChanges.AutoSize = true;
            this.btnViewChanges.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.btnViewChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewChanges.ForeColor = System.Drawing.Color.Blue;
            this.btnViewChanges.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnViewChanges.LinkColor = System.Drawing.Color.Green;
            this.btnViewChanges.Location = new System.Drawing.Point(3, 8);
            this.btnViewChanges.Name = "btnViewChanges";
            this.btnViewChanges.Size = new System.Drawing.Size(84, 13);
            this.btnViewChanges.TabIndex = 9;
            this.btnViewChanges.TabStop = true;
            this.btnViewChanges.Text = "&View changes...";
            this.btnViewChanges.Visible = false;
            this.btnViewChanges.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnViewChanges_LinkClicked);
            // 
            // PersistentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(440, 256);
            this.Controls.Add(this.panelSaveCancel);
            this.Name = "PersistentForm";
            this.Text = "Settings Form";
            this.panelSaveCancel.ResumeLayout(false);
            this.panelSaveCancel.PerformLayout();
            this.bFlowLayoutPanel1.ResumeLayout(false);
            this.bFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
