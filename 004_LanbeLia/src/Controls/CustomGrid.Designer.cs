namespace LanbeLia.Controls
{
    partial class CustomGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupPanelMain = new GroupPanel();
            this.panelMain = new LanbeLia.Controls.Common.BPanel();
            this.panelRowAndScrollbar = new LanbeLia.Controls.Common.BPanel();
            this.panelRow = new LanbeLia.Controls.Common.BPanel();
            this.panelScrollBar = new LanbeLia.Controls.Common.BPanel();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.panelTop = new LanbeLia.Controls.Common.BPanel();
            this.panelHeader = new LanbeLia.Controls.Common.BPanel();
            this.panelHeaderRightSpacer = new LanbeLia.Controls.Common.BPanel();
            this.panelBottom = new LanbeLia.Controls.Common.BPanel();
            this.panelFooter = new LanbeLia.Controls.Common.BPanel();
            this.panelFooterRightSpacer = new LanbeLia.Controls.Common.BPanel();
            this.panelStatus = new LanbeLia.Controls.Common.BPanel();
            this.tlPanelStatus = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.labelRowRange = new LanbeLia.Controls.Common.BLabel();
            this.pbAddNewRow = new System.Windows.Forms.PictureBox();
            this.llAddNewRow = new System.Windows.Forms.LinkLabel();
            this.labelRowCount = new LanbeLia.Controls.Common.BLabel();
            this.buttonNewRowShortcut = new LanbeLia.Controls.Common.BButton();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupPanelMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelRowAndScrollbar.SuspendLayout();
            this.panelScrollBar.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.tlPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAddNewRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanelMain
            // 
            this.groupPanelMain.BackColor = System.Drawing.Color.LightGray;
            this.groupPanelMain.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanelMain.ContentColor = System.Drawing.Color.LightGray;
            this.groupPanelMain.Controls.Add(this.panelMain);
            this.groupPanelMain.Controls.Add(this.panelStatus);
            this.groupPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanelMain.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanelMain.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelMain.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanelMain.HeaderText = "Custom Grid";
            this.groupPanelMain.Location = new System.Drawing.Point(0, 0);
            this.groupPanelMain.Name = "groupPanelMain";
            this.groupPanelMain.PanelType = GroupPanelType.PanelBox;
            this.groupPanelMain.ShowHeader = true;
            this.groupPanelMain.Size = new System.Drawing.Size(491, 286);
            this.groupPanelMain.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Controls.Add(this.panelRowAndScrollbar);
            this.panelMain.Controls.Add(this.panelTop);
            this.panelMain.Controls.Add(this.panelBottom);
            this.panelMain.Location = new System.Drawing.Point(4, 20);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(480, 244);
            this.panelMain.TabIndex = 0;
            // 
            // panelRowAndScrollbar
            // 
            this.panelRowAndScrollbar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelRowAndScrollbar.Controls.Add(this.panelRow);
            this.panelRowAndScrollbar.Controls.Add(this.panelScrollBar);
            this.panelRowAndScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRowAndScrollbar.Location = new System.Drawing.Point(0, 26);
            this.panelRowAndScrollbar.Name = "panelRowAndScrollbar";
            this.panelRowAndScrollbar.Size = new System.Drawing.Size(480, 192);
            this.panelRowAndScrollbar.TabIndex = 11;
            // 
            // panelRow
            // 
            this.panelRow.BackColor = System.Drawing.Color.Transparent;
            this.panelRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRow.Location = new System.Drawing.Point(0, 0);
            this.panelRow.Name = "panelRow";
            this.panelRow.Size = new System.Drawing.Size(459, 188);
            this.panelRow.TabIndex = 0;
            // 
            // panelScrollBar
            // 
            this.panelScrollBar.Controls.Add(this.vScrollBar);
            this.panelScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelScrollBar.Location = new System.Drawing.Point(459, 0);
            this.panelScrollBar.Name = "panelScrollBar";
            this.panelScrollBar.Size = new System.Drawing.Size(17, 188);
            this.panelScrollBar.TabIndex = 10;
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vScrollBar.Location = new System.Drawing.Point(0, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 188);
            this.vScrollBar.TabIndex = 0;
            this.vScrollBar.Visible = false;
            this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
            // 
            // panelTop
            // 
            this.panelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.Controls.Add(this.panelHeader);
            this.panelTop.Controls.Add(this.panelHeaderRightSpacer);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(480, 26);
            this.panelTop.TabIndex = 0;
            // 
            // panelHeader
            // 
            this.panelHeader.AutoSize = true;
            this.panelHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(432, 26);
            this.panelHeader.TabIndex = 0;
            // 
            // panelHeaderRightSpacer
            // 
            this.panelHeaderRightSpacer.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelHeaderRightSpacer.Location = new System.Drawing.Point(432, 0);
            this.panelHeaderRightSpacer.Name = "panelHeaderRightSpacer";
            this.panelHeaderRightSpacer.Size = new System.Drawing.Size(48, 26);
            this.panelHeaderRightSpacer.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.panelFooter);
            this.panelBottom.Controls.Add(this.panelFooterRightSpacer);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 218);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(480, 26);
            this.panelBottom.TabIndex = 8;
            // 
            // panelFooter
            // 
            this.panelFooter.AutoSize = true;
            this.panelFooter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFooter.BackColor = System.Drawing.Color.Transparent;
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFooter.Location = new System.Drawing.Point(0, 0);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(432, 26);
            this.panelFooter.TabIndex = 0;
            // 
            // panelFooterRightSpacer
            // 
            this.panelFooterRightSpacer.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelFooterRightSpacer.Location = new System.Drawing.Point(432, 0);
            this.panelFooterRightSpacer.Name = "panelFooterRightSpacer";
            this.panelFooterRightSpacer.Size = new System.Drawing.Size(48, 26);
            this.panelFooterRightSpacer.TabIndex = 1;
            // 
            // panelStatus
            // 
            this.panelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStatus.Controls.Add(this.tlPanelStatus);
            this.panelStatus.Location = new System.Drawing.Point(3, 266);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(485, 17);
            this.panelStatus.TabIndex = 0;
            // 
            // tlPanelStatus
            // 
            this.tlPanelStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlPanelStatus.ColumnCount = 5;
            this.tlPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tlPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlPanelStatus.Controls.Add(this.labelRowRange, 2, 0);
            this.tlPanelStatus.Controls.Add(this.pbAddNewRow, 0, 0);
            this.tlPanelStatus.Controls.Add(this.llAddNewRow, 1, 0);
            this.tlPanelStatus.Controls.Add(this.labelRowCount, 3, 0);
            this.tlPanelStatus.Controls.Add(this.buttonNewRowShortcut, 4, 0);
            this.tlPanelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlPanelStatus.Location = new System.Drawing.Point(0, 0);
            this.tlPanelStatus.Name = "tlPanelStatus";
            this.tlPanelStatus.RowCount = 1;
            this.tlPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlPanelStatus.Size = new System.Drawing.Size(483, 15);
            this.tlPanelStatus.TabIndex = 9;
            // 
            // labelRowRange
            // 
            this.labelRowRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRowRange.Location = new System.Drawing.Point(138, 0);
            this.labelRowRange.Name = "labelRowRange";
            this.labelRowRange.Size = new System.Drawing.Size(216, 15);
            this.labelRowRange.TabIndex = 2;
            this.labelRowRange.Text = "Rows from 1 to 7";
            this.labelRowRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbAddNewRow
            // 
            this.pbAddNewRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbAddNewRow.Image = ((System.Drawing.Image)(Resource.add_11x11));
            this.pbAddNewRow.Location = new System.Drawing.Point(0, 0);
            this.pbAddNewRow.Margin = new System.Windows.Forms.Padding(0);
            this.pbAddNewRow.Name = "pbAddNewRow";
            this.pbAddNewRow.Size = new System.Drawing.Size(15, 15);
            this.pbAddNewRow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbAddNewRow.TabIndex = 0;
            this.pbAddNewRow.TabStop = false;
            // 
            // llAddNewRow
            // 
            this.llAddNewRow.AutoSize = true;
            this.llAddNewRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llAddNewRow.Location = new System.Drawing.Point(18, 0);
            this.llAddNewRow.Name = "llAddNewRow";
            this.llAddNewRow.Size = new System.Drawing.Size(114, 15);
            this.llAddNewRow.TabIndex = 0;
            this.llAddNewRow.TabStop = true;
            this.llAddNewRow.Text = "Add new row (Alt+N)";
            this.llAddNewRow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llAddNewRow.Visible = false;
            this.llAddNewRow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAddNewRow_LinkClicked);
            // 
            // labelRowCount
            // 
            this.labelRowCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRowCount.Location = new System.Drawing.Point(360, 0);
            this.labelRowCount.Name = "labelRowCount";
            this.labelRowCount.Size = new System.Drawing.Size(119, 15);
            this.labelRowCount.TabIndex = 3;
            this.labelRowCount.Text = "Total Rows: 0";
            this.labelRowCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonNewRowShortcut
            // 
            this.buttonNewRowShortcut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewRowShortcut.Location = new System.Drawing.Point(485, 3);
            this.buttonNewRowShortcut.Name = "buttonNewRowShortcut";
            this.buttonNewRowShortcut.Size = new System.Drawing.Size(1, 1);
            this.buttonNewRowShortcut.TabIndex = 4;
            this.buttonNewRowShortcut.Text = "&n";
            this.buttonNewRowShortcut.UseVisualStyleBackColor = true;
            this.buttonNewRowShortcut.Click += new System.EventHandler(this.buttonNewRowShortcut_Click);
            // 
            // CustomGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupPanelMain);
            this.Name = "CustomGrid";
            this.Size = new System.Drawing.Size(491, 286);
            this.groupPanelMain.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelRowAndScrollbar.ResumeLayout(false);
            this.panelScrollBar.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.tlPanelStatus.ResumeLayout(false);
            this.tlPanelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAddNewRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSource;
        private GroupPanel groupPanelMain;
        private LanbeLia.Controls.Common.BPanel panelStatus;
        private LanbeLia.Controls.Common.BTableLayoutPanel tlPanelStatus;
        private LanbeLia.Controls.Common.BLabel labelRowRange;
        private System.Windows.Forms.PictureBox pbAddNewRow;
        private System.Windows.Forms.LinkLabel llAddNewRow;
        private LanbeLia.Controls.Common.BLabel labelRowCount;
        private LanbeLia.Controls.Common.BPanel panelBottom;
        private LanbeLia.Controls.Common.BPanel panelMain;
        private LanbeLia.Controls.Common.BPanel panelRow;
        private System.Windows.Forms.VScrollBar vScrollBar;
        private LanbeLia.Controls.Common.BPanel panelTop;
        private LanbeLia.Controls.Common.BPanel panelHeader;
        private LanbeLia.Controls.Common.BPanel panelFooter;
        private LanbeLia.Controls.Common.BPanel panelScrollBar;
        private LanbeLia.Controls.Common.BPanel panelHeaderRightSpacer;
        private LanbeLia.Controls.Common.BPanel panelFooterRightSpacer;
        private LanbeLia.Controls.Common.BPanel panelRowAndScrollbar;
        private LanbeLia.Controls.Common.BButton buttonNewRowShortcut;
    }
}
