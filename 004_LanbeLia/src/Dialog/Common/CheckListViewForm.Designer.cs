namespace LanbeLia.Dialog.Common
{
    partial class CheckListViewForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bListView1 = new LanbeLia.Controls.Common.BListView();
            this.columnMain = new System.Windows.Forms.ColumnHeader();

            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(-82, 240);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 210);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(328, 2);
            this.bevelLine1.TabIndex = 1;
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
            this.okCancel1.Location = new System.Drawing.Point(164, 218);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 2;
            // 
            // bListView1
            // 
            this.bListView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListView1.CheckBoxes = true;
            this.bListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnMain});
            this.bListView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bListView1.FullRowSelect = true;
            this.bListView1.LabelWrap = false;
            this.bListView1.Location = new System.Drawing.Point(12, 12);
            this.bListView1.MultiSelect = false;
            this.bListView1.Name = "bListView1";
            this.bListView1.Size = new System.Drawing.Size(328, 192);
            this.bListView1.TabIndex = 0;
            this.bListView1.UseCompatibleStateImageBehavior = false;
            this.bListView1.View = System.Windows.Forms.View.Details;
            this.bListView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bListView1_KeyDown);
            this.bListView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.bListView1_MouseClick);
            // 
            // columnMain
            // 
            this.columnMain.Text = "Select items below";
            this.columnMain.Width = 304;
            // 
            // CheckListViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(352, 255);
            this.Controls.Add(this.bListView1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "CheckListViewForm";
            this.Text = "Check List";
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.okCancel1, 0);
            this.Controls.SetChildIndex(this.bListView1, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
  
        }

        #endregion

        private Controls.BevelLine bevelLine1;
        private Controls.OkCancel okCancel1;
        private Controls.Common.BListView bListView1;
        private System.Windows.Forms.ColumnHeader columnMain;
    }
}
