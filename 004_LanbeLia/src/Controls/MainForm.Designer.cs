namespace LanbeLia.Controls {
    public partial class MainForm {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new LanbeLia.Controls.Common.BPanel();
            this.panelLeft = new LanbeLia.Controls.Common.NavigationPanel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupPanelTreeView = new GroupPanel();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.treeViewMain = new LanbeLia.Controls.Common.BTreeView();
            this.tableLayoutQuickSearch = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.linkLabelQuickSearch1 = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkLabelQuickSearch2 = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkLabelQuickSearch3 = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkLabelQuickSearch4 = new LanbeLia.Controls.Common.BLinkLabel();
            this.labelQuickSearchHotkey4 = new LanbeLia.Controls.Common.BLabel();
            this.labelQuickSearchHotkey1 = new LanbeLia.Controls.Common.BLabel();
            this.labelQuickSearchHotkey3 = new LanbeLia.Controls.Common.BLabel();
            this.labelQuickSearchHotkey2 = new LanbeLia.Controls.Common.BLabel();
            this.panelQuickSearchHeader = new LanbeLia.Controls.Common.BPanel();
            this.lbQuickSearchHeaderText = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new BevelLine();
            this.label3 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanelUserControl2 = new GroupPanel();
            this.panelInnerTreeControl2 = new LanbeLia.Controls.Common.BPanel();
            this.groupPanelUserControl = new GroupPanel();
            this.panelInnerTreeControl = new LanbeLia.Controls.Common.BPanel();
            this.navigationPaneLogo1 = new LanbeLia.Controls.Internal.NavigationPaneLogo();
            this.panelMainForm = new LanbeLia.Controls.Common.BPanel();
            this.mainMenu = new LanbeLia.Controls.Common.BMenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchCurrentApplicationDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiNewDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiDeleteDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiBackupDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiRestoreDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiCopyDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.advancedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiBackupAdminDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiRestoreAdminDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseBackupFileInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiNewBanksDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.backupWithoutBankToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToBlankToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToBlankBankToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToDemoBankToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.createDefaultXMLFile = new System.Windows.Forms.ToolStripMenuItem();
            this.rebuildDatabaseIndexesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadExamplesDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.navigationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.recordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bralanorApplicationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.technicalSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.requestHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestPhoneSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customerSurveyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchProgramManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestEmailSupporToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbOnlineCommunity = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.coursewareVideosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fAQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tutorialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userSecuritySettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keyboardShortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tspDownloadManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tspDownloadUserSecuritySettings = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadLatestVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteAssistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTPFiletoCalleDorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTPFileToStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherBRALANORProgramsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSettingsSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hardwareTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VerifyLicenseFIleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.workstationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msdtcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.otherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTipOfTheDay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.financialManagementWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusBar = new System.Windows.Forms.ToolStrip();
            this.tslSortIndexLabel = new System.Windows.Forms.ToolStripLabel();
            this.tsbSortIndex = new System.Windows.Forms.ToolStripButton();
            this.tslSortValueLabel = new System.Windows.Forms.ToolStripLabel();
            this.tslSortValue = new System.Windows.Forms.ToolStripLabel();
            this.tsbUpdateManager = new System.Windows.Forms.ToolStripButton();
            this.tsbSupportCommunity = new System.Windows.Forms.ToolStripButton();
            this.tspJournalEntryManager = new System.Windows.Forms.ToolStripButton();
            this.tspEmailQueueManager = new System.Windows.Forms.ToolStripButton();
            this.tsbMessages = new System.Windows.Forms.ToolStripButton();
            this.tsbMessageSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEmailSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEmailSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.interestDateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tsbInterestSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.systemDateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.lbInternalNotification = new System.Windows.Forms.ToolStripLabel();
            this.imageListToolbarPng = new System.Windows.Forms.ImageList(this.components);
            this.toolStripMain = new LanbeLia.Controls.Common.BToolStrip();
            this.panelToolStrip = new LanbeLia.Controls.Common.BPanel();
            this.imageListTreePng = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupPanelTreeView.SuspendLayout();
            this.bTableLayoutPanel1.SuspendLayout();
            this.tableLayoutQuickSearch.SuspendLayout();
            this.panelQuickSearchHeader.SuspendLayout();
            this.groupPanelUserControl2.SuspendLayout();
            this.groupPanelUserControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigationPaneLogo1)).BeginInit();
            this.mainMenu.SuspendLayout();
            this.toolStripStatusBar.SuspendLayout();
            this.panelToolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // splitContainer1
            //
            this.splitContainer1.BackColor = System.Drawing.Color.LightGray;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 56);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.panelMainForm);
            this.splitContainer1.Size = new System.Drawing.Size(872, 516);
            this.splitContainer1.SplitterDistance = 195;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 27;
            this.splitContainer1.TabStop = false;
            this.splitContainer1.Text = "splitContainer1";
            this.splitContainer1.Visible = false;
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel1.Controls.Add(this.panelLeft);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(191, 512);
            this.panel1.TabIndex = 19;
            //
            // panelLeft
            //
            this.panelLeft.BackColor = System.Drawing.Color.Silver;
            this.panelLeft.Controls.Add(this.splitContainer2);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(191, 512);
            this.panelLeft.TabIndex = 1;
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.Controls.Add(this.groupPanelTreeView);
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.groupPanelUserControl2);
            this.splitContainer2.Panel2.Controls.Add(this.groupPanelUserControl);
            this.splitContainer2.Panel2.Controls.Add(this.navigationPaneLogo1);
            this.splitContainer2.Size = new System.Drawing.Size(191, 512);
            this.splitContainer2.SplitterDistance = 172;
            this.splitContainer2.SplitterWidth = 5;
            this.splitContainer2.TabIndex = 2;
            this.splitContainer2.TabStop = false;
            this.splitContainer2.Text = "splitContainer2";
            //
            // groupPanelTreeView
            //
            this.groupPanelTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanelTreeView.ContentColor = System.Drawing.Color.White;
            this.groupPanelTreeView.Controls.Add(this.bTableLayoutPanel1);
            this.groupPanelTreeView.Controls.Add(this.label3);
            this.groupPanelTreeView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelTreeView.HeaderBackgroundColor = System.Drawing.Color.Empty;
            this.groupPanelTreeView.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelTreeView.HeaderText = "Application Views";
            this.groupPanelTreeView.Location = new System.Drawing.Point(9, 9);
            this.groupPanelTreeView.Margin = new System.Windows.Forms.Padding(4);
            this.groupPanelTreeView.Name = "groupPanelTreeView";
            this.groupPanelTreeView.Size = new System.Drawing.Size(172, 159);
            this.groupPanelTreeView.TabIndex = 0;
            //
            // bTableLayoutPanel1
            //
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.treeViewMain, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.tableLayoutQuickSearch, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.panelQuickSearchHeader, 0, 1);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(3, 23);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.OverrideCustomColorWithDefault = true;
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(161, 132);
            this.bTableLayoutPanel1.TabIndex = 0;
            //
            // treeViewMain
            //
            this.treeViewMain.BackColor = System.Drawing.Color.White;
            this.treeViewMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewMain.HideSelection = false;
            this.treeViewMain.Indent = 25;
            this.treeViewMain.Location = new System.Drawing.Point(7, 6);
            this.treeViewMain.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.treeViewMain.Name = "treeViewMain";
            this.treeViewMain.ShowRootLines = false;
            this.treeViewMain.Size = new System.Drawing.Size(147, 1);
            this.treeViewMain.TabIndex = 3;
            this.treeViewMain.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewMain_BeforeCollapse);
            this.treeViewMain.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMain_AfterCollapse);
            this.treeViewMain.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewMain_BeforeExpand);
            this.treeViewMain.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMain_AfterExpand);
            this.treeViewMain.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewMain_BeforeSelect);
            this.treeViewMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMain_AfterSelect);
            this.treeViewMain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treeViewMain_KeyPress);
            this.treeViewMain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewMain_KeyUp);
            //
            // tableLayoutQuickSearch
            //
            this.tableLayoutQuickSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutQuickSearch.AutoSize = true;
            this.tableLayoutQuickSearch.BackColor = System.Drawing.Color.White;
            this.tableLayoutQuickSearch.ColumnCount = 2;
            this.tableLayoutQuickSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutQuickSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutQuickSearch.Controls.Add(this.linkLabelQuickSearch1, 0, 0);
            this.tableLayoutQuickSearch.Controls.Add(this.linkLabelQuickSearch2, 0, 1);
            this.tableLayoutQuickSearch.Controls.Add(this.linkLabelQuickSearch3, 0, 2);
            this.tableLayoutQuickSearch.Controls.Add(this.linkLabelQuickSearch4, 0, 3);
            this.tableLayoutQuickSearch.Controls.Add(this.labelQuickSearchHotkey4, 1, 3);
            this.tableLayoutQuickSearch.Controls.Add(this.labelQuickSearchHotkey1, 1, 0);
            this.tableLayoutQuickSearch.Controls.Add(this.labelQuickSearchHotkey3, 1, 2);
            this.tableLayoutQuickSearch.Controls.Add(this.labelQuickSearchHotkey2, 1, 1);
            this.tableLayoutQuickSearch.Location = new System.Drawing.Point(3, 20);
            this.tableLayoutQuickSearch.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutQuickSearch.Name = "tableLayoutQuickSearch";
            this.tableLayoutQuickSearch.OverrideCustomColorWithDefault = true;
            this.tableLayoutQuickSearch.RowCount = 4;
            this.tableLayoutQuickSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutQuickSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutQuickSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutQuickSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutQuickSearch.Size = new System.Drawing.Size(158, 112);
            this.tableLayoutQuickSearch.TabIndex = 4;
            //
            // linkLabelQuickSearch1
            //
            this.linkLabelQuickSearch1.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelQuickSearch1.AutoEllipsis = true;
            this.linkLabelQuickSearch1.AutoSize = true;
            this.linkLabelQuickSearch1.BackColor = System.Drawing.Color.White;
            this.linkLabelQuickSearch1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelQuickSearch1.ForeColor = System.Drawing.Color.Blue;
            this.linkLabelQuickSearch1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelQuickSearch1.LinkColor = System.Drawing.Color.Green;
            this.linkLabelQuickSearch1.Location = new System.Drawing.Point(4, 0);
            this.linkLabelQuickSearch1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelQuickSearch1.Name = "linkLabelQuickSearch1";
            this.linkLabelQuickSearch1.OverrideCustomBackColorWithDefault = true;
            this.linkLabelQuickSearch1.Size = new System.Drawing.Size(48, 28);
            this.linkLabelQuickSearch1.TabIndex = 16;
            this.linkLabelQuickSearch1.TabStop = true;
            this.linkLabelQuickSearch1.Text = "Search Field 1";
            //
            // linkLabelQuickSearch2
            //
            this.linkLabelQuickSearch2.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelQuickSearch2.AutoEllipsis = true;
            this.linkLabelQuickSearch2.AutoSize = true;
            this.linkLabelQuickSearch2.BackColor = System.Drawing.Color.White;
            this.linkLabelQuickSearch2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelQuickSearch2.ForeColor = System.Drawing.Color.Blue;
            this.linkLabelQuickSearch2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelQuickSearch2.LinkColor = System.Drawing.Color.Green;
            this.linkLabelQuickSearch2.Location = new System.Drawing.Point(4, 28);
            this.linkLabelQuickSearch2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelQuickSearch2.Name = "linkLabelQuickSearch2";
            this.linkLabelQuickSearch2.OverrideCustomBackColorWithDefault = true;
            this.linkLabelQuickSearch2.Size = new System.Drawing.Size(48, 28);
            this.linkLabelQuickSearch2.TabIndex = 17;
            this.linkLabelQuickSearch2.TabStop = true;
            this.linkLabelQuickSearch2.Text = "Search Field 2";
            //
            // linkLabelQuickSearch3
            //
            this.linkLabelQuickSearch3.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelQuickSearch3.AutoEllipsis = true;
            this.linkLabelQuickSearch3.AutoSize = true;
            this.linkLabelQuickSearch3.BackColor = System.Drawing.Color.White;
            this.linkLabelQuickSearch3.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelQuickSearch3.ForeColor = System.Drawing.Color.Blue;
            this.linkLabelQuickSearch3.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelQuickSearch3.LinkColor = System.Drawing.Color.Green;
            this.linkLabelQuickSearch3.Location = new System.Drawing.Point(4, 56);
            this.linkLabelQuickSearch3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelQuickSearch3.Name = "linkLabelQuickSearch3";
            this.linkLabelQuickSearch3.OverrideCustomBackColorWithDefault = true;
            this.linkLabelQuickSearch3.Size = new System.Drawing.Size(48, 28);
            this.linkLabelQuickSearch3.TabIndex = 18;
            this.linkLabelQuickSearch3.TabStop = true;
            this.linkLabelQuickSearch3.Text = "Search Field 3";
            //
            // linkLabelQuickSearch4
            //
            this.linkLabelQuickSearch4.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelQuickSearch4.AutoEllipsis = true;
            this.linkLabelQuickSearch4.AutoSize = true;
            this.linkLabelQuickSearch4.BackColor = System.Drawing.Color.White;
            this.linkLabelQuickSearch4.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelQuickSearch4.ForeColor = System.Drawing.Color.Blue;
            this.linkLabelQuickSearch4.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelQuickSearch4.LinkColor = System.Drawing.Color.Green;
            this.linkLabelQuickSearch4.Location = new System.Drawing.Point(4, 84);
            this.linkLabelQuickSearch4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelQuickSearch4.Name = "linkLabelQuickSearch4";
            this.linkLabelQuickSearch4.OverrideCustomBackColorWithDefault = true;
            this.linkLabelQuickSearch4.Size = new System.Drawing.Size(48, 28);
            this.linkLabelQuickSearch4.TabIndex = 23;
            this.linkLabelQuickSearch4.TabStop = true;
            this.linkLabelQuickSearch4.Text = "Search Field 4";
            //
            // labelQuickSearchHotkey4
            //
            this.labelQuickSearchHotkey4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelQuickSearchHotkey4.AutoSize = true;
            this.labelQuickSearchHotkey4.BackColor = System.Drawing.Color.White;
            this.labelQuickSearchHotkey4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelQuickSearchHotkey4.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuickSearchHotkey4.ForeColor = System.Drawing.Color.Black;
            this.labelQuickSearchHotkey4.Location = new System.Drawing.Point(134, 84);
            this.labelQuickSearchHotkey4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQuickSearchHotkey4.Name = "labelQuickSearchHotkey4";
            this.labelQuickSearchHotkey4.OverrideCustomBackColorWithDefault = true;
            this.labelQuickSearchHotkey4.OverrideCustomColorWithDefault = true;
            this.labelQuickSearchHotkey4.Size = new System.Drawing.Size(20, 14);
            this.labelQuickSearchHotkey4.TabIndex = 24;
            this.labelQuickSearchHotkey4.Text = "F7";
            //
            // labelQuickSearchHotkey1
            //
            this.labelQuickSearchHotkey1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelQuickSearchHotkey1.AutoSize = true;
            this.labelQuickSearchHotkey1.BackColor = System.Drawing.Color.White;
            this.labelQuickSearchHotkey1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelQuickSearchHotkey1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuickSearchHotkey1.ForeColor = System.Drawing.Color.Black;
            this.labelQuickSearchHotkey1.Location = new System.Drawing.Point(134, 0);
            this.labelQuickSearchHotkey1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQuickSearchHotkey1.Name = "labelQuickSearchHotkey1";
            this.labelQuickSearchHotkey1.OverrideCustomBackColorWithDefault = true;
            this.labelQuickSearchHotkey1.OverrideCustomColorWithDefault = true;
            this.labelQuickSearchHotkey1.Size = new System.Drawing.Size(20, 14);
            this.labelQuickSearchHotkey1.TabIndex = 19;
            this.labelQuickSearchHotkey1.Text = "F4";
            //
            // labelQuickSearchHotkey3
            //
            this.labelQuickSearchHotkey3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelQuickSearchHotkey3.AutoSize = true;
            this.labelQuickSearchHotkey3.BackColor = System.Drawing.Color.White;
            this.labelQuickSearchHotkey3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelQuickSearchHotkey3.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuickSearchHotkey3.ForeColor = System.Drawing.Color.Black;
            this.labelQuickSearchHotkey3.Location = new System.Drawing.Point(134, 56);
            this.labelQuickSearchHotkey3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQuickSearchHotkey3.Name = "labelQuickSearchHotkey3";
            this.labelQuickSearchHotkey3.OverrideCustomBackColorWithDefault = true;
            this.labelQuickSearchHotkey3.OverrideCustomColorWithDefault = true;
            this.labelQuickSearchHotkey3.Size = new System.Drawing.Size(20, 14);
            this.labelQuickSearchHotkey3.TabIndex = 21;
            this.labelQuickSearchHotkey3.Text = "F6";
            //
            // labelQuickSearchHotkey2
            //
            this.labelQuickSearchHotkey2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelQuickSearchHotkey2.AutoSize = true;
            this.labelQuickSearchHotkey2.BackColor = System.Drawing.Color.White;
            this.labelQuickSearchHotkey2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelQuickSearchHotkey2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuickSearchHotkey2.ForeColor = System.Drawing.Color.Black;
            this.labelQuickSearchHotkey2.Location = new System.Drawing.Point(134, 28);
            this.labelQuickSearchHotkey2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQuickSearchHotkey2.Name = "labelQuickSearchHotkey2";
            this.labelQuickSearchHotkey2.OverrideCustomBackColorWithDefault = true;
            this.labelQuickSearchHotkey2.OverrideCustomColorWithDefault = true;
            this.labelQuickSearchHotkey2.Size = new System.Drawing.Size(20, 14);
            this.labelQuickSearchHotkey2.TabIndex = 20;
            this.labelQuickSearchHotkey2.Text = "F5";
            //
            // panelQuickSearchHeader
            //
            this.panelQuickSearchHeader.BackColor = System.Drawing.Color.White;
            this.panelQuickSearchHeader.Controls.Add(this.lbQuickSearchHeaderText);
            this.panelQuickSearchHeader.Controls.Add(this.bevelLine1);
            this.panelQuickSearchHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQuickSearchHeader.Location = new System.Drawing.Point(0, -5);
            this.panelQuickSearchHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelQuickSearchHeader.Name = "panelQuickSearchHeader";
            this.panelQuickSearchHeader.OverrideCustomColorWithDefault = true;
            this.panelQuickSearchHeader.Size = new System.Drawing.Size(161, 25);
            this.panelQuickSearchHeader.TabIndex = 5;
            //
            // lbQuickSearchHeaderText
            //
            this.lbQuickSearchHeaderText.AutoSize = true;
            this.lbQuickSearchHeaderText.BackColor = System.Drawing.Color.White;
            this.lbQuickSearchHeaderText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbQuickSearchHeaderText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbQuickSearchHeaderText.ForeColor = System.Drawing.Color.Black;
            this.lbQuickSearchHeaderText.Location = new System.Drawing.Point(4, -1);
            this.lbQuickSearchHeaderText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbQuickSearchHeaderText.Name = "lbQuickSearchHeaderText";
            this.lbQuickSearchHeaderText.OverrideCustomBackColorWithDefault = true;
            this.lbQuickSearchHeaderText.OverrideCustomColorWithDefault = true;
            this.lbQuickSearchHeaderText.Size = new System.Drawing.Size(97, 17);
            this.lbQuickSearchHeaderText.TabIndex = 22;
            this.lbQuickSearchHeaderText.Text = "Quick Search";
            //
            // bevelLine1
            //
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(5, 18);
            this.bevelLine1.Margin = new System.Windows.Forms.Padding(4);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(109, 2);
            this.bevelLine1.TabIndex = 5;
            this.bevelLine1.TabStop = false;
            //
            // label3
            //
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(3, 23);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.OverrideCustomBackColorWithDefault = true;
            this.label3.OverrideCustomColorWithDefault = true;
            this.label3.Size = new System.Drawing.Size(167, 134);
            this.label3.TabIndex = 4;
            //
            // groupPanelUserControl2
            //
            this.groupPanelUserControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanelUserControl2.ContentColor = System.Drawing.Color.White;
            this.groupPanelUserControl2.Controls.Add(this.panelInnerTreeControl2);
            this.groupPanelUserControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelUserControl2.HeaderBackgroundColor = System.Drawing.Color.Empty;
            this.groupPanelUserControl2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelUserControl2.HeaderText = "User Control 2";
            this.groupPanelUserControl2.Location = new System.Drawing.Point(9, 95);
            this.groupPanelUserControl2.Margin = new System.Windows.Forms.Padding(4);
            this.groupPanelUserControl2.Name = "groupPanelUserControl2";
            this.groupPanelUserControl2.Size = new System.Drawing.Size(172, 101);
            this.groupPanelUserControl2.TabIndex = 1;
            //
            // panelInnerTreeControl2
            //
            this.panelInnerTreeControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInnerTreeControl2.BackColor = System.Drawing.Color.LightGray;
            this.panelInnerTreeControl2.Location = new System.Drawing.Point(3, 23);
            this.panelInnerTreeControl2.Margin = new System.Windows.Forms.Padding(4);
            this.panelInnerTreeControl2.Name = "panelInnerTreeControl2";
            this.panelInnerTreeControl2.Size = new System.Drawing.Size(167, 75);
            this.panelInnerTreeControl2.TabIndex = 0;
            //
            // groupPanelUserControl
            //
            this.groupPanelUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanelUserControl.Controls.Add(this.panelInnerTreeControl);
            this.groupPanelUserControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelUserControl.HeaderBackgroundColor = System.Drawing.Color.Empty;
            this.groupPanelUserControl.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelUserControl.HeaderText = "User Control";
            this.groupPanelUserControl.Location = new System.Drawing.Point(9, 4);
            this.groupPanelUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.groupPanelUserControl.Name = "groupPanelUserControl";
            this.groupPanelUserControl.Padding = new System.Windows.Forms.Padding(4, 27, 4, 4);
            this.groupPanelUserControl.Size = new System.Drawing.Size(172, 84);
            this.groupPanelUserControl.TabIndex = 0;
            //
            // panelInnerTreeControl
            //
            this.panelInnerTreeControl.AutoSize = true;
            this.panelInnerTreeControl.BackColor = System.Drawing.Color.LightGray;
            this.panelInnerTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInnerTreeControl.Location = new System.Drawing.Point(4, 27);
            this.panelInnerTreeControl.Margin = new System.Windows.Forms.Padding(4);
            this.panelInnerTreeControl.Name = "panelInnerTreeControl";
            this.panelInnerTreeControl.Size = new System.Drawing.Size(164, 53);
            this.panelInnerTreeControl.TabIndex = 0;
            //
            // navigationPaneLogo1
            //
            this.navigationPaneLogo1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigationPaneLogo1.Location = new System.Drawing.Point(0, 257);
            this.navigationPaneLogo1.Margin = new System.Windows.Forms.Padding(4);
            this.navigationPaneLogo1.Name = "navigationPaneLogo1";
            this.navigationPaneLogo1.Size = new System.Drawing.Size(191, 78);
            this.navigationPaneLogo1.TabIndex = 0;
            this.navigationPaneLogo1.TabStop = false;
            //
            // panelMainForm
            //
            this.panelMainForm.AutoScroll = true;
            this.panelMainForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelMainForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainForm.Location = new System.Drawing.Point(0, 0);
            this.panelMainForm.Margin = new System.Windows.Forms.Padding(4);
            this.panelMainForm.Name = "panelMainForm";
            this.panelMainForm.Size = new System.Drawing.Size(670, 512);
            this.panelMainForm.TabIndex = 32;
            this.panelMainForm.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMainForm_Paint);
            //
            // mainMenu
            //
            this.mainMenu.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.navigationToolStripMenuItem,
            this.recordsToolStripMenuItem,
            this.tasksToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.utilitiesToolStripMenuItem,
            this.bralanorApplicationsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.fullScreenToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.mainMenu.Size = new System.Drawing.Size(872, 25);
            this.mainMenu.TabIndex = 30;
            this.mainMenu.Text = "menuStrip1";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advancedToolStripMenuItem,
            this.toolStripSeparator2,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.separatorToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(38, 21);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpened += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpened);
            //
            // advancedToolStripMenuItem
            //
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchCurrentApplicationDatabaseToolStripMenuItem,
            this.tsiNewDatabase,
            this.tsiDeleteDatabase,
            this.toolStripSeparator7,
            this.tsiBackupDatabase,
            this.tsiRestoreDatabase,
            this.tsiCopyDatabase,
            this.toolStripSeparator10,
            this.advancedToolStripMenuItem1});
            this.advancedToolStripMenuItem.Image = global::LanbeLia.Resource.database_16x16;
            this.advancedToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.advancedToolStripMenuItem.Text = "&Database";
            //
            // switchCurrentApplicationDatabaseToolStripMenuItem
            //
            this.switchCurrentApplicationDatabaseToolStripMenuItem.Name = "switchCurrentApplicationDatabaseToolStripMenuItem";
            this.switchCurrentApplicationDatabaseToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.switchCurrentApplicationDatabaseToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
            this.switchCurrentApplicationDatabaseToolStripMenuItem.Text = "&Active Database...";
            this.switchCurrentApplicationDatabaseToolStripMenuItem.Click += new System.EventHandler(this.tsiSelectDatabase_Click);
            //
            // tsiNewDatabase
            //
            this.tsiNewDatabase.Name = "tsiNewDatabase";
            this.tsiNewDatabase.Size = new System.Drawing.Size(235, 22);
            this.tsiNewDatabase.Text = "&New Database...";
            this.tsiNewDatabase.Click += new System.EventHandler(this.tsiNewDatabase_Click);
            //
            // tsiDeleteDatabase
            //
            this.tsiDeleteDatabase.Name = "tsiDeleteDatabase";
            this.tsiDeleteDatabase.Size = new System.Drawing.Size(235, 22);
            this.tsiDeleteDatabase.Text = "&Delete Database...";
            this.tsiDeleteDatabase.Click += new System.EventHandler(this.tsiDeleteDatabase_Click);
            //
            // toolStripSeparator7
            //
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(232, 6);
            //
            // tsiBackupDatabase
            //
            this.tsiBackupDatabase.Name = "tsiBackupDatabase";
            this.tsiBackupDatabase.Size = new System.Drawing.Size(235, 22);
            this.tsiBackupDatabase.Text = "&Backup Database...";
            this.tsiBackupDatabase.Click += new System.EventHandler(this.tsiBackupDatabase_Click);
            //
            // tsiRestoreDatabase
            //
            this.tsiRestoreDatabase.Name = "tsiRestoreDatabase";
            this.tsiRestoreDatabase.Size = new System.Drawing.Size(235, 22);
            this.tsiRestoreDatabase.Text = "&Restore Database...";
            this.tsiRestoreDatabase.Click += new System.EventHandler(this.tsiRestoreDatabase_Click);
            //
            // tsiCopyDatabase
            //
            this.tsiCopyDatabase.Name = "tsiCopyDatabase";
            this.tsiCopyDatabase.Size = new System.Drawing.Size(235, 22);
            this.tsiCopyDatabase.Text = "C&opy Database...";
            this.tsiCopyDatabase.Click += new System.EventHandler(this.tsiCopyDatabase_Click);
            //
            // toolStripSeparator10
            //
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(232, 6);
            //
            // advancedToolStripMenuItem1
            //
            this.advancedToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiBackupAdminDatabase,
            this.tsiRestoreAdminDatabase,
            this.databaseBackupFileInformationToolStripMenuItem,
            this.tsiNewBanksDatabase,
            this.backupWithoutBankToolStripMenuItem1,
            this.backupToBlankToolStripMenuItem1,
            this.backupToBlankBankToolStripMenuItem1,
            this.backupToDemoBankToolStripMenuItem1,
            this.createDefaultXMLFile,
            this.rebuildDatabaseIndexesToolStripMenuItem,
            this.downloadExamplesDatabaseToolStripMenuItem});
            this.advancedToolStripMenuItem1.Name = "advancedToolStripMenuItem1";
            this.advancedToolStripMenuItem1.Size = new System.Drawing.Size(235, 22);
            this.advancedToolStripMenuItem1.Text = "Ad&vanced";
            //
            // tsiBackupAdminDatabase
            //
            this.tsiBackupAdminDatabase.Name = "tsiBackupAdminDatabase";
            this.tsiBackupAdminDatabase.Size = new System.Drawing.Size(336, 22);
            this.tsiBackupAdminDatabase.Text = "&Backup Admin Database...";
            this.tsiBackupAdminDatabase.Click += new System.EventHandler(this.tsiBackupAdminDatabase_Click);
            //
            // tsiRestoreAdminDatabase
            //
            this.tsiRestoreAdminDatabase.Name = "tsiRestoreAdminDatabase";
            this.tsiRestoreAdminDatabase.Size = new System.Drawing.Size(336, 22);
            this.tsiRestoreAdminDatabase.Text = "&Restore Admin Database...";
            this.tsiRestoreAdminDatabase.Click += new System.EventHandler(this.tsiRestoreAdminDatabase_Click);
            //
            // databaseBackupFileInformationToolStripMenuItem
            //
            this.databaseBackupFileInformationToolStripMenuItem.Name = "databaseBackupFileInformationToolStripMenuItem";
            this.databaseBackupFileInformationToolStripMenuItem.Size = new System.Drawing.Size(336, 22);
            this.databaseBackupFileInformationToolStripMenuItem.Text = "Database Backup File &Information...";
            this.databaseBackupFileInformationToolStripMenuItem.Click += new System.EventHandler(this.databaseBackupFileInformationToolStripMenuItem_Click);
            //
            // tsiNewBanksDatabase
            //
            this.tsiNewBanksDatabase.Name = "tsiNewBanksDatabase";
            this.tsiNewBanksDatabase.Size = new System.Drawing.Size(336, 22);
            this.tsiNewBanksDatabase.Text = "New Banks Database...";
            this.tsiNewBanksDatabase.Click += new System.EventHandler(this.tsiNewBanksDatabase_Click);
            //
            // backupWithoutBankToolStripMenuItem1
            //
            this.backupWithoutBankToolStripMenuItem1.Name = "backupWithoutBankToolStripMenuItem1";
            this.backupWithoutBankToolStripMenuItem1.Size = new System.Drawing.Size(336, 22);
            this.backupWithoutBankToolStripMenuItem1.Text = "Backup To Initial App DemoDB";
            this.backupWithoutBankToolStripMenuItem1.Click += new System.EventHandler(this.backupWithoutBankToolStripMenuItem1_Click);
            //
            // backupToBlankToolStripMenuItem1
            //
            this.backupToBlankToolStripMenuItem1.Name = "backupToBlankToolStripMenuItem1";
            this.backupToBlankToolStripMenuItem1.Size = new System.Drawing.Size(336, 22);
            this.backupToBlankToolStripMenuItem1.Text = "Backup to Blank";
            this.backupToBlankToolStripMenuItem1.Click += new System.EventHandler(this.backupToBlankToolStripMenuItem_Click);
            //
            // backupToBlankBankToolStripMenuItem1
            //
            this.backupToBlankBankToolStripMenuItem1.Name = "backupToBlankBankToolStripMenuItem1";
            this.backupToBlankBankToolStripMenuItem1.Size = new System.Drawing.Size(336, 22);
            this.backupToBlankBankToolStripMenuItem1.Text = "Backup to Bank to BlankBank.zip";
            this.backupToBlankBankToolStripMenuItem1.Click += new System.EventHandler(this.backupToBlankBankToolStripMenuItem_Click);
            //
            // backupToDemoBankToolStripMenuItem1
            //
            this.backupToDemoBankToolStripMenuItem1.Name = "backupToDemoBankToolStripMenuItem1";
            this.backupToDemoBankToolStripMenuItem1.Size = new System.Drawing.Size(336, 22);
            this.backupToDemoBankToolStripMenuItem1.Text = "Backup To Initial App Demo Bank DB";
            this.backupToDemoBankToolStripMenuItem1.Click += new System.EventHandler(this.backupToDemoBankToolStripMenuItem_Click);
            //
            // createDefaultXMLFile
            //
            this.createDefaultXMLFile.Name = "createDefaultXMLFile";
            this.createDefaultXMLFile.Size = new System.Drawing.Size(336, 22);
            this.createDefaultXMLFile.Text = "Create Default Program Settings &XML File...";
            this.createDefaultXMLFile.Click += new System.EventHandler(this.createDefaultXMLFile_Click);
            //
            // rebuildDatabaseIndexesToolStripMenuItem
            //
            this.rebuildDatabaseIndexesToolStripMenuItem.Name = "rebuildDatabaseIndexesToolStripMenuItem";
            this.rebuildDatabaseIndexesToolStripMenuItem.Size = new System.Drawing.Size(336, 22);
            this.rebuildDatabaseIndexesToolStripMenuItem.Text = "Rebuild Database Indexes...";
            this.rebuildDatabaseIndexesToolStripMenuItem.Click += new System.EventHandler(this.rebuildDatabaseIndexesToolStripMenuItem_Click);
            //
            // downloadExamplesDatabaseToolStripMenuItem
            //
            this.downloadExamplesDatabaseToolStripMenuItem.Name = "downloadExamplesDatabaseToolStripMenuItem";
            this.downloadExamplesDatabaseToolStripMenuItem.Size = new System.Drawing.Size(336, 22);
            this.downloadExamplesDatabaseToolStripMenuItem.Text = "Download Examples Database...";
            this.downloadExamplesDatabaseToolStripMenuItem.Click += new System.EventHandler(this.downloadExamplesDatabaseToolStripMenuItem_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(200, 6);
            //
            // importToolStripMenuItem
            //
            this.importToolStripMenuItem.Image = global::LanbeLia.Resource.importdata_16x16;
            this.importToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.importToolStripMenuItem.Text = "&Import";
            //
            // exportToolStripMenuItem
            //
            this.exportToolStripMenuItem.Image = global::LanbeLia.Resource.exportdata_16x16;
            this.exportToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.exportToolStripMenuItem.Text = "&Export";
            //
            // separatorToolStripMenuItem
            //
            this.separatorToolStripMenuItem.Name = "separatorToolStripMenuItem";
            this.separatorToolStripMenuItem.Size = new System.Drawing.Size(200, 6);
            //
            // logoutToolStripMenuItem
            //
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.L)));
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.logoutToolStripMenuItem.Text = "&Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            //
            // viewToolStripMenuItem
            //
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(47, 21);
            this.viewToolStripMenuItem.Text = "Vie&w";
            //
            // navigationToolStripMenuItem
            //
            this.navigationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quickSearchToolStripMenuItem,
            this.toolStripSeparator1});
            this.navigationToolStripMenuItem.Name = "navigationToolStripMenuItem";
            this.navigationToolStripMenuItem.Size = new System.Drawing.Size(84, 21);
            this.navigationToolStripMenuItem.Text = "&Navigation";
            //
            // quickSearchToolStripMenuItem
            //
            this.quickSearchToolStripMenuItem.Name = "quickSearchToolStripMenuItem";
            this.quickSearchToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.quickSearchToolStripMenuItem.Text = "QuickSearch";
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            //
            // recordsToolStripMenuItem
            //
            this.recordsToolStripMenuItem.Name = "recordsToolStripMenuItem";
            this.recordsToolStripMenuItem.Size = new System.Drawing.Size(87, 21);
            this.recordsToolStripMenuItem.Text = "&Data Entry";
            //
            // tasksToolStripMenuItem
            //
            this.tasksToolStripMenuItem.Name = "tasksToolStripMenuItem";
            this.tasksToolStripMenuItem.Size = new System.Drawing.Size(54, 21);
            this.tasksToolStripMenuItem.Text = "Tas&ks";
            //
            // reportsToolStripMenuItem
            //
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.reportsToolStripMenuItem.Text = "&Reports";
            //
            // utilitiesToolStripMenuItem
            //
            this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
            this.utilitiesToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.utilitiesToolStripMenuItem.Text = "&Utilities";
            //
            // bralanorApplicationsToolStripMenuItem
            //
            this.bralanorApplicationsToolStripMenuItem.Name = "bralanorApplicationsToolStripMenuItem";
            this.bralanorApplicationsToolStripMenuItem.Size = new System.Drawing.Size(128, 24);
            this.bralanorApplicationsToolStripMenuItem.Text = "&BRADETEC Applications";
            this.bralanorApplicationsToolStripMenuItem.Visible = false;
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.technicalSupportToolStripMenuItem,
            this.toolStripSeparator6,
            this.requestHelpToolStripMenuItem,
            this.tsbOnlineCommunity,
            this.toolStripSeparator4,
            this.fAQToolStripMenuItem,
            this.coursewareVideosToolStripMenuItem,
            this.viewDocumentationToolStripMenuItem,
            this.downloadLatestVersionToolStripMenuItem,
            this.remoteAssistanceToolStripMenuItem,
            this.fTPToolStripMenuItem,
            this.otherBRALANORProgramsToolStripMenuItem,
            this.databaseSettingsSummaryToolStripMenuItem,
            this.hardwareTestToolStripMenuItem,
            this.VerifyLicenseFIleToolStripMenuItem,
            this.advancedToolStripMenuItem2,
            this.toolStripSeparator3,
            this.otherToolStripMenuItem,
            this.toolStripSeparator5,
            this.tsbTipOfTheDay,
            this.toolStripSeparator8,
            this.financialManagementWebsiteToolStripMenuItem,
            this.toolStripSeparator11,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(46, 21);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.DropDownOpened += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpened);
            //
            // technicalSupportToolStripMenuItem
            //
            this.technicalSupportToolStripMenuItem.Image = global::LanbeLia.Resource.techSupport;
            this.technicalSupportToolStripMenuItem.Name = "technicalSupportToolStripMenuItem";
            this.technicalSupportToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.technicalSupportToolStripMenuItem.Text = "Technical Support Utilities...";
            this.technicalSupportToolStripMenuItem.Click += new System.EventHandler(this.technicalSupportToolStripMenuItem_Click);
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(290, 6);
            //
            // requestHelpToolStripMenuItem
            //
            this.requestHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.requestPhoneSupportToolStripMenuItem,
            this.searchProgramManualToolStripMenuItem,
            this.customerSurveyToolStripMenuItem,
            this.requestEmailSupporToolStripMenuItem});
            this.requestHelpToolStripMenuItem.Image = LanbeLia.ToolBarImages.help_16x16;
            this.requestHelpToolStripMenuItem.Name = "requestHelpToolStripMenuItem";
            this.requestHelpToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.requestHelpToolStripMenuItem.Text = "Contact Technical Support";
            //
            // requestPhoneSupportToolStripMenuItem
            //
            this.requestPhoneSupportToolStripMenuItem.Image = global::LanbeLia.Resource.ref_16x16;
            this.requestPhoneSupportToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.requestPhoneSupportToolStripMenuItem.Name = "requestPhoneSupportToolStripMenuItem";
            this.requestPhoneSupportToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.requestPhoneSupportToolStripMenuItem.Text = "Request Support Help...";
            this.requestPhoneSupportToolStripMenuItem.Click += new System.EventHandler(this.requestPhoneSupportToolStripMenuItem_Click);
            //
            // customerSurveyToolStripMenuItem
            //
            this.customerSurveyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.customerSurveyToolStripMenuItem.Name = "customerSurveyToolStripMenuItem";
            this.customerSurveyToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.customerSurveyToolStripMenuItem.Text = "Customer Survey";
            this.customerSurveyToolStripMenuItem.Click += new System.EventHandler(this.customerSurveyToolStripMenuItem_Click);
            //
            // searchProgramManualToolStripMenuItem
            //
            this.searchProgramManualToolStripMenuItem.Name = "searchProgramManualToolStripMenuItem";
            this.searchProgramManualToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.searchProgramManualToolStripMenuItem.Text = "Search Program Manual";
            this.searchProgramManualToolStripMenuItem.Click += new System.EventHandler(this.searchProgramManualToolStripMenuItem_Click);
            //
            // requestEmailSupporToolStripMenuItem
            //
            this.requestEmailSupporToolStripMenuItem.Image = global::LanbeLia.Resource.Email;
            this.requestEmailSupporToolStripMenuItem.Name = "requestEmailSupporToolStripMenuItem";
            this.requestEmailSupporToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.requestEmailSupporToolStripMenuItem.Text = "Email Support...";
            this.requestEmailSupporToolStripMenuItem.Click += new System.EventHandler(this.requestEmailSupporToolStripMenuItem_Click);
            //
            // tsbOnlineCommunity
            //
            this.tsbOnlineCommunity.Image = global::LanbeLia.Resource.UserForum;
            this.tsbOnlineCommunity.Name = "tsbOnlineCommunity";
            this.tsbOnlineCommunity.Size = new System.Drawing.Size(293, 22);
            this.tsbOnlineCommunity.Text = "BRADETEC Online Community...";
            this.tsbOnlineCommunity.Visible = false;
            this.tsbOnlineCommunity.Click += new System.EventHandler(this.tsbOnlineCommunity_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(290, 6);
            //
            // coursewareVideosToolStripMenuItem
            //
            this.coursewareVideosToolStripMenuItem.Image = global::LanbeLia.Resource.cam_64x64;
            this.coursewareVideosToolStripMenuItem.Name = "coursewareVideosToolStripMenuItem";
            this.coursewareVideosToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.coursewareVideosToolStripMenuItem.Text = "Courseware Videos";
            this.coursewareVideosToolStripMenuItem.Click += new System.EventHandler(this.tsbCoursewareVideosClick);
            //
            // fAQToolStripMenuItem
            //
            this.fAQToolStripMenuItem.Name = "fAQToolStripMenuItem";
            this.fAQToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.fAQToolStripMenuItem.Text = "FAQ";
            this.fAQToolStripMenuItem.Click += new System.EventHandler(this.fAQToolStripMenuItem_Click);
            //
            // viewDocumentationToolStripMenuItem
            //
            this.viewDocumentationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.tutorialToolStripMenuItem,
            this.userSecuritySettingsToolStripMenuItem,
            this.keyboardShortcutsToolStripMenuItem,
            this.toolStripSeparator9,
            this.tspDownloadManual,
            this.tspDownloadUserSecuritySettings});
            this.viewDocumentationToolStripMenuItem.Image = global::LanbeLia.Resource.helpDocumentation;
            this.viewDocumentationToolStripMenuItem.Name = "viewDocumentationToolStripMenuItem";
            this.viewDocumentationToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.viewDocumentationToolStripMenuItem.Text = "View Documentation";
            //
            // manualToolStripMenuItem
            //
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            //
            // tutorialToolStripMenuItem
            //
            this.tutorialToolStripMenuItem.Name = "tutorialToolStripMenuItem";
            this.tutorialToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.tutorialToolStripMenuItem.Text = "Tutorial";
            this.tutorialToolStripMenuItem.Click += new System.EventHandler(this.tutorialToolStripMenuItem_Click);
            //
            // userSecuritySettingsToolStripMenuItem
            //
            this.userSecuritySettingsToolStripMenuItem.Name = "userSecuritySettingsToolStripMenuItem";
            this.userSecuritySettingsToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.userSecuritySettingsToolStripMenuItem.Text = "User Security Settings";
            this.userSecuritySettingsToolStripMenuItem.Click += new System.EventHandler(this.userSecuritySettingsToolStripMenuItem_Click);
            //
            // keyboardShortcutsToolStripMenuItem
            //
            this.keyboardShortcutsToolStripMenuItem.Name = "keyboardShortcutsToolStripMenuItem";
            this.keyboardShortcutsToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.keyboardShortcutsToolStripMenuItem.Text = "Keyboard Shortcuts";
            this.keyboardShortcutsToolStripMenuItem.Click += new System.EventHandler(this.keyboardShortcutsToolStripMenuItem_Click);
            //
            // toolStripSeparator9
            //
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(221, 6);
            //
            // tspDownloadManual
            //
            this.tspDownloadManual.Image = global::LanbeLia.Resource.DoubleRightArrow;
            this.tspDownloadManual.Name = "tspDownloadManual";
            this.tspDownloadManual.Size = new System.Drawing.Size(224, 22);
            this.tspDownloadManual.Text = "Download Latest Manual";
            this.tspDownloadManual.Click += new System.EventHandler(this.tspDownloadManual_Click);
            //
            // tspDownloadUserSecuritySettings
            //
            this.tspDownloadUserSecuritySettings.Image = global::LanbeLia.Resource.DoubleRightArrow;
            this.tspDownloadUserSecuritySettings.Name = "tspDownloadUserSecuritySettings";
            this.tspDownloadUserSecuritySettings.Size = new System.Drawing.Size(263, 22);
            this.tspDownloadUserSecuritySettings.Text = "Download Latest User Security Settings";
            this.tspDownloadUserSecuritySettings.Click += new System.EventHandler(this.tspDownloadUserSecuritySettings_Click);
            //
            // downloadLatestVersionToolStripMenuItem
            //
            this.downloadLatestVersionToolStripMenuItem.Image = global::LanbeLia.Resource.DoubleRightArrow;
            this.downloadLatestVersionToolStripMenuItem.Name = "downloadLatestVersionToolStripMenuItem";
            this.downloadLatestVersionToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.downloadLatestVersionToolStripMenuItem.Text = "Download Latest Version";
            this.downloadLatestVersionToolStripMenuItem.Click += new System.EventHandler(this.downloadLatestVersionToolStripMenuItem_Click);
            //
            // remoteAssistanceToolStripMenuItem
            //
            this.remoteAssistanceToolStripMenuItem.Name = "remoteAssistanceToolStripMenuItem";
            this.remoteAssistanceToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.remoteAssistanceToolStripMenuItem.Text = "Remote Assistance";
            this.remoteAssistanceToolStripMenuItem.Click += new System.EventHandler(this.remoteAssistanceToolStripMenuItem_Click);
            //
            // fTPToolStripMenuItem
            //
            this.fTPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fTPFiletoCalleDorToolStripMenuItem,
            this.fTPFileToStateToolStripMenuItem});
            this.fTPToolStripMenuItem.Name = "fTPToolStripMenuItem";
            this.fTPToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.fTPToolStripMenuItem.Text = "FTP";
            //
            // fTPFiletoCalleDorToolStripMenuItem
            //
            this.fTPFiletoCalleDorToolStripMenuItem.Name = "fTPFiletoCalleDorToolStripMenuItem";
            this.fTPFiletoCalleDorToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.fTPFiletoCalleDorToolStripMenuItem.Text = "FTP File to BRADETEC Software";
            this.fTPFiletoCalleDorToolStripMenuItem.Click += new System.EventHandler(this.fTPFiletoCalleDorToolStripMenuItem_Click);
            //
            // fTPFileToStateToolStripMenuItem
            //
            this.fTPFileToStateToolStripMenuItem.Name = "fTPFileToStateToolStripMenuItem";
            this.fTPFileToStateToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.fTPFileToStateToolStripMenuItem.Text = "FTP File To State";
            this.fTPFileToStateToolStripMenuItem.Click += new System.EventHandler(this.fTPFileToStateToolStripMenuItem_Click);
            //
            // otherBRALANORProgramsToolStripMenuItem
            //
            this.otherBRALANORProgramsToolStripMenuItem.Name = "otherBRALANORProgramsToolStripMenuItem";
            this.otherBRALANORProgramsToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.otherBRALANORProgramsToolStripMenuItem.Text = "Other BRADETEC Programs";
            this.otherBRALANORProgramsToolStripMenuItem.Click += new System.EventHandler(this.otherBRALANORProgramsToolStripMenuItem_Click);
            this.otherBRALANORProgramsToolStripMenuItem.Visible = false;
            //
            // databaseSettingsSummaryToolStripMenuItem
            //
            this.databaseSettingsSummaryToolStripMenuItem.Name = "databaseSettingsSummaryToolStripMenuItem";
            this.databaseSettingsSummaryToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.databaseSettingsSummaryToolStripMenuItem.Text = "Database Settings Summary...";
            this.databaseSettingsSummaryToolStripMenuItem.Click += new System.EventHandler(this.databaseSettingsSummaryToolStripMenuItem_Click);
            //
            // hardwareTestToolStripMenuItem
            //
            this.hardwareTestToolStripMenuItem.Name = "hardwareTestToolStripMenuItem";
            this.hardwareTestToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.hardwareTestToolStripMenuItem.Text = "Hardware Compatibility...";
            this.hardwareTestToolStripMenuItem.Click += new System.EventHandler(this.hardwareTestToolStripMenuItem_Click);
            //
            // VerifyLicenseFIleToolStripMenuItem
            //
            this.VerifyLicenseFIleToolStripMenuItem.Name = "VerifyLicenseFIleToolStripMenuItem";
            this.VerifyLicenseFIleToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.VerifyLicenseFIleToolStripMenuItem.Text = "Verify License File...";
            this.VerifyLicenseFIleToolStripMenuItem.Click += new System.EventHandler(this.VerifyLicenseFIleToolStripMenuItem_Click);
            //
            // advancedToolStripMenuItem2
            //
            this.advancedToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workstationSettingsToolStripMenuItem,
            this.msdtcToolStripMenuItem});
            this.advancedToolStripMenuItem2.Name = "advancedToolStripMenuItem2";
            this.advancedToolStripMenuItem2.Size = new System.Drawing.Size(293, 22);
            this.advancedToolStripMenuItem2.Text = "Advanced";
            //
            // workstationSettingsToolStripMenuItem
            //
            this.workstationSettingsToolStripMenuItem.Name = "workstationSettingsToolStripMenuItem";
            this.workstationSettingsToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.workstationSettingsToolStripMenuItem.Text = "Workstation Settings...";
            this.workstationSettingsToolStripMenuItem.Click += new System.EventHandler(this.workstationSettingsToolStripMenuItem_Click);
            //
            // msdtcToolStripMenuItem
            //
            this.msdtcToolStripMenuItem.Name = "msdtcToolStripMenuItem";
            this.msdtcToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.msdtcToolStripMenuItem.Text = "MSDTC Settings...";
            this.msdtcToolStripMenuItem.Click += new System.EventHandler(this.msdtcToolStripMenuItem_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(290, 6);
            //
            // otherToolStripMenuItem
            //
            this.otherToolStripMenuItem.Name = "otherToolStripMenuItem";
            this.otherToolStripMenuItem.ShowShortcutKeys = false;
            this.otherToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.otherToolStripMenuItem.Text = "Other";
            this.otherToolStripMenuItem.Visible = false;
            this.otherToolStripMenuItem.Click += new System.EventHandler(this.otherBRALANORProgramsToolStripMenuItem_Click);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(290, 6);
            //
            // tsbTipOfTheDay
            //
            this.tsbTipOfTheDay.Name = "tsbTipOfTheDay";
            this.tsbTipOfTheDay.ShowShortcutKeys = false;
            this.tsbTipOfTheDay.Size = new System.Drawing.Size(293, 22);
            this.tsbTipOfTheDay.Text = "BRADETEC Message Center...";
            this.tsbTipOfTheDay.Click += new System.EventHandler(this.tsbTipOfTheDay_Click);
            //
            // toolStripSeparator8
            //
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(290, 6);
            //
            // financialManagementWebsiteToolStripMenuItem
            //
            this.financialManagementWebsiteToolStripMenuItem.Name = "financialManagementWebsiteToolStripMenuItem";
            this.financialManagementWebsiteToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.financialManagementWebsiteToolStripMenuItem.Text = "View Financial Management Website";
            this.financialManagementWebsiteToolStripMenuItem.Click += new System.EventHandler(this.financialManagementWebsiteToolStripMenuItem_Click);
            //
            // toolStripSeparator11
            //
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(290, 6);
            //
            // aboutToolStripMenuItem
            //
            this.aboutToolStripMenuItem.Image = LanbeLia.ToolBarImages.about_16x16;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            //
            // fullScreenToolStripMenuItem
            //
            this.fullScreenToolStripMenuItem.CheckOnClick = true;
            this.fullScreenToolStripMenuItem.Image = global::LanbeLia.Resource.FullScreen;
            this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            this.fullScreenToolStripMenuItem.Size = new System.Drawing.Size(93, 21);
            this.fullScreenToolStripMenuItem.Text = "Full Screen";
            this.fullScreenToolStripMenuItem.Visible = false;
            this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);
            //
            // toolStripStatusBar
            //
            this.toolStripStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripStatusBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslSortIndexLabel,
            this.tsbSortIndex,
            this.tslSortValueLabel,
            this.tslSortValue,
            this.tsbUpdateManager,
            this.tsbSupportCommunity,
            this.tsbEmailSeparator,
            this.tspEmailQueueManager,
            this.tsbEmailSeparator1,
            this.tspJournalEntryManager,
            this.tsbMessages,
            this.tsbMessageSeparator,
            this.interestDateToolStripButton,
            this.tsbInterestSeparator,
            this.systemDateToolStripButton,
            this.lbInternalNotification});
            this.toolStripStatusBar.Location = new System.Drawing.Point(0, 572);
            this.toolStripStatusBar.Name = "toolStripStatusBar";
            this.toolStripStatusBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStripStatusBar.ShowItemToolTips = false;
            this.toolStripStatusBar.Size = new System.Drawing.Size(872, 27);
            this.toolStripStatusBar.Stretch = true;
            this.toolStripStatusBar.TabIndex = 32;
            this.toolStripStatusBar.Text = "toolStrip1";
            //
            // tslSortIndexLabel
            //
            this.tslSortIndexLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslSortIndexLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tslSortIndexLabel.Name = "tslSortIndexLabel";
            this.tslSortIndexLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tslSortIndexLabel.Size = new System.Drawing.Size(88, 24);
            this.tslSortIndexLabel.Text = "Sort Index:";
            this.tslSortIndexLabel.Visible = false;
            //
            // tsbSortIndex
            //
            this.tsbSortIndex.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSortIndex.Name = "tsbSortIndex";
            this.tsbSortIndex.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsbSortIndex.Size = new System.Drawing.Size(23, 24);
            this.tsbSortIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbSortIndex.Visible = false;
            //
            // tslSortValueLabel
            //
            this.tslSortValueLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslSortValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tslSortValueLabel.Name = "tslSortValueLabel";
            this.tslSortValueLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tslSortValueLabel.Size = new System.Drawing.Size(51, 24);
            this.tslSortValueLabel.Text = "Value:";
            this.tslSortValueLabel.Visible = false;
            //
            // tslSortValue
            //
            this.tslSortValue.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslSortValue.Name = "tslSortValue";
            this.tslSortValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tslSortValue.Size = new System.Drawing.Size(0, 24);
            this.tslSortValue.Visible = false;
            //
            // tsbUpdateManager
            //
            this.tsbUpdateManager.AutoToolTip = false;
            this.tsbUpdateManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUpdateManager.Image = global::LanbeLia.Resource.web_16x16;
            this.tsbUpdateManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpdateManager.Name = "tsbUpdateManager";
            this.tsbUpdateManager.Size = new System.Drawing.Size(23, 24);
            this.tsbUpdateManager.Text = "Updates";
            this.tsbUpdateManager.ToolTipText = "Updates";
            this.tsbUpdateManager.Visible = false;
            this.tsbUpdateManager.Click += new System.EventHandler(this.tsbUpdateManager_Click);
            //
            // tsbSupportCommunity
            //
            this.tsbSupportCommunity.AutoToolTip = false;
            this.tsbSupportCommunity.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSupportCommunity.Image = global::LanbeLia.Resource.UserForum;
            this.tsbSupportCommunity.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSupportCommunity.Name = "tsbSupportCommunity";
            this.tsbSupportCommunity.Size = new System.Drawing.Size(23, 24);
            this.tsbSupportCommunity.Text = "Support Community";
            this.tsbSupportCommunity.ToolTipText = "Support Community";
            this.tsbSupportCommunity.Visible = false;
            this.tsbSupportCommunity.Click += new System.EventHandler(this.tsbSupportCommunity_Click);
            //
            // tspJournalEntryManager
            //
            this.tspJournalEntryManager.AutoToolTip = false;
            this.tspJournalEntryManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspJournalEntryManager.Image = ((System.Drawing.Image)(resources.GetObject("tspJournalEntryManager.Image")));
            this.tspJournalEntryManager.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tspJournalEntryManager.Name = "tspJournalEntryManager";
            this.tspJournalEntryManager.Size = new System.Drawing.Size(23, 24);
            this.tspJournalEntryManager.Text = "Journal Entries";
            this.tspJournalEntryManager.ToolTipText = "Journal Entries";
            this.tspJournalEntryManager.Visible = false;
            //
            // tspEmailQueueManager
            //
            this.tspEmailQueueManager.AutoToolTip = false;
            this.tspEmailQueueManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspEmailQueueManager.Image = global::LanbeLia.Resource.EmailError;
            this.tspEmailQueueManager.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tspEmailQueueManager.Name = "tspEmailQueueManager";
            this.tspEmailQueueManager.Size = new System.Drawing.Size(23, 22);
            this.tspEmailQueueManager.Text = "Email Queue";
            this.tspEmailQueueManager.ToolTipText = "Email Queue";
            this.tspEmailQueueManager.Visible = false;
            //
            // tsbMessages
            //
            this.tsbMessages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMessages.Image = global::LanbeLia.Resource.toastNotifer;
            this.tsbMessages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMessages.Name = "tsbMessages";
            this.tsbMessages.Size = new System.Drawing.Size(23, 24);
            this.tsbMessages.Text = "Messages";
            this.tsbMessages.ToolTipText = "Messages";
            this.tsbMessages.Visible = false;
            this.tsbMessages.Click += new System.EventHandler(this.tsbMessages_Click);
            //
            // tsbMessageSeparator
            //
            this.tsbMessageSeparator.Name = "tsbMessageSeparator";
            this.tsbMessageSeparator.Size = new System.Drawing.Size(6, 27);
            this.tsbMessageSeparator.Visible = false;
            //
            // tsbEmailSeparator
            //
            this.tsbEmailSeparator.Name = "tsbEmailSeparator";
            this.tsbEmailSeparator.Size = new System.Drawing.Size(6, 25);
            this.tsbEmailSeparator.Visible = false;
            //
            // interestDateToolStripButton
            //
            this.interestDateToolStripButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.interestDateToolStripButton.Name = "interestDateToolStripButton";
            this.interestDateToolStripButton.Size = new System.Drawing.Size(172, 24);
            this.interestDateToolStripButton.Text = "Interest Date - 1/2/2005";
            this.interestDateToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.interestDateToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.interestDateToolStripButton.Visible = false;
            this.interestDateToolStripButton.Click += new System.EventHandler(this.interestDateToolStripButton_Click);
            //
            // tsbInterestSeparator
            //
            this.tsbInterestSeparator.Name = "tsbInterestSeparator";
            this.tsbInterestSeparator.Size = new System.Drawing.Size(6, 27);
            this.tsbInterestSeparator.Visible = false;
            //
            // systemDateToolStripButton
            //
            this.systemDateToolStripButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.systemDateToolStripButton.Name = "systemDateToolStripButton";
            this.systemDateToolStripButton.Size = new System.Drawing.Size(172, 24);
            this.systemDateToolStripButton.Text = "Posting Date - 1/2/2005";
            this.systemDateToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.systemDateToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.systemDateToolStripButton.Click += new System.EventHandler(this.systemDateToolStripButton_Click);
            //
            // lbInternalNotification
            //
            this.lbInternalNotification.BackColor = System.Drawing.Color.Lime;
            this.lbInternalNotification.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lbInternalNotification.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInternalNotification.ForeColor = System.Drawing.Color.Red;
            this.lbInternalNotification.Name = "lbInternalNotification";
            this.lbInternalNotification.Size = new System.Drawing.Size(237, 24);
            this.lbInternalNotification.Text = "**** INTERNAL LICENSE ****";
            this.lbInternalNotification.Visible = false;
            //
            // imageListToolbarPng
            //
            this.imageListToolbarPng.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListToolbarPng.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolbarPng.TransparentColor = System.Drawing.Color.Transparent;
            //
            // toolStripMain
            //
            this.toolStripMain.AllowItemReorder = true;
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripMain.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripMain.Size = new System.Drawing.Size(872, 31);
            this.toolStripMain.Stretch = true;
            this.toolStripMain.TabIndex = 37;
            this.toolStripMain.Text = "toolStripMain";
            //
            // panelToolStrip
            //
            this.panelToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelToolStrip.Controls.Add(this.toolStripMain);
            this.panelToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolStrip.Location = new System.Drawing.Point(0, 25);
            this.panelToolStrip.Margin = new System.Windows.Forms.Padding(4);
            this.panelToolStrip.Name = "panelToolStrip";
            this.panelToolStrip.Size = new System.Drawing.Size(872, 31);
            this.panelToolStrip.TabIndex = 38;
            //
            // imageListTreePng
            //
            this.imageListTreePng.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListTreePng.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTreePng.TransparentColor = System.Drawing.Color.Transparent;
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelToolStrip);
            this.Controls.Add(this.toolStripStatusBar);
            this.Controls.Add(this.mainMenu);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.Size = new System.Drawing.Size(872, 599);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupPanelTreeView.ResumeLayout(false);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.tableLayoutQuickSearch.ResumeLayout(false);
            this.tableLayoutQuickSearch.PerformLayout();
            this.panelQuickSearchHeader.ResumeLayout(false);
            this.panelQuickSearchHeader.PerformLayout();
            this.groupPanelUserControl2.ResumeLayout(false);
            this.groupPanelUserControl.ResumeLayout(false);
            this.groupPanelUserControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigationPaneLogo1)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolStripStatusBar.ResumeLayout(false);
            this.toolStripStatusBar.PerformLayout();
            this.panelToolStrip.ResumeLayout(false);
            this.panelToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private LanbeLia.Controls.Common.BPanel panel1;
        private LanbeLia.Controls.Common.NavigationPanel panelLeft;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private GroupPanel groupPanelTreeView;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BTreeView treeViewMain;
        private LanbeLia.Controls.Common.BTableLayoutPanel tableLayoutQuickSearch;
        private LanbeLia.Controls.Common.BLinkLabel linkLabelQuickSearch1;
        private LanbeLia.Controls.Common.BLinkLabel linkLabelQuickSearch2;
        private LanbeLia.Controls.Common.BLinkLabel linkLabelQuickSearch3;
        private LanbeLia.Controls.Common.BLinkLabel linkLabelQuickSearch4;
        private LanbeLia.Controls.Common.BLabel labelQuickSearchHotkey4;
        private LanbeLia.Controls.Common.BLabel labelQuickSearchHotkey1;
        private LanbeLia.Controls.Common.BLabel labelQuickSearchHotkey3;
        private LanbeLia.Controls.Common.BLabel labelQuickSearchHotkey2;
        private LanbeLia.Controls.Common.BPanel panelQuickSearchHeader;
        private LanbeLia.Controls.Common.BLabel lbQuickSearchHeaderText;
        private BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel label3;
        private GroupPanel groupPanelUserControl2;
        private LanbeLia.Controls.Common.BPanel panelInnerTreeControl2;
        private GroupPanel groupPanelUserControl;
        private LanbeLia.Controls.Common.BPanel panelInnerTreeControl;
        private LanbeLia.Controls.Internal.NavigationPaneLogo navigationPaneLogo1;
        private LanbeLia.Controls.Common.BPanel panelMainForm;
        private LanbeLia.Controls.Common.BMenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchCurrentApplicationDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiNewDatabase;
        private System.Windows.Forms.ToolStripMenuItem tsiDeleteDatabase;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsiBackupDatabase;
        private System.Windows.Forms.ToolStripMenuItem tsiRestoreDatabase;
        private System.Windows.Forms.ToolStripMenuItem tsiCopyDatabase;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem advancedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsiBackupAdminDatabase;
        private System.Windows.Forms.ToolStripMenuItem tsiRestoreAdminDatabase;
        private System.Windows.Forms.ToolStripMenuItem databaseBackupFileInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiNewBanksDatabase;
        private System.Windows.Forms.ToolStripMenuItem backupWithoutBankToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem backupToBlankToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem backupToBlankBankToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem backupToDemoBankToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem createDefaultXMLFile;
        private System.Windows.Forms.ToolStripMenuItem rebuildDatabaseIndexesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadExamplesDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem navigationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem recordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tasksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem utilitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bralanorApplicationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem technicalSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem requestHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestPhoneSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customerSurveyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchProgramManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestEmailSupporToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsbOnlineCommunity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem coursewareVideosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fAQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tutorialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userSecuritySettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyboardShortcutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tspDownloadManual;
        private System.Windows.Forms.ToolStripMenuItem tspDownloadUserSecuritySettings;
        private System.Windows.Forms.ToolStripMenuItem downloadLatestVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteAssistanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fTPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fTPFiletoCalleDorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fTPFileToStateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherBRALANORProgramsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseSettingsSummaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hardwareTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VerifyLicenseFIleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem workstationSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem msdtcToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsbTipOfTheDay;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem financialManagementWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton fullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripStatusBar;
        private System.Windows.Forms.ToolStripLabel tslSortIndexLabel;
        private System.Windows.Forms.ToolStripButton tsbSortIndex;
        private System.Windows.Forms.ToolStripLabel tslSortValueLabel;
        private System.Windows.Forms.ToolStripLabel tslSortValue;
        private System.Windows.Forms.ToolStripButton tsbUpdateManager;
        private System.Windows.Forms.ToolStripButton tsbSupportCommunity;
        private System.Windows.Forms.ToolStripButton tspJournalEntryManager;
        private System.Windows.Forms.ToolStripButton tspEmailQueueManager;
        private System.Windows.Forms.ToolStripButton tsbMessages;
        private System.Windows.Forms.ToolStripSeparator tsbMessageSeparator;
        private System.Windows.Forms.ToolStripSeparator tsbEmailSeparator;
        private System.Windows.Forms.ToolStripSeparator tsbEmailSeparator1;
        private System.Windows.Forms.ToolStripButton interestDateToolStripButton;
        private System.Windows.Forms.ToolStripSeparator tsbInterestSeparator;
        private System.Windows.Forms.ToolStripButton systemDateToolStripButton;
        private System.Windows.Forms.ToolStripLabel lbInternalNotification;
        private System.Windows.Forms.ImageList imageListToolbarPng;
        private LanbeLia.Controls.Common.BToolStrip toolStripMain;
        private LanbeLia.Controls.Common.BPanel panelToolStrip;
        private System.Windows.Forms.ImageList imageListTreePng;
    }
}
