namespace LanbeLia.GetSatisfaction.Controls
{
    partial class TopicListControl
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.webBrowserTopicDetails = new System.Windows.Forms.WebBrowser();
            this.gridTopics = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.lblTopicType = new LanbeLia.Controls.Common.BLabel();
            this.linkLogIn = new LanbeLia.Controls.Common.BLinkLabel();
            this.topicBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.columnSubject = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.columnReplies = new LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn();
            this.columnFollowers = new LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn();
            this.columnLastActive = new LanbeLia.Controls.Common.DataGridViewBDateTextBoxColumn();
            this.columnVisitWeb = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.bTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTopics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topicBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.webBrowserTopicDetails, 0, 3);
            this.bTableLayoutPanel1.Controls.Add(this.gridTopics, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.lblTopicType, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.linkLogIn, 0, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 4;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(632, 391);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // webBrowserTopicDetails
            // 
            this.webBrowserTopicDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserTopicDetails.Location = new System.Drawing.Point(3, 216);
            this.webBrowserTopicDetails.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserTopicDetails.Name = "webBrowserTopicDetails";
            this.webBrowserTopicDetails.Size = new System.Drawing.Size(626, 172);
            this.webBrowserTopicDetails.TabIndex = 2;
            // 
            // gridTopics
            // 
            this.gridTopics.AllowUserToAddRows = false;
            this.gridTopics.AllowUserToDeleteRows = false;
            this.gridTopics.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridTopics.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTopics.BackgroundColor = System.Drawing.Color.Silver;
            this.gridTopics.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridTopics.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTopics.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTopics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTopics.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnSubject,
            this.columnReplies,
            this.columnFollowers,
            this.columnLastActive,
            this.columnVisitWeb});
            this.gridTopics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTopics.EnableHeadersVisualStyles = false;
            this.gridTopics.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridTopics.GridColor = System.Drawing.Color.Silver;
            this.gridTopics.Location = new System.Drawing.Point(3, 38);
            this.gridTopics.MultiSelect = false;
            this.gridTopics.Name = "gridTopics";
            this.gridTopics.ReadOnly = true;
            this.gridTopics.RowHeadersVisible = false;
            this.gridTopics.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridTopics.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTopics.RowTemplate.Height = 18;
            this.gridTopics.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTopics.Size = new System.Drawing.Size(626, 172);
            this.gridTopics.TabIndex = 3;
            this.gridTopics.UseFullCustomPainting = false;
            // 
            // lblTopicType
            // 
            this.lblTopicType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTopicType.AutoSize = true;
            this.lblTopicType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblTopicType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTopicType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopicType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTopicType.Location = new System.Drawing.Point(3, 16);
            this.lblTopicType.Margin = new System.Windows.Forms.Padding(3);
            this.lblTopicType.Name = "lblTopicType";
            this.lblTopicType.Size = new System.Drawing.Size(626, 16);
            this.lblTopicType.TabIndex = 4;
            this.lblTopicType.Text = "[topic type]";
            // 
            // linkLogIn
            // 
            this.linkLogIn.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLogIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLogIn.AutoSize = true;
            this.linkLogIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkLogIn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLogIn.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLogIn.LinkColor = System.Drawing.Color.Green;
            this.linkLogIn.Location = new System.Drawing.Point(3, 0);
            this.linkLogIn.Name = "linkLogIn";
            this.linkLogIn.Size = new System.Drawing.Size(626, 13);
            this.linkLogIn.TabIndex = 5;
            this.linkLogIn.TabStop = true;
            this.linkLogIn.Text = "Click here to log into our online community...";
            this.linkLogIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // topicBindingSource
            // 
            this.topicBindingSource.DataSource = typeof(MelveTor.GetSatisfaction.DataEntities.Topic);
            // 
            // columnSubject
            // 
            this.columnSubject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnSubject.DataPropertyName = "subject";
            this.columnSubject.HeaderText = "Subject";
            this.columnSubject.Name = "columnSubject";
            this.columnSubject.ReadOnly = true;
            this.columnSubject.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnSubject.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnReplies
            // 
            this.columnReplies.DataPropertyName = "reply_count";
            this.columnReplies.HeaderText = "Replies";
            this.columnReplies.Name = "columnReplies";
            this.columnReplies.ReadOnly = true;
            this.columnReplies.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.columnReplies.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnReplies.Width = 60;
            // 
            // columnFollowers
            // 
            this.columnFollowers.DataPropertyName = "follower_count";
            this.columnFollowers.HeaderText = "Followers";
            this.columnFollowers.Name = "columnFollowers";
            this.columnFollowers.ReadOnly = true;
            this.columnFollowers.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.columnFollowers.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnFollowers.Width = 60;
            // 
            // columnLastActive
            // 
            this.columnLastActive.DataPropertyName = "last_active_at";
            this.columnLastActive.HeaderText = "Last Activity";
            this.columnLastActive.Name = "columnLastActive";
            this.columnLastActive.ReadOnly = true;
            this.columnLastActive.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.columnLastActive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnLastActive.Width = 90;
            // 
            // columnVisitWeb
            // 
            this.columnVisitWeb.HeaderText = "";
            this.columnVisitWeb.Name = "columnVisitWeb";
            this.columnVisitWeb.ReadOnly = true;
            this.columnVisitWeb.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.columnVisitWeb.Text = "View Topic...";
            this.columnVisitWeb.UseColumnTextForLinkValue = true;
            // 
            // TopicListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "TopicListControl";
            this.Size = new System.Drawing.Size(632, 391);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTopics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topicBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private System.Windows.Forms.WebBrowser webBrowserTopicDetails;
        private System.Windows.Forms.BindingSource topicBindingSource;
        private LanbeLia.Controls.Common.BDataGridViewReadOnly gridTopics;
        private LanbeLia.Controls.Common.BLabel lblTopicType;
        private LanbeLia.Controls.Common.BLinkLabel linkLogIn;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn columnSubject;
        private LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn columnReplies;
        private LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn columnFollowers;
        private LanbeLia.Controls.Common.DataGridViewBDateTextBoxColumn columnLastActive;
        private LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn columnVisitWeb;
    }
}
