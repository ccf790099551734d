using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelveTor.Data;
using MelveTor.TableViewInformation;
using LanbeLia.Settings;
using MelveTor.Data.SqlClient;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal.Email
{
    public partial class BRALANOREmailQueueForm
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
            this.panelEmailQueue = new System.Windows.Forms.Panel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.btnClearQueue = new LanbeLia.Controls.Common.BButton();
            this.SuspendLayout();
            // 
            // panelEmailQueue
            // 
            this.panelEmailQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEmailQueue.BackColor = System.Drawing.Color.DarkGray;
            this.panelEmailQueue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEmailQueue.Location = new System.Drawing.Point(12, 12);
            this.panelEmailQueue.Name = "panelEmailQueue";
            this.panelEmailQueue.Size = new System.Drawing.Size(668, 331);
            this.panelEmailQueue.TabIndex = 12;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(11, 349);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(669, 2);
            this.bevelLine1.TabIndex = 15;
            this.bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(605, 355);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnClearQueue
            // 
            this.btnClearQueue.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClearQueue.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClearQueue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearQueue.ForeColor = System.Drawing.Color.Black;
            this.btnClearQueue.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClearQueue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearQueue.Location = new System.Drawing.Point(12, 355);
            this.btnClearQueue.Name = "btnClearQueue";
            this.btnClearQueue.ReadOnly = false;
            this.btnClearQueue.Size = new System.Drawing.Size(218, 23);
            this.btnClearQueue.TabIndex = 16;
            this.btnClearQueue.Text = "Remove ALL items from the queue";
            this.btnClearQueue.UseVisualStyleBackColor = false;
            this.btnClearQueue.Click += new System.EventHandler(this.btnClearQueue_Click);
            // 
            // BRALANOREmailQueueForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 390);
            this.Controls.Add(this.btnClearQueue);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panelEmailQueue);
            this.Name = "BRALANOREmailQueueForm";
            this.Text = "Email Queue Viewer";
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panelEmailQueue;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.Common.BButton btnClearQueue;

    }
}
