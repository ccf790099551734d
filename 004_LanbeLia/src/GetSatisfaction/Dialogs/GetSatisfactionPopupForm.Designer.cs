namespace LanbeLia.GetSatisfaction.Dialogs
{
    partial class GetSatisfactionPopupForm
    {
        private LanbeLia.Controls.Common.BLinkLabel linkVisitSite;

        private LanbeLia.GetSatisfaction.Controls.MultiLineTopicListControl searchTopics;
        private LanbeLia.Controls.Common.BLabel bLabel1;

        private LanbeLia.Controls.Common.BTableLayoutPanel tlpMainTable;
        private LanbeLia.Controls.Common.BLabel lblWriteUp;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BComboBox comboTopicType;
        private LanbeLia.Controls.Common.BLabel bLabel3;


        private LanbeLia.Controls.Common.BButton btnClose;

        private LanbeLia.Controls.Common.BLinkLabel linkSupportRequest;

        private LanbeLia.Controls.Common.BTableLayoutPanel tlpOuterLayout;

        private LanbeLia.Controls.Common.BAutoScalePictureBox pbSearch;

        private LanbeLia.Controls.Common.BAutoScalePictureBox pbWeb;

        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.BevelLine bevelLine2;


        private LanbeLia.Controls.Common.BLinkLabel linkMySettings;
        private LanbeLia.Controls.BevelLine bevelLine3;


        private LanbeLia.Controls.Common.BAutoScalePictureBox pbHelpVid;

        private LanbeLia.Controls.Common.BLinkLabel linkHelpVideo;

        private System.Drawing.Color OverriddenBackColor = System.Drawing.Color.Black;
        private System.Drawing.Color OverriddenReadOnlyFontColor = System.Drawing.Color.Red;
        private System.Drawing.Color OverriddenLinkFontColor = System.Drawing.Color.White;
        private System.Drawing.Color OverriddenLabelFontColor = System.Drawing.Color.White;


        private LanbeLia.Controls.Common.BLabel lblShutdownMessage;
        private LanbeLia.Controls.Common.BAutoScalePictureBox pbLogo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetSatisfactionPopupForm));
            this.linkVisitSite = new LanbeLia.Controls.Common.BLinkLabel();
            this.searchTopics = new LanbeLia.GetSatisfaction.Controls.MultiLineTopicListControl();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.lblWriteUp = new LanbeLia.Controls.Common.BLabel();
            this.tlpMainTable = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.comboTopicType = new LanbeLia.Controls.Common.BComboBox();
            this.pbSearch = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.pbWeb = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bevelLine2 = new LanbeLia.Controls.BevelLine();
            this.linkMySettings = new LanbeLia.Controls.Common.BLinkLabel();
            this.pbHelpVid = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.linkHelpVideo = new LanbeLia.Controls.Common.BLinkLabel();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.linkSupportRequest = new LanbeLia.Controls.Common.BLinkLabel();
            this.tlpOuterLayout = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bevelLine3 = new LanbeLia.Controls.BevelLine();
            this.lblShutdownMessage = new LanbeLia.Controls.Common.BLabel();
            this.pbLogo = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.tlpMainTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWeb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpVid)).BeginInit();
            this.tlpOuterLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 241);
            // 
            // linkVisitSite
            // 
            this.linkVisitSite.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkVisitSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linkVisitSite.AutoSize = true;
            this.linkVisitSite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.SetColumnSpan(this.linkVisitSite, 7);
            this.linkVisitSite.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkVisitSite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkVisitSite.LinkColor = System.Drawing.Color.Green;
            this.linkVisitSite.Location = new System.Drawing.Point(16, 328);
            this.linkVisitSite.Margin = new System.Windows.Forms.Padding(3);
            this.linkVisitSite.Name = "linkVisitSite";
            this.linkVisitSite.Size = new System.Drawing.Size(454, 18);
            this.linkVisitSite.TabIndex = 2;
            this.linkVisitSite.TabStop = true;
            this.linkVisitSite.Text = "Visit the Online Support Community Now...";
            // 
            // searchTopics
            // 
            this.tlpMainTable.SetColumnSpan(this.searchTopics, 7);
            this.searchTopics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchTopics.Location = new System.Drawing.Point(16, 73);
            this.searchTopics.MaxTopicsToLoad = 0;
            this.searchTopics.Name = "searchTopics";
            this.searchTopics.Size = new System.Drawing.Size(454, 211);
            this.searchTopics.TabIndex = 3;
            this.searchTopics.TopicType = MelveTor.GetSatisfaction.TopicDataType.RecentTopics;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.SetColumnSpan(this.bLabel1, 6);
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(38, 294);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(277, 16);
            this.bLabel1.TabIndex = 4;
            this.bLabel1.Text = "Visit the BRADETEC Online Support Community";
            // 
            // lblWriteUp
            // 
            this.lblWriteUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWriteUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.SetColumnSpan(this.lblWriteUp, 7);
            this.lblWriteUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWriteUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWriteUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWriteUp.Location = new System.Drawing.Point(16, 352);
            this.lblWriteUp.Margin = new System.Windows.Forms.Padding(3);
            this.lblWriteUp.MinimumSize = new System.Drawing.Size(325, 50);
            this.lblWriteUp.Name = "lblWriteUp";
            this.lblWriteUp.Size = new System.Drawing.Size(454, 59);
            this.lblWriteUp.TabIndex = 5;
            this.lblWriteUp.Text = resources.GetString("lblWriteUp.Text");
            // 
            // tlpMainTable
            // 
            this.tlpMainTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMainTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.ColumnCount = 8;
            this.tlpOuterLayout.SetColumnSpan(this.tlpMainTable, 2);
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMainTable.Controls.Add(this.bLabel2, 2, 0);
            this.tlpMainTable.Controls.Add(this.bLabel1, 2, 4);
            this.tlpMainTable.Controls.Add(this.bLabel3, 1, 2);
            this.tlpMainTable.Controls.Add(this.comboTopicType, 4, 2);
            this.tlpMainTable.Controls.Add(this.searchTopics, 1, 3);
            this.tlpMainTable.Controls.Add(this.linkVisitSite, 1, 6);
            this.tlpMainTable.Controls.Add(this.lblWriteUp, 1, 7);
            this.tlpMainTable.Controls.Add(this.pbSearch, 0, 0);
            this.tlpMainTable.Controls.Add(this.pbWeb, 0, 4);
            this.tlpMainTable.Controls.Add(this.bevelLine1, 0, 1);
            this.tlpMainTable.Controls.Add(this.bevelLine2, 0, 5);
            this.tlpMainTable.Controls.Add(this.linkMySettings, 6, 9);
            this.tlpMainTable.Controls.Add(this.pbHelpVid, 1, 8);
            this.tlpMainTable.Controls.Add(this.linkHelpVideo, 3, 8);
            this.tlpMainTable.Location = new System.Drawing.Point(3, 3);
            this.tlpMainTable.Name = "tlpMainTable";
            this.tlpMainTable.Padding = new System.Windows.Forms.Padding(5);
            this.tlpMainTable.RowCount = 10;
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMainTable.Size = new System.Drawing.Size(478, 462);
            this.tlpMainTable.TabIndex = 1;
            // 
            // bLabel2
            // 
            this.bLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.SetColumnSpan(this.bLabel2, 6);
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(38, 12);
            this.bLabel2.Margin = new System.Windows.Forms.Padding(3);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(252, 16);
            this.bLabel2.TabIndex = 6;
            this.bLabel2.Text = "Browse Existing Online Support Topics";
            // 
            // bLabel3
            // 
            this.bLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.SetColumnSpan(this.bLabel3, 3);
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(16, 50);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(63, 13);
            this.bLabel3.TabIndex = 8;
            this.bLabel3.Text = "Topic Type:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboTopicType
            // 
            this.comboTopicType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlpMainTable.SetColumnSpan(this.comboTopicType, 3);
            this.comboTopicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTopicType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboTopicType.ForeColor = System.Drawing.Color.Green;
            this.comboTopicType.FormattingEnabled = true;
            this.comboTopicType.Location = new System.Drawing.Point(85, 46);
            this.comboTopicType.Name = "comboTopicType";
            this.comboTopicType.Size = new System.Drawing.Size(205, 21);
            this.comboTopicType.TabIndex = 7;
            // 
            // pbSearch
            // 
            this.tlpMainTable.SetColumnSpan(this.pbSearch, 2);
            this.pbSearch.Location = new System.Drawing.Point(8, 8);
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.Size = new System.Drawing.Size(24, 24);
            this.pbSearch.TabIndex = 9;
            this.pbSearch.TabStop = false;
            // 
            // pbWeb
            // 
            this.tlpMainTable.SetColumnSpan(this.pbWeb, 2);
            this.pbWeb.Location = new System.Drawing.Point(8, 290);
            this.pbWeb.Name = "pbWeb";
            this.pbWeb.Size = new System.Drawing.Size(24, 24);
            this.pbWeb.TabIndex = 10;
            this.pbWeb.TabStop = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.tlpMainTable.SetColumnSpan(this.bevelLine1, 8);
            this.bevelLine1.Location = new System.Drawing.Point(8, 38);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(462, 2);
            this.bevelLine1.TabIndex = 11;
            this.bevelLine1.TabStop = false;
            // 
            // bevelLine2
            // 
            this.bevelLine2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine2.Angle = 90;
            this.tlpMainTable.SetColumnSpan(this.bevelLine2, 8);
            this.bevelLine2.Location = new System.Drawing.Point(8, 320);
            this.bevelLine2.Name = "bevelLine2";
            this.bevelLine2.Size = new System.Drawing.Size(462, 2);
            this.bevelLine2.TabIndex = 12;
            this.bevelLine2.TabStop = false;
            // 
            // linkMySettings
            // 
            this.linkMySettings.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkMySettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkMySettings.AutoSize = true;
            this.linkMySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.SetColumnSpan(this.linkMySettings, 2);
            this.linkMySettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkMySettings.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkMySettings.LinkColor = System.Drawing.Color.Green;
            this.linkMySettings.Location = new System.Drawing.Point(339, 441);
            this.linkMySettings.Margin = new System.Windows.Forms.Padding(3);
            this.linkMySettings.Name = "linkMySettings";
            this.linkMySettings.Size = new System.Drawing.Size(131, 13);
            this.linkMySettings.TabIndex = 13;
            this.linkMySettings.TabStop = true;
            this.linkMySettings.Text = "My Community Settings...";
            this.linkMySettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbHelpVid
            // 
            this.pbHelpVid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMainTable.SetColumnSpan(this.pbHelpVid, 2);
            this.pbHelpVid.Location = new System.Drawing.Point(31, 414);
            this.pbHelpVid.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pbHelpVid.Name = "pbHelpVid";
            this.pbHelpVid.Size = new System.Drawing.Size(24, 24);
            this.pbHelpVid.TabIndex = 14;
            this.pbHelpVid.TabStop = false;
            // 
            // linkHelpVideo
            // 
            this.linkHelpVideo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkHelpVideo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkHelpVideo.AutoSize = true;
            this.linkHelpVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpMainTable.SetColumnSpan(this.linkHelpVideo, 4);
            this.linkHelpVideo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkHelpVideo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.linkHelpVideo.Location = new System.Drawing.Point(61, 419);
            this.linkHelpVideo.Name = "linkHelpVideo";
            this.linkHelpVideo.Size = new System.Drawing.Size(300, 13);
            this.linkHelpVideo.TabIndex = 15;
            this.linkHelpVideo.TabStop = true;
            this.linkHelpVideo.Text = "View a short video for help accessing our online community...";
            this.linkHelpVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(406, 604);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // linkSupportRequest
            // 
            this.linkSupportRequest.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkSupportRequest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkSupportRequest.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkSupportRequest.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkSupportRequest.LinkColor = System.Drawing.Color.Green;
            this.linkSupportRequest.Location = new System.Drawing.Point(3, 594);
            this.linkSupportRequest.Name = "linkSupportRequest";
            this.linkSupportRequest.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.linkSupportRequest.Size = new System.Drawing.Size(216, 42);
            this.linkSupportRequest.TabIndex = 3;
            this.linkSupportRequest.TabStop = true;
            this.linkSupportRequest.Text = "Still have questions?  Click here to submit a request for a support call.";
            this.linkSupportRequest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpOuterLayout
            // 
            this.tlpOuterLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpOuterLayout.ColumnCount = 2;
            this.tlpOuterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOuterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOuterLayout.Controls.Add(this.tlpMainTable, 0, 0);
            this.tlpOuterLayout.Controls.Add(this.btnClose, 1, 5);
            this.tlpOuterLayout.Controls.Add(this.bevelLine3, 0, 4);
            this.tlpOuterLayout.Controls.Add(this.linkSupportRequest, 0, 5);
            this.tlpOuterLayout.Controls.Add(this.lblShutdownMessage, 0, 3);
            this.tlpOuterLayout.Controls.Add(this.pbLogo, 0, 2);
            this.tlpOuterLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOuterLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpOuterLayout.Name = "tlpOuterLayout";
            this.tlpOuterLayout.RowCount = 6;
            this.tlpOuterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tlpOuterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOuterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOuterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpOuterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOuterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOuterLayout.Size = new System.Drawing.Size(484, 637);
            this.tlpOuterLayout.TabIndex = 9;
            // 
            // bevelLine3
            // 
            this.bevelLine3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine3.Angle = 90;
            this.tlpOuterLayout.SetColumnSpan(this.bevelLine3, 2);
            this.bevelLine3.Location = new System.Drawing.Point(3, 589);
            this.bevelLine3.Name = "bevelLine3";
            this.bevelLine3.Size = new System.Drawing.Size(478, 2);
            this.bevelLine3.TabIndex = 4;
            this.bevelLine3.TabStop = false;
            // 
            // lblShutdownMessage
            // 
            this.lblShutdownMessage.AutoSize = true;
            this.lblShutdownMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tlpOuterLayout.SetColumnSpan(this.lblShutdownMessage, 2);
            this.lblShutdownMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShutdownMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblShutdownMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShutdownMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblShutdownMessage.Location = new System.Drawing.Point(15, 549);
            this.lblShutdownMessage.Margin = new System.Windows.Forms.Padding(15);
            this.lblShutdownMessage.Name = "lblShutdownMessage";
            this.lblShutdownMessage.Size = new System.Drawing.Size(454, 22);
            this.lblShutdownMessage.TabIndex = 5;
            this.lblShutdownMessage.Text = "message...";
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::LanbeLia.Resource.BRALANOR_Logo_small;
            this.pbLogo.Location = new System.Drawing.Point(3, 471);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(143, 60);
            this.pbLogo.TabIndex = 6;
            this.pbLogo.TabStop = false;
            // 
            // GetSatisfactionPopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 637);
            this.Controls.Add(this.tlpOuterLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(500, 600);
            this.Name = "GetSatisfactionPopupForm";
            this.Text = "JALTARO Support Community";
            this.Controls.SetChildIndex(this.tlpOuterLayout, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.tlpMainTable.ResumeLayout(false);
            this.tlpMainTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWeb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpVid)).EndInit();
            this.tlpOuterLayout.ResumeLayout(false);
            this.tlpOuterLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
