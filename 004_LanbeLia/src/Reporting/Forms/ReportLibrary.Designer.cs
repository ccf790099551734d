using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Reporting.Forms {
    partial class ReportLibrary {
        private System.ComponentModel.IContainer components = null;
        private BTableLayoutPanel tlpMain;
        private BevelLine bevelLine1;
        private GroupPanel gpCategories;
        private GroupPanel gpReports;
        private BListBox listCategories;
        private BCheckedListBox listReports;
        private OkCancel okCancel1;
        private BTextBox tbFilter;
        private BLabel bLabel1;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tlpMain = new BTableLayoutPanel();
            this.bevelLine1 = new BevelLine();
            this.gpCategories = new GroupPanel();
            this.listCategories = new BListBox();
            this.gpReports = new GroupPanel();
            this.tbFilter = new BTextBox();
            this.bLabel1 = new BLabel();
            this.listReports = new BCheckedListBox();
            this.okCancel1 = new OkCancel();
            this.tlpMain.SuspendLayout();
            this.gpCategories.SuspendLayout();
            this.gpReports.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlpMain.BackColor = Color.FromArgb(232, 232, 232);
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tlpMain.Controls.Add(this.bevelLine1, 0, 1);
            this.tlpMain.Controls.Add(this.gpCategories, 0, 0);
            this.tlpMain.Controls.Add(this.gpReports, 1, 0);
            this.tlpMain.Controls.Add(this.okCancel1, 1, 2);
            this.tlpMain.Location = new Point(12, 12);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.Size = new Size(485, 288);
            this.tlpMain.TabIndex = 0;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.tlpMain.SetColumnSpan(this.bevelLine1, 2);
            this.bevelLine1.Location = new Point(3, 252);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(479, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // gpCategories
            // 
            this.gpCategories.Controls.Add(this.listCategories);
            this.gpCategories.Dock = DockStyle.Fill;
            this.gpCategories.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpCategories.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpCategories.HeaderText = "Categories";
            this.gpCategories.Location = new Point(3, 3);
            this.gpCategories.Name = "gpCategories";
            this.gpCategories.Size = new Size(188, 243);
            this.gpCategories.TabIndex = 0;
            // 
            // listCategories
            // 
            this.listCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listCategories.DrawMode = DrawMode.OwnerDrawFixed;
            this.listCategories.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listCategories.FormattingEnabled = true;
            this.listCategories.IntegralHeight = false;
            this.listCategories.Location = new Point(6, 24);
            this.listCategories.Name = "listCategories";
            this.listCategories.OverrideDrawing = false;
            this.listCategories.Size = new Size(176, 213);
            this.listCategories.TabIndex = 0;
            this.listCategories.SelectedIndexChanged += new System.EventHandler(this.listCategories_SelectedIndexChanged);
            // 
            // gpReports
            // 
            this.gpReports.Controls.Add(this.tbFilter);
            this.gpReports.Controls.Add(this.bLabel1);
            this.gpReports.Controls.Add(this.listReports);
            this.gpReports.Dock = DockStyle.Fill;
            this.gpReports.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpReports.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpReports.HeaderText = "Reports (check to enable)";
            this.gpReports.Location = new Point(197, 3);
            this.gpReports.Name = "gpReports";
            this.gpReports.Size = new Size(285, 243);
            this.gpReports.TabIndex = 1;
            // 
            // tbFilter
            // 
            this.tbFilter.BackColor = SystemColors.Window;
            this.tbFilter.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbFilter.ForeColor = Color.Maroon;
            this.tbFilter.Location = new Point(50, 26);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.ScrollBars = ScrollBars.Vertical;
            this.tbFilter.Size = new Size(229, 21);
            this.tbFilter.TabIndex = 0;
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = Color.LightGray;
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = SystemColors.ControlText;
            this.bLabel1.Location = new Point(6, 29);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new Size(44, 13);
            this.bLabel1.TabIndex = 1;
            this.bLabel1.Text = "Search:";
            // 
            // listReports
            // 
            this.listReports.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listReports.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listReports.FormattingEnabled = true;
            this.listReports.IntegralHeight = false;
            this.listReports.Location = new Point(6, 53);
            this.listReports.Name = "listReports";
            this.listReports.Size = new Size(273, 184);
            this.listReports.TabIndex = 1;
            this.listReports.ItemCheck += new ItemCheckEventHandler(this.listReports_ItemCheck);
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okCancel1.ButtonColor = Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(306, 260);
            this.okCancel1.MaximumSize = new Size(0, 23);
            this.okCancel1.MinimumSize = new Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 25);
            this.okCancel1.TabIndex = 2;
            // 
            // ReportLibrary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(509, 312);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MinimumSize = new Size(525, 350);
            this.Name = "ReportLibrary";
            this.Text = "Report Library";
            this.tlpMain.ResumeLayout(false);
            this.gpCategories.ResumeLayout(false);
            this.gpReports.ResumeLayout(false);
            this.gpReports.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
