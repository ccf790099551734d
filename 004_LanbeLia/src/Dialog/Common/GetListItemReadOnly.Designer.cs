using System;
using System.Windows.Forms;
using System.Drawing;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.Settings;
using System.Drawing.Drawing2D;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Common
{
    public partial class GetListItemReadOnly
    {
        private void InitializeComponent()
        {
            this.panel2 = new LanbeLia.Controls.Common.BPanel();
            this.lbItemSelectionList = new LanbeLia.Controls.Common.BListBox();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.labelSelect = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel2.Controls.Add(this.lbItemSelectionList);
            this.panel2.Location = new System.Drawing.Point(10, 41);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(299, 149);
            this.panel2.TabIndex = 0;
            // 
            // lbItemSelectionList
            // 
            this.lbItemSelectionList.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lbItemSelectionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbItemSelectionList.FormattingEnabled = true;
            this.lbItemSelectionList.Location = new System.Drawing.Point(0, 0);
            this.lbItemSelectionList.Name = "lbItemSelectionList";
            this.lbItemSelectionList.Size = new System.Drawing.Size(299, 147);
            this.lbItemSelectionList.TabIndex = 0;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.EditMode = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(130, 206);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 1;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
            // 
            // labelSelect
            // 
            this.labelSelect.AssociatedControl = null;
            this.labelSelect.AutoSize = true;
            this.labelSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelSelect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSelect.Location = new System.Drawing.Point(13, 16);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.ReadOnly = false;
            this.labelSelect.RequiredField = false;
            this.labelSelect.Size = new System.Drawing.Size(171, 13);
            this.labelSelect.TabIndex = 2;
            this.labelSelect.Text = "Please select one of the following:";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(10, 198);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(299, 2);
            this.bevelLine1.TabIndex = 3;
            this.bevelLine1.TabStop = false;
            // 
            // GetListItemReadOnly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(319, 249);
            this.ControlBox = false;
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(325, 281);
            this.Name = "GetListItemReadOnly";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Please select one...";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        private BPanel panel2;
        private BListBox lbItemSelectionList;
        private OkCancel okCancel1;
        private BLabel labelSelect;
        private BevelLine bevelLine1;


    }
}
