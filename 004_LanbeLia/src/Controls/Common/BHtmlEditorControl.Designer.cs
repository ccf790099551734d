namespace LanbeLia.Controls.Common
{
    partial class BHtmlEditorControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BHtmlEditorControl));
            this.tabControlHtmlEditor = new BWinTabControl();
            this.tabMarkup = new System.Windows.Forms.TabPage();
            this.tlpMarkup = new BTableLayoutPanel();
            this.bToolStrip = new BToolStrip();
            this.tsbBold = new System.Windows.Forms.ToolStripButton();
            this.tsbItalics = new System.Windows.Forms.ToolStripButton();
            this.tsbUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOrderedList = new System.Windows.Forms.ToolStripButton();
            this.tsbUnorderedList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHyperlink = new System.Windows.Forms.ToolStripButton();
            this.rtbMarkup = new BHtmlRichTextBox();
            this.tabPreview = new System.Windows.Forms.TabPage();
            this.wbPreview = new System.Windows.Forms.WebBrowser();
            this.tabControlHtmlEditor.SuspendLayout();
            this.tabMarkup.SuspendLayout();
            this.tlpMarkup.SuspendLayout();
            this.bToolStrip.SuspendLayout();
            this.tabPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlHtmlEditor
            // 
            this.tabControlHtmlEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlHtmlEditor.Controls.Add(this.tabMarkup);
            this.tabControlHtmlEditor.Controls.Add(this.tabPreview);
            this.tabControlHtmlEditor.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tabControlHtmlEditor.InsideGroupPanel = false;
            this.tabControlHtmlEditor.ItemSize = new System.Drawing.Size(60, 21);
            this.tabControlHtmlEditor.Location = new System.Drawing.Point(4, 3);
            this.tabControlHtmlEditor.Name = "tabControlHtmlEditor";
            this.tabControlHtmlEditor.SelectedIndex = 0;
            this.tabControlHtmlEditor.SelectedItemTextColor = System.Drawing.Color.Black;
            this.tabControlHtmlEditor.Size = new System.Drawing.Size(692, 363);
            this.tabControlHtmlEditor.TabControlBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.tabControlHtmlEditor.TabIndex = 2;
            this.tabControlHtmlEditor.TabStop = false;
            // 
            // tabMarkup
            // 
            this.tabMarkup.BackColor = System.Drawing.Color.LightGray;
            this.tabMarkup.Controls.Add(this.tlpMarkup);
            this.tabMarkup.Location = new System.Drawing.Point(4, 25);
            this.tabMarkup.Name = "tabMarkup";
            this.tabMarkup.Padding = new System.Windows.Forms.Padding(3);
            this.tabMarkup.Size = new System.Drawing.Size(684, 334);
            this.tabMarkup.TabIndex = 0;
            this.tabMarkup.Text = "Markup";
            // 
            // tlpMarkup
            // 
            this.tlpMarkup.BackColor = System.Drawing.Color.LightGray;
            this.tlpMarkup.ColumnCount = 1;
            this.tlpMarkup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMarkup.Controls.Add(this.bToolStrip, 0, 0);
            this.tlpMarkup.Controls.Add(this.rtbMarkup, 0, 1);
            this.tlpMarkup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMarkup.Location = new System.Drawing.Point(3, 3);
            this.tlpMarkup.Name = "tlpMarkup";
            this.tlpMarkup.RowCount = 2;
            this.tlpMarkup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpMarkup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMarkup.Size = new System.Drawing.Size(678, 328);
            this.tlpMarkup.TabIndex = 0;
            // 
            // bToolStrip
            // 
            this.bToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bToolStrip.AutoSize = false;
            this.bToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.bToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.bToolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBold,
            this.tsbItalics,
            this.tsbUnderline,
            this.toolStripSeparator1,
            this.tsbOrderedList,
            this.tsbUnorderedList,
            this.toolStripSeparator2,
            this.tsbHyperlink});
            this.bToolStrip.Location = new System.Drawing.Point(0, 0);
            this.bToolStrip.Name = "bToolStrip";
            this.bToolStrip.Size = new System.Drawing.Size(678, 26);
            this.bToolStrip.TabIndex = 1;
            this.bToolStrip.Text = "bToolStrip1";
            // 
            // tsbBold
            // 
            this.tsbBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBold.Image = ToolBarImages.Text_Bold_16x16;
            this.tsbBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBold.Name = "tsbBold";
            this.tsbBold.Size = new System.Drawing.Size(23, 23);
            this.tsbBold.Text = "Bold";
            // 
            // tsbItalics
            // 
            this.tsbItalics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbItalics.Image = ToolBarImages.Text_Italic_16x16;
            this.tsbItalics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbItalics.Name = "tsbItalics";
            this.tsbItalics.Size = new System.Drawing.Size(23, 23);
            this.tsbItalics.Text = "Italics";
            // 
            // tsbUnderline
            // 
            this.tsbUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUnderline.Image = ToolBarImages.Text_underline_16x16;
            this.tsbUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUnderline.Name = "tsbUnderline";
            this.tsbUnderline.Size = new System.Drawing.Size(23, 23);
            this.tsbUnderline.Text = "Underline";
            this.tsbUnderline.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbOrderedList
            // 
            this.tsbOrderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOrderedList.Image = ((System.Drawing.Image)(resources.GetObject("tsbOrderedList.Image")));
            this.tsbOrderedList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOrderedList.Name = "tsbOrderedList";
            this.tsbOrderedList.Size = new System.Drawing.Size(23, 23);
            this.tsbOrderedList.Text = "Ordered List";
            // 
            // tsbUnorderedList
            // 
            this.tsbUnorderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUnorderedList.Image = ((System.Drawing.Image)(resources.GetObject("tsbUnorderedList.Image")));
            this.tsbUnorderedList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUnorderedList.Name = "tsbUnorderedList";
            this.tsbUnorderedList.Size = new System.Drawing.Size(23, 23);
            this.tsbUnorderedList.Text = "Unordered List";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbHyperlink
            // 
            this.tsbHyperlink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHyperlink.Image = Resource.searchWeb;
            this.tsbHyperlink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHyperlink.Name = "tsbHyperlink";
            this.tsbHyperlink.Size = new System.Drawing.Size(23, 23);
            this.tsbHyperlink.Text = "Add Hyperlink";
            // 
            // rtbMarkup
            // 
            this.rtbMarkup.BackColor = System.Drawing.SystemColors.Window;
            this.rtbMarkup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMarkup.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rtbMarkup.ForeColor = System.Drawing.Color.Maroon;
            this.rtbMarkup.Location = new System.Drawing.Point(3, 29);
            this.rtbMarkup.Name = "rtbMarkup";
            this.rtbMarkup.Size = new System.Drawing.Size(672, 296);
            this.rtbMarkup.TabIndex = 2;
            this.rtbMarkup.Text = "";
            // 
            // tabPreview
            // 
            this.tabPreview.BackColor = System.Drawing.Color.LightGray;
            this.tabPreview.Controls.Add(this.wbPreview);
            this.tabPreview.Location = new System.Drawing.Point(4, 25);
            this.tabPreview.Name = "tabPreview";
            this.tabPreview.Padding = new System.Windows.Forms.Padding(3);
            this.tabPreview.Size = new System.Drawing.Size(684, 334);
            this.tabPreview.TabIndex = 1;
            this.tabPreview.Text = "Preview";
            // 
            // wbPreview
            // 
            this.wbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPreview.Location = new System.Drawing.Point(3, 3);
            this.wbPreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPreview.Name = "wbPreview";
            this.wbPreview.Size = new System.Drawing.Size(678, 328);
            this.wbPreview.TabIndex = 0;
            // 
            // BHtmlEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlHtmlEditor);
            this.Name = "BHtmlEditorControl";
            this.Size = new System.Drawing.Size(698, 369);
            this.tabControlHtmlEditor.ResumeLayout(false);
            this.tabMarkup.ResumeLayout(false);
            this.tlpMarkup.ResumeLayout(false);
            this.bToolStrip.ResumeLayout(false);
            this.bToolStrip.PerformLayout();
            this.tabPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BWinTabControl tabControlHtmlEditor;
        private System.Windows.Forms.TabPage tabMarkup;
        private BTableLayoutPanel tlpMarkup;
        private BToolStrip bToolStrip;
        private System.Windows.Forms.TabPage tabPreview;
        private System.Windows.Forms.WebBrowser wbPreview;
        private System.Windows.Forms.ToolStripButton tsbBold;
        private System.Windows.Forms.ToolStripButton tsbItalics;
        private System.Windows.Forms.ToolStripButton tsbUnderline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbOrderedList;
        private System.Windows.Forms.ToolStripButton tsbUnorderedList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbHyperlink;
        private BHtmlRichTextBox rtbMarkup;
    }
}
