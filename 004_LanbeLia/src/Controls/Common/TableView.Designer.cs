using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Internal;

namespace LanbeLia.Controls.Common
{
    partial class TableView
    {
        #region Component Designer generated code

        /// <summary>
        /// The header (record count, marked flag, sort index, hide-inactive box; swapped for the
        /// progress panel while loading), the virtual grid with its context menu, and the filter
        /// panel below it that shows only while filter text is typed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bTableLayoutPanel1 = new BTableLayoutPanel();
            this.labelRecordNumber = new BLabel();
            this.labelRecordCount = new BLabel();
            this.labelMarked = new BLabel();
            this.labelCurrentIndex = new BLabel();
            this.comboIndex = new BComboBox();
            this.labelIndex = new BLabel();
            this.ckHideInactive = new BCheckBox();
            this.panelProgress = new BPanel();
            this.labelProgress = new BLabel();
            this.progressBarLoading = new ProgressBar();
            this.splitContainer1 = new SplitContainer();
            this.dataGridViewRecords = new BDoubleBufferDataGridView();
            this.panel1 = new BPanel();
            this.bTableLayoutPanel2 = new BTableLayoutPanel();
            this.label1 = new BLabel();
            this.labelFilter = new BLabel();
            this.lbHasMultipleFilters = new Label();
            this.pictureboxClearFilter = new PictureBox();
            this.contentMenuStrip = new ContextMenuStrip(this.components);
            this.viewInGISToolStripMenuItem = new ToolStripMenuItem();
            this.tStripHighlightBlocked = new ToolStripMenuItem();
            this.tStripHighlightMarked = new ToolStripMenuItem();
            this.tStripGISSep = new ToolStripSeparator();
            this.selectRecordToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSelectRecord = new ToolStripSeparator();
            this.startBlockToolStripMenuItem = new ToolStripMenuItem();
            this.endBlockToolStripMenuItem = new ToolStripMenuItem();
            this.clearBlockToolStripMenuItem = new ToolStripMenuItem();
            this.tsbMarkSeperator = new ToolStripSeparator();
            this.markToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.changeIndexToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.bTableLayoutPanel1.SuspendLayout();
            this.panelProgress.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecords)).BeginInit();
            this.panel1.SuspendLayout();
            this.bTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxClearFilter)).BeginInit();
            this.contentMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1: columns 4 (sort index combo) and 6 (hide-inactive box) are
            // sized by the code.
            // 
            this.bTableLayoutPanel1.ColumnCount = 8;
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.labelRecordNumber, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.labelRecordCount, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.labelMarked, 2, 0);
            this.bTableLayoutPanel1.Controls.Add(this.labelCurrentIndex, 3, 0);
            this.bTableLayoutPanel1.Controls.Add(this.comboIndex, 4, 0);
            this.bTableLayoutPanel1.Controls.Add(this.labelIndex, 5, 0);
            this.bTableLayoutPanel1.Controls.Add(this.ckHideInactive, 6, 0);
            this.bTableLayoutPanel1.Dock = DockStyle.Top;
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new Size(500, 24);
            this.bTableLayoutPanel1.TabIndex = 0;
            this.labelRecordNumber.Anchor = AnchorStyles.Left;
            this.labelRecordNumber.AutoSize = true;
            this.labelRecordNumber.Name = "labelRecordNumber";
            this.labelRecordNumber.Text = "Records:";
            this.labelRecordCount.Anchor = AnchorStyles.Left;
            this.labelRecordCount.AutoSize = true;
            this.labelRecordCount.Name = "labelRecordCount";
            this.labelRecordCount.Text = "0";
            this.labelMarked.Anchor = AnchorStyles.Left;
            this.labelMarked.AutoSize = true;
            this.labelMarked.ForeColor = Color.DarkMagenta;
            this.labelMarked.Name = "labelMarked";
            this.labelMarked.Text = "Marked";
            this.labelMarked.Visible = false;
            this.labelCurrentIndex.Anchor = AnchorStyles.Right;
            this.labelCurrentIndex.AutoSize = true;
            this.labelCurrentIndex.Name = "labelCurrentIndex";
            this.labelCurrentIndex.Text = "Sort Index:";
            this.comboIndex.Dock = DockStyle.Fill;
            this.comboIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboIndex.Name = "comboIndex";
            this.comboIndex.TabIndex = 1;
            this.comboIndex.Visible = false;
            this.comboIndex.DropDownClosed += new System.EventHandler(this.comboIndex_DropDownClosed);
            this.labelIndex.Anchor = AnchorStyles.Left;
            this.labelIndex.AutoSize = true;
            this.labelIndex.Name = "labelIndex";
            this.ckHideInactive.Anchor = AnchorStyles.Left;
            this.ckHideInactive.AutoSize = true;
            this.ckHideInactive.Name = "ckHideInactive";
            this.ckHideInactive.TabIndex = 2;
            this.ckHideInactive.Text = "Hide Inactive";
            this.ckHideInactive.Visible = false;
            // 
            // panelProgress: stands in for the header while data loads.
            // 
            this.panelProgress.Controls.Add(this.progressBarLoading);
            this.panelProgress.Controls.Add(this.labelProgress);
            this.panelProgress.Dock = DockStyle.Top;
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new Size(500, 24);
            this.panelProgress.Visible = false;
            this.labelProgress.Dock = DockStyle.Left;
            this.labelProgress.AutoSize = true;
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Text = "Loading Data... Please wait...";
            this.progressBarLoading.Dock = DockStyle.Fill;
            this.progressBarLoading.Name = "progressBarLoading";
            this.progressBarLoading.Style = ProgressBarStyle.Marquee;
            // 
            // splitContainer1: the grid above, the filter panel below.
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewRecords);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new Size(500, 276);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 1;
            this.dataGridViewRecords.AllowUserToAddRows = false;
            this.dataGridViewRecords.AllowUserToDeleteRows = false;
            this.dataGridViewRecords.ContextMenuStrip = this.contentMenuStrip;
            this.dataGridViewRecords.Dock = DockStyle.Fill;
            this.dataGridViewRecords.MultiSelect = false;
            this.dataGridViewRecords.Name = "dataGridViewRecords";
            this.dataGridViewRecords.ReadOnly = true;
            this.dataGridViewRecords.RowHeadersVisible = false;
            this.dataGridViewRecords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRecords.TabIndex = 0;
            this.dataGridViewRecords.VirtualMode = true;
            this.dataGridViewRecords.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewRecords_CellDoubleClick);
            this.dataGridViewRecords.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.dataGridViewRecords_ColumnDisplayIndexChanged);
            this.dataGridViewRecords.ColumnDividerDoubleClick += new DataGridViewColumnDividerDoubleClickEventHandler(this.dataGridViewRecords_ColumnDividerDoubleClick);
            this.dataGridViewRecords.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGridViewRecords_ColumnHeaderMouseDoubleClick);
            this.dataGridViewRecords.Leave += new System.EventHandler(this.dataGridViewRecords_Leave);
            this.dataGridViewRecords.MouseDown += new MouseEventHandler(this.dataGridViewRecords_MouseDown);
            // 
            // panel1: the filter panel.
            // 
            this.panel1.Controls.Add(this.bTableLayoutPanel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.bTableLayoutPanel2.ColumnCount = 4;
            this.bTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.bTableLayoutPanel2.Controls.Add(this.labelFilter, 1, 0);
            this.bTableLayoutPanel2.Controls.Add(this.lbHasMultipleFilters, 2, 0);
            this.bTableLayoutPanel2.Controls.Add(this.pictureboxClearFilter, 3, 0);
            this.bTableLayoutPanel2.Dock = DockStyle.Fill;
            this.bTableLayoutPanel2.Name = "bTableLayoutPanel2";
            this.bTableLayoutPanel2.RowCount = 1;
            this.bTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "Filter:";
            this.labelFilter.Anchor = AnchorStyles.Left;
            this.labelFilter.AutoSize = true;
            this.labelFilter.Name = "labelFilter";
            this.lbHasMultipleFilters.Anchor = AnchorStyles.Left;
            this.lbHasMultipleFilters.AutoSize = true;
            this.lbHasMultipleFilters.Name = "lbHasMultipleFilters";
            this.lbHasMultipleFilters.Text = "(Alt+Up/Down: other formats)";
            this.lbHasMultipleFilters.Visible = false;
            this.pictureboxClearFilter.Anchor = AnchorStyles.Right;
            this.pictureboxClearFilter.Image = Resource.SmallSquareClose_10x10;
            this.pictureboxClearFilter.Name = "pictureboxClearFilter";
            this.pictureboxClearFilter.Size = new Size(14, 14);
            this.pictureboxClearFilter.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureboxClearFilter.Click += new System.EventHandler(this.pictureboxClearFilter_Click);
            this.pictureboxClearFilter.MouseEnter += new System.EventHandler(this.pictureboxClearFilter_MouseEnter);
            this.pictureboxClearFilter.MouseLeave += new System.EventHandler(this.pictureboxClearFilter_MouseLeave);
            // 
            // contentMenuStrip: texts and visibility are set when it opens.
            // 
            this.contentMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.viewInGISToolStripMenuItem, this.tStripHighlightBlocked, this.tStripHighlightMarked, this.tStripGISSep,
                this.selectRecordToolStripMenuItem, this.toolStripSelectRecord,
                this.startBlockToolStripMenuItem, this.endBlockToolStripMenuItem, this.clearBlockToolStripMenuItem, this.tsbMarkSeperator,
                this.markToolStripMenuItem, this.toolStripSeparator1, this.changeIndexToolStripMenuItem, this.toolStripSeparator2});
            this.contentMenuStrip.Name = "contentMenuStrip";
            this.contentMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contentMenuStrip_Opening);
            this.viewInGISToolStripMenuItem.Text = "View in GIS";
            this.viewInGISToolStripMenuItem.Click += new System.EventHandler(this.viewInGISToolStripMenuItem_Click);
            this.tStripHighlightBlocked.Text = "Highlight Blocked in GIS";
            this.tStripHighlightBlocked.Click += new System.EventHandler(this.tStripHighlightBlocked_Click);
            this.tStripHighlightMarked.Text = "Highlight Marked in GIS";
            this.tStripHighlightMarked.Click += new System.EventHandler(this.tStripHighlightMarked_Click);
            this.selectRecordToolStripMenuItem.Text = "Select Record";
            this.selectRecordToolStripMenuItem.Click += new System.EventHandler(this.selectRecordToolStripMenuItem_Click);
            this.startBlockToolStripMenuItem.Text = "&Start Block";
            this.startBlockToolStripMenuItem.Click += new System.EventHandler(this.startBlockToolStripMenuItem_Click);
            this.endBlockToolStripMenuItem.Text = "&End Block";
            this.endBlockToolStripMenuItem.Click += new System.EventHandler(this.endBlockToolStripMenuItem_Click);
            this.clearBlockToolStripMenuItem.Text = "&Clear Block";
            this.clearBlockToolStripMenuItem.Click += new System.EventHandler(this.clearBlockToolStripMenuItem_Click);
            this.markToolStripMenuItem.Text = "&Mark Record";
            this.markToolStripMenuItem.Click += new System.EventHandler(this.markToolStripMenuItem_Click);
            this.changeIndexToolStripMenuItem.Text = "Change Sort &Index";
            this.changeIndexToolStripMenuItem.Click += new System.EventHandler(this.changeIndexToolStripMenuItem_Click);
            this.toolStripSeparator2.Visible = false;
            // 
            // TableView
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelProgress);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "TableView";
            this.Size = new Size(500, 300);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.panelProgress.ResumeLayout(false);
            this.panelProgress.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecords)).EndInit();
            this.panel1.ResumeLayout(false);
            this.bTableLayoutPanel2.ResumeLayout(false);
            this.bTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxClearFilter)).EndInit();
            this.contentMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
