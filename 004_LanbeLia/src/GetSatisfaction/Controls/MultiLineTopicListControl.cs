/*
 * A Windows Forms user control that lists community topics in a grid, loads them on a background
 * worker, and custom-paints each topic cell as three stacked text lines with a style icon.
 * LoadTopics is the single entry point: it records the user, shows the loading image, sets the
 * loading flag and hands the search text and the all-products checkbox state to bg_DoWork.
 * bg_DoWork picks a GetSatisfactionHelper query by TopicType, and bg_RunWorkerCompleted binds the
 * result and clears the flag. The loading flag is shared state: it blocks overlapping loads and,
 * while a fetch runs, suppresses the tooltip formatting and the empty-grid message. Two timers
 * call LoadTopics again, one to debounce typing in the search box and one to auto-refresh
 * recent-topic lists. Clicking the link column, pressing Enter or double-clicking opens a topic
 * through the login helper; clicking an empty search grid opens the community instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.GetSatisfaction;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.GetSatisfaction;
using MelveTor.GetSatisfaction.DataEntities;
using MelveTor.Interfaces;
using MelveTor.Tools;

namespace LanbeLia.GetSatisfaction.Controls
{
    public class MultiLineTopicListControl : LanbeLia.Controls.Base.BRALANORUserControl
    {
        /// <summary>
        /// Set on every LoadTopics call, including to null. The timer ticks and the checkbox
        /// handler pass it back in, so they reload for the same user.
        /// </summary>
        IGetSatisfactionUser User;
        /// <summary>
        /// True from the start of a load in LoadTopics until bg_RunWorkerCompleted runs. While it
        /// is set, further LoadTopics calls return at once, and the paint and formatting handlers
        /// skip their work.
        /// </summary>
        bool loading;

        private System.ComponentModel.IContainer components = null;
        private BindingSource topicBindingSource;
        private BTableLayoutPanel bTableLayoutPanel1;
        private BTextBox txtSearch;
        private BLabel lblSearch;
        private BDataGridViewEdit gridTopics;
        private DataGridViewBTextBoxColumn topic;
        private DataGridViewBLinkLabelColumn columnViewTopic;
        private BAutoScalePictureBox pbLoading;
        private BPanel panelGrid;
        private BCheckBox cbShowAllResults;

        /// <summary>
        /// Debounce timer for the search box: KeyDown stops it and KeyUp starts it again, so a load
        /// fires once, 1000 ms after the last key is released.
        /// </summary>
        private Timer searchTimer = new Timer();
        /// <summary>
        /// Auto-refresh timer; RestartRefreshTimer sets its interval and decides whether it runs.
        /// </summary>
        private Timer refreshTopicsTimer = new Timer();

        /// <summary>
        /// Passed unchanged to the created, followed and recent topic queries; the keyword searches
        /// in bg_DoWork do not receive it.
        /// </summary>
        private int _MaxTopicsToLoad;
        [Category("Topic Settings")]
        [Description("The maximum number of topics to load.  Setting to zero will load all matching topics.")]
        public int MaxTopicsToLoad
        {
            get { return _MaxTopicsToLoad; }
            set
            {
                if (_MaxTopicsToLoad == value) return;
                _MaxTopicsToLoad = value;
            }
        }

        private TopicDataType _TopicType;
        [Category("Topic Settings")]
        [Description("The type of topics being displayed.")]
        public TopicDataType TopicType
        {
            get { return _TopicType; }
            set
            {
                // Search mode shows the search label, text box and all-products checkbox, and
                // every other type hides them. The column header takes the enum's description.
                // Setting the type does not reload the grid; the caller still has to call
                // LoadTopics.
                if (_TopicType == value) return;
                _TopicType = value;
                bool searchVis = _TopicType == TopicDataType.SearchResults;
                if (searchVis)
                {
                    lblSearch.Text = this.GetSearchHeaderText();
                }
                if (txtSearch != null) txtSearch.Visible = searchVis;
                if (lblSearch != null) lblSearch.Visible = searchVis;
                if (cbShowAllResults != null) cbShowAllResults.Visible = searchVis;
                topic.HeaderText = _TopicType.GetDescription();
                // Starts or stops auto-refresh to match the new type.
                RestartRefreshTimer();
            }
        }

        public MultiLineTopicListControl()
        {
            InitializeComponent();

            gridTopics.DoubleClick += new EventHandler(gridTopics_DoubleClick);
            gridTopics.KeyDown += new KeyEventHandler(gridTopics_KeyDown);
            this.gridTopics.CellPainting += new DataGridViewCellPaintingEventHandler(gridTopics_CellPainting);
            this.gridTopics.Paint += new PaintEventHandler(gridTopics_Paint);
            // Tall rows leave room for the three text lines that gridTopics_CellPainting stacks in
            // each topic cell.
            this.gridTopics.RowTemplate.Height = 60;
            this.gridTopics.CellFormatting += new DataGridViewCellFormattingEventHandler(gridTopics_CellFormatting);
            this.gridTopics.Click += new EventHandler(gridTopics_Click);
            this.columnViewTopic.MouseClick += new LanbeLia.Controls.Common.MouseClick(columnViewTopic_MouseClick);
            this.refreshTopicsTimer.Tick += new EventHandler(refreshTopicsTimer_Tick);
            this.searchTimer.Interval = 1000;
            this.searchTimer.Tick += new EventHandler(searchTimer_Tick);
            this.txtSearch.KeyDown += new KeyEventHandler(txtSearch_KeyDown);
            this.txtSearch.KeyUp += new KeyEventHandler(txtSearch_KeyUp);
            this.cbShowAllResults.CheckedChanged += new EventHandler(cbShowAllResults_CheckedChanged);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The settings link is made only at run time, not in the designer.
            if (!ControlTools.DesignMode())
            {
                SetupControls();
            }
        }

        /// <summary>
        /// Auto-refresh runs only for the two recent-topic types and only while the user setting
        /// allows it. The setting is in seconds, so 30 becomes an interval of 30000 ms. Every other
        /// case stops the timer. The method is called after each successful load, so a refresh is
        /// timed from the end of the previous load. A load that returns no data skips this call,
        /// which leaves the timer stopped until the next successful load or TopicType change.
        /// </summary>
        private void RestartRefreshTimer()
        {
            if (TopicType == TopicDataType.RecentTopics || TopicType == TopicDataType.RecentApplicationTopics)
            {
                if (ApplicationGlobal.UserApplicationSettings.GetSatisfactionAutoRefresh)
                {
                    this.refreshTopicsTimer.Interval = ApplicationGlobal.UserApplicationSettings.GetSatisfactionRefreshSeconds * 1000;
                    this.refreshTopicsTimer.Start();
                    return;
                }
            }
            this.refreshTopicsTimer.Stop();
        }

        private string GetSearchHeaderText()
        {
            // Falls back to the generic wording when the application type has no description.
            string defaultText = "Search for existing community topics...";
            string appdesc = ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType);
            if (!appdesc.IsNullOrEmpty())
            {
                defaultText = string.Format("Search for existing {0} topics...", appdesc);
            }
            return defaultText;
        }

        private void VisitCommunity()
        {
            GetSatisfactionLoginHelper.DoLogin(User);
        }

        private void DisplayTopic(Topic topicRow)
        {
            GetSatisfactionLoginHelper.DoLogin(User, topicRow.at_sfn);
        }

        private void SetupControls()
        {
            // Binds the checkbox to the user setting of the same name, so the all-products choice
            // is kept in the user's settings.
            ControlTools.AddObjectLink(this.cbShowAllResults, "GetSatisfactionShowAllResults", ApplicationGlobal.UserApplicationSettings);
        }

        string GetTopicTypeLabelText()
        {
            // Maps the list type to a heading; any type without its own case reads as recently
            // active topics.
            switch (TopicType)
            {
                case TopicDataType.UserCreatedTopics:
                    return "Topics I Created";

                case TopicDataType.UserFollowedTopics:
                    return "Topics I am Following";

                case TopicDataType.RecentTopics:
                default:
                    return "Recently Active Topics";
            }
        }

        public void LoadTopics(IGetSatisfactionUser user)
        {
            // Calls made while a load is running are dropped rather than queued.
            if (loading)
            {
                return;
            }
            this.User = user;
            if (User != null)
            {
                // Refreshes the user's community data on the UI thread before the worker starts,
                // because bg_DoWork reads User.UniqueIDGetSatisfaction.
                User.LoadGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);
            }
            else
            {
                // A null user returns here, so User is cleared but the grid and the loading image
                // are left unchanged.
                return;
            }
            this.pbLoading.Visible = true;
            loading = true;
            System.ComponentModel.BackgroundWorker bg = new System.ComponentModel.BackgroundWorker();
            bg.DoWork += new DoWorkEventHandler(bg_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
            // The text and checkbox values are read here on the UI thread. bg_DoWork unpacks them
            // by position: index 0 is the search text and index 1 is the all-products flag.
            bg.RunWorkerAsync(new object[] { this.txtSearch.Text, this.cbShowAllResults.Checked });
        }

        void cbShowAllResults_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox reloads at once; if a load is already running, the toggle is
            // ignored until the next reload.
            LoadTopics(User);
        }

        void gridTopics_Click(object sender, EventArgs e)
        {
            // An empty search grid draws an invitation to visit the community, so clicking
            // anywhere on it acts as that link.
            if (this.TopicType.Equals(TopicDataType.SearchResults) && gridTopics.Rows.Count == 0)
            {
                this.VisitCommunity();
            }
        }

        void gridTopics_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rows are being rebound during a load, so tooltips are not set until it finishes.
            if (loading) return;
            if (e.ColumnIndex == this.topic.Index)
            {
                // Any failure while reading the row only leaves the tooltip unset.
                try
                {
                    DataGridViewCell cell = gridTopics.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    Topic topicRow = gridTopics.Rows[e.RowIndex].DataBoundItem as Topic;
                    if (topicRow != null)
                    {
                        cell.ToolTipText = topicRow.subject;
                    }
                }
                catch
                { }
            }
        }

        void refreshTopicsTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each tick fire once; RestartRefreshTimer starts the timer again
            // after a successful load.
            this.refreshTopicsTimer.Stop();
            this.LoadTopics(this.User);
        }

        void searchTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each tick fire once; the next key release starts it again.
            this.searchTimer.Stop();
            this.LoadTopics(this.User);
        }

        void columnViewTopic_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Opens the topic bound to the row whose link was clicked.
            DisplayTopic((Topic)gridTopics.Rows[e.RowIndex].DataBoundItem);
        }

        void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            this.searchTimer.Start();
        }

        void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            this.searchTimer.Stop();
        }

        void gridTopics_Paint(object sender, PaintEventArgs e)
        {
            // Draws a message only on an empty grid that is not loading. The heading is centred
            // horizontally at x = width/2 - textWidth/2 (a 409 px grid and a 300 px heading give x
            // = 54.5) and sits a quarter of the way down.
            if (gridTopics.Rows.Count > 0) return;
            if (this.loading) return;
            using (Font messageFont = new Font("Tahoma", 18, FontStyle.Bold))
            {
                using (SolidBrush messageBrush = new SolidBrush(Color.DimGray))
                {
                    float textWidth = e.Graphics.MeasureString("No Matching Topics Found", messageFont).Width;
                    float textHeight = e.Graphics.MeasureString("No Matching Topics Found", messageFont).Height;
                    e.Graphics.DrawString("No Matching Topics Found", messageFont, messageBrush, gridTopics.Width / 2 - textWidth / 2, gridTopics.Height / 4);
                    if (this.TopicType == TopicDataType.SearchResults)
                    {
                        using (Font descFont = new Font("Tahoma", 10.25f))
                        {
                            string descString = "Not the results you were looking for?  You may want to broaden your search or click here to visit the JALTARO Online Community and post a new topic!";
                            SizeF stringSize = e.Graphics.MeasureString(descString, descFont);
                            int left = 0;
                            // The search hint starts 10 px below the heading.
                            int top = gridTopics.Height / 4 + (int)textHeight + 10;
                            int width = (int)stringSize.Width + 40;
                            int height = gridTopics.Height - top;
                            // A hint wider than the grid gets a box 20 px narrower than the grid,
                            // centred, so DrawString wraps it. For example, an 800 px hint in a
                            // 409 px grid gets width 389 and left 204 - 194 = 10.
                            if (stringSize.Width > gridTopics.Width)
                            {
                                width = gridTopics.Width - 20;
                                left = gridTopics.Width / 2 - width / 2;
                            }
                            else
                            {
                                left = (int)(gridTopics.Width / 2 - stringSize.Width / 2);
                            }
                            RectangleF descriptionRectangle = new RectangleF(left, top, width, height);
                            StringFormat format = new StringFormat();
                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Near;
                            using (SolidBrush descriptionBrush = new SolidBrush(BControlColors.LinkLabelForeColor))
                            {
                                e.Graphics.DrawString(descString, descFont, descriptionBrush, descriptionRectangle, format);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Replaces the default painting of topic cells with three text lines and an icon. Padding
        /// left and top default to 28 and 4, which keeps the text clear of the icon drawn at (5,
        /// 5). Each line is one "T" height plus the top and bottom padding tall, and each following
        /// line starts one pixel before the previous one ends. With a 13 px "T" and no bottom
        /// padding, the height is 17 and the lines start 4, 20 and 36 px into the cell; 36 matches
        /// the check image drawn beside the status line.
        /// </summary>
        void gridTopics_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the Topic column gets fancy paint in the cell.
            if (e.ColumnIndex != 0) return;
            // Only actual rows get fancy paint.
            if (e.RowIndex < 0) return;

            Graphics g = e.Graphics;
            bool selected = (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
            Color foreColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            Color backColor = BControlColors.GridRowColor;
            if (e.RowIndex % 2 == 1)
            {
                backColor = BControlColors.GridAlternatingRowColor;
            }
            Color cellBackColor = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            Font cellFont = ControlTools.ScaleFont(e.CellStyle.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

            Size lineHeightTestSize = TextRenderer.MeasureText(e.Graphics, "T", cellFont);
            int left = e.CellStyle.Padding.Left;
            int top = e.CellStyle.Padding.Top;
            if (left <= 0) left = 28;
            if (top <= 0) top = 4;
            int width = e.CellBounds.Width - (left + e.CellStyle.Padding.Right);
            int height = lineHeightTestSize.Height + (top + e.CellStyle.Padding.Bottom);
            top = e.CellBounds.Top + top;
            left = e.CellBounds.Left + left;
            using (Pen gridPen = new Pen(gridTopics.GridColor))
            {
                // Paints the background, borders and selection but not the default text or focus
                // rectangle, since the text is drawn below.
                e.Paint(e.ClipBounds, (e.PaintParts & ~DataGridViewPaintParts.Focus & ~DataGridViewPaintParts.ContentForeground));
            }
            Topic row = (Topic)gridTopics.Rows[e.RowIndex].DataBoundItem;
            for (int i = 0; i < 3; i++)
            {
                cellFont = ControlTools.ScaleFont(e.CellStyle.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                foreColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                CustomPaintCellEventArgs c = new CustomPaintCellEventArgs(cellFont, foreColor, i, e.RowIndex, e.ColumnIndex);
                if (e.FormattedValue is string && i == 0)
                {
                    c.DisplayText = e.FormattedValue.ToString();
                }
                if (e.ColumnIndex == 0)
                {
                    if (i == 1)
                    {
                        c.ForeColor = BControlColors.ReadOnlyText;
                        // A creation time that cannot be converted shows as "N/A". Counts are
                        // appended only when above zero and take the singular for one, so 3
                        // replies, 1 follower and product X give "<time>, 3 Replies, 1 Follower
                        // (X)".
                        DateTime? updatedd = row.created_at.ToType<DateTime?>();
                        string updatedText = "N/A";
                        if (updatedd.HasValue)
                        {
                            updatedText = updatedd.Value.ToString("g");
                        }
                        if (row.reply_count > 0)
                        {
                            updatedText += string.Format(", {0} Repl{1}", row.reply_count, row.reply_count > 1 ? "ies" : "y");
                        }
                        if (row.follower_count > 0)
                        {
                            updatedText += string.Format(", {0} Follower{1}", row.follower_count, row.follower_count > 1 ? "s" : string.Empty);
                        }
                        if (!row.bralanor_product.IsNullOrEmpty())
                        {
                            updatedText += string.Format(" ({0})", row.bralanor_product);
                        }
                        c.DisplayText = updatedText;
                    }
                    else if (i == 2)
                    {
                        // Only a "Complete" status, in any letter case, gets a status line and the
                        // check image. The wording depends on the style: a question reads
                        // "Answered", a problem "Solved" and an idea "Implemented"; any other
                        // style shows the raw status.
                        if (row != null && !String.IsNullOrEmpty(row.status) && row.status.Equals("Complete", StringComparison.InvariantCultureIgnoreCase))
                        {
                            c.ForeColor = Color.DimGray;
                            string statusString = row.status;
                            if (row.style.Equals(TopicStyle.Question.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                statusString = "Answered";
                            }
                            else if (row.style.Equals(TopicStyle.Problem.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                statusString = "Solved";
                            }
                            else if (row.style.Equals(TopicStyle.Idea.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                statusString = "Implemented";
                            }
                            g.DrawImage(GetSatisfactionResources.GsCompleteCheck, e.CellBounds.X + 5, e.CellBounds.Y + 36);
                            c.DisplayText = String.Format("Status: {0}", statusString);
                        }
                    }
                    else
                    {
                        c.Font = new Font(c.Font, FontStyle.Bold);
                        c.ForeColor = BControlColors.DateTextBoxForeColor;
                        c.DisplayText = row.subject;
                    }
                }
                // The selection colour overrides each line's own colour, so the text stays
                // readable on the highlight.
                if (selected)
                {
                    c.ForeColor = e.CellStyle.SelectionForeColor;
                }
                // Long lines end in an ellipsis. The cell's right or centre alignment is mapped to
                // the matching flag, and any other alignment draws left-aligned.
                TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping;
                if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight || e.CellStyle.Alignment == DataGridViewContentAlignment.TopRight ||
                    e.CellStyle.Alignment == DataGridViewContentAlignment.BottomRight)
                {
                    flags |= TextFormatFlags.Right;
                }
                if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter || e.CellStyle.Alignment == DataGridViewContentAlignment.TopCenter ||
                    e.CellStyle.Alignment == DataGridViewContentAlignment.BottomCenter)
                {
                    flags |= TextFormatFlags.HorizontalCenter;
                }
                TextRenderer.DrawText(e.Graphics, c.DisplayText, c.Font, new Rectangle(left, top, width, height), c.ForeColor, flags);
                // Moves down one line height minus one pixel for the next line.
                top = (top + height) - 1;
            }
            // Draws the style icon in the top-left padding; a style that matches none of the five
            // draws no icon.
            if (row.style.Equals(TopicStyle.Question.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
            {
                g.DrawImage(GetSatisfactionResources.Question, e.CellBounds.X + 5, e.CellBounds.Y + 5);
            }
            else if (row.style.Equals(TopicStyle.Problem.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
            {
                g.DrawImage(GetSatisfactionResources.Problem, e.CellBounds.X + 5, e.CellBounds.Y + 5);
            }
            else if (row.style.Equals(TopicStyle.Idea.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
            {
                g.DrawImage(GetSatisfactionResources.Feedback, e.CellBounds.X + 5, e.CellBounds.Y + 5);
            }
            else if (row.style.Equals(TopicStyle.Praise.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
            {
                g.DrawImage(GetSatisfactionResources.praise, e.CellBounds.X + 5, e.CellBounds.Y + 5);
            }
            else if (row.style.Equals(TopicStyle.Update.GetDescription(), StringComparison.InvariantCultureIgnoreCase))
            {
                g.DrawImage(GetSatisfactionResources.Update, e.CellBounds.X + 5, e.CellBounds.Y + 5);
            }
            // Marks the cell as painted so the grid does not draw its default content over the
            // custom text.
            e.Handled = true;
        }

        void gridTopics_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the topic only when exactly one cell in the topic column is selected.
            if (e.KeyCode == Keys.Return && gridTopics.SelectedCells.Count == 1 && gridTopics.SelectedCells[0].ColumnIndex == 0)
            {
                DisplayTopic((Topic)gridTopics.Rows[gridTopics.SelectedCells[0].RowIndex].DataBoundItem);
            }
        }

        void gridTopics_DoubleClick(object sender, EventArgs e)
        {
            // On an empty search grid, a double-click opens the community, the same as a single
            // click.
            if (this.TopicType.Equals(TopicDataType.SearchResults) && gridTopics.Rows.Count == 0)
            {
                this.VisitCommunity();
                return;
            }
            if (gridTopics.Rows.Count == 0) return;
            // Any failure to get the selected row's topic, for example when no cell is selected,
            // is reported in a balloon tip instead of being thrown.
            try
            {
                DisplayTopic((Topic)gridTopics.Rows[gridTopics.SelectedCells[0].RowIndex].DataBoundItem);
            }
            catch
            {
                BalloonTip tip = BalloonTip.GetBallonTip();
                tip.Format(gridTopics, BalloonTipType.MessageBalloon, "Topic not found", "There was an error displaying the topic you selected", BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                tip.Show();
            }
        }

        void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker error, or a result that is not TopicData, only hides the loading image and
            // leaves the current rows in place. A null result also takes this path: that happens
            // when bg_DoWork returns early or when a created or followed list has a user with no
            // community ID.
            TopicData topics = e.Error == null ? e.Result as TopicData : null;
            if (topics == null)
            {
                loading = false;
                this.pbLoading.Visible = false;
                return;
            }
            // Binding goes through the binding source, and the source's data is the topic list
            // inside the result.
            topicBindingSource.DataSource = topics.data;
            gridTopics.DataSource = topicBindingSource;
            loading = false;
            this.pbLoading.Visible = false;
            RestartRefreshTimer();
        }

        /// <summary>
        /// Runs on a worker thread. It reads TopicType, User and MaxTopicsToLoad directly from the
        /// control, and every header change goes through SetHeaderText so that it reaches the UI
        /// thread.
        /// </summary>
        void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] appTypes = e.Argument as object[];
            // Without the two-element array built by LoadTopics, no query runs and the result
            // stays null.
            if (appTypes == null ||
                appTypes.Length != 2) return;
            string searchText = appTypes[0].ToType<string>();
            bool searchAllResults = appTypes[1].ToType<bool>();
            switch (TopicType)
            {
                case TopicDataType.UserCreatedTopics:
                    // Created and followed topics need a user with a community ID; otherwise no
                    // query runs.
                    if (this.User != null &&
                        !this.User.UniqueIDGetSatisfaction.IsNullOrEmpty())
                    {
                        e.Result = GetSatisfactionHelper.GetCreatedTopics(this.MaxTopicsToLoad, this.User);
                    }
                    break;

                case TopicDataType.UserFollowedTopics:
                    if (this.User != null &&
                        !this.User.UniqueIDGetSatisfaction.IsNullOrEmpty())
                    {
                        e.Result = GetSatisfactionHelper.GetFollowedTopics(this.MaxTopicsToLoad, this.User);
                    }
                    break;

                case TopicDataType.SearchResults:
                    // Show recent topics when nothing entered in the search text
                    var regex = new Regex(@"\w+");
                    var matches = regex.Matches(searchText);
                    var arguments = new List<string>();
                    foreach (Match match in matches)
                    {
                        arguments.Add(match.Captures[0].Value);
                    }
                    if (arguments.Count == 0)
                    {
                        SetHeaderText("Recent Topics");
                        e.Result = GetSatisfactionHelper.GetRecentTopics(this.MaxTopicsToLoad, null);
                    }
                    else
                    {
                        SetHeaderText("Search Results");
                        // With the all-products flag, the search passes no application type
                        // together with the flag true, and it skips the application-specific
                        // header.
                        if (searchAllResults)
                        {
                            SetHeaderText("Search Results (all products)");
                            e.Result = GetSatisfactionHelper.GetMatchingTopics(arguments, null, true);
                            return;
                        }
                        string appdesc = ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType);
                        if (!appdesc.IsNullOrEmpty())
                        {
                            SetHeaderText(string.Format("Search Results for {0}", appdesc, true));
                        }
                        // Without the flag, the search is limited to the current application type.
                        e.Result = GetSatisfactionHelper.GetMatchingTopics(arguments, ApplicationGlobal.ApplicationConstants.ApplicationType, false);
                    }
                    break;

                case TopicDataType.RecentApplicationTopics:
                    // Lists recent topics for the current application only, then applies the
                    // priority ordering; the header uses the application's abbreviation.
                    string abbreviation = ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType);
                    SetHeaderText("Recent " + abbreviation + " Topics");
                    TopicData recentTopics = GetSatisfactionHelper.GetRecentTopics(this.MaxTopicsToLoad, ApplicationGlobal.ApplicationConstants.ApplicationType);
                    GetSatisfactionHelper.ApplyPrioritySort(recentTopics);
                    e.Result = recentTopics;
                    break;

                case TopicDataType.RecentTopics:
                default:
                    // Any type without its own case falls through to recent topics from all
                    // applications, in priority order.
                    TopicData recentData = GetSatisfactionHelper.GetRecentTopics(this.MaxTopicsToLoad, null);
                    GetSatisfactionHelper.ApplyPrioritySort(recentData);
                    e.Result = recentData;
                    break;
            }
        }

        /// <summary>
        /// bg_DoWork calls this from the worker thread, so the header change is posted to the UI
        /// thread with BeginInvoke and applied later; calls made on the UI thread set it directly.
        /// </summary>
        private void SetHeaderText(string text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { topic.HeaderText = text; });
                return;
            }
            topic.HeaderText = text;
        }

        protected override void Dispose(bool disposing)
        {
            // The two timers are created directly rather than in the components container, so they
            // are disposed here on their own.
            if (disposing)
            {
                searchTimer.Dispose();
                refreshTopicsTimer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in a one-column table. The rows hold the search label, the search box,
        /// the all-products checkbox and a grid panel; the grid panel fills the remaining height.
        /// The loading image sits over the top-right corner of the grid. The binding source starts
        /// typed on Topic until a load supplies data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiLineTopicListControl));
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowStyle = new DataGridViewCellStyle();
            this.bTableLayoutPanel1 = new BTableLayoutPanel();
            this.lblSearch = new BLabel();
            this.txtSearch = new BTextBox();
            this.panelGrid = new BPanel();
            this.pbLoading = new BAutoScalePictureBox();
            this.gridTopics = new BDataGridViewEdit();
            this.topic = new DataGridViewBTextBoxColumn();
            this.columnViewTopic = new DataGridViewBLinkLabelColumn();
            this.cbShowAllResults = new BCheckBox();
            this.topicBindingSource = new BindingSource(this.components);
            this.bTableLayoutPanel1.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTopics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topicBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.lblSearch, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.txtSearch, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.panelGrid, 0, 3);
            this.bTableLayoutPanel1.Controls.Add(this.cbShowAllResults, 0, 2);
            this.bTableLayoutPanel1.Dock = DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new Point(0, 0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 4;
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new Size(415, 396);
            this.bTableLayoutPanel1.TabIndex = 2;
            // 
            // lblSearch
            // 
            this.lblSearch.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblSearch.AutoSize = true;
            this.lblSearch.BackColor = Color.FromArgb(232, 232, 232);
            this.lblSearch.FlatStyle = FlatStyle.System;
            this.lblSearch.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSearch.ForeColor = SystemColors.ControlText;
            this.lblSearch.Location = new Point(3, 0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(409, 13);
            this.lblSearch.TabIndex = 6;
            this.lblSearch.Text = "Search for existing community topics...";
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtSearch.BackColor = SystemColors.Window;
            this.txtSearch.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtSearch.ForeColor = Color.Maroon;
            this.txtSearch.IgnoreForceCaps = true;
            this.txtSearch.Location = new Point(3, 16);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.ScrollBars = ScrollBars.Vertical;
            this.txtSearch.Size = new Size(409, 21);
            this.txtSearch.TabIndex = 0;
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = Color.FromArgb(232, 232, 232);
            this.panelGrid.Controls.Add(this.pbLoading);
            this.panelGrid.Controls.Add(this.gridTopics);
            this.panelGrid.Dock = DockStyle.Fill;
            this.panelGrid.Location = new Point(3, 60);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new Size(409, 333);
            this.panelGrid.TabIndex = 7;
            // 
            // pbLoading
            // 
            this.pbLoading.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbLoading.Image = ((Image)(resources.GetObject("pbLoading.Image")));
            this.pbLoading.Location = new Point(390, 1);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new Size(17, 17);
            this.pbLoading.TabIndex = 3;
            this.pbLoading.TabStop = false;
            this.pbLoading.Visible = false;
            // 
            // gridTopics
            // 
            this.gridTopics.AllowUserToAddRows = false;
            this.gridTopics.AllowUserToDeleteRows = false;
            this.gridTopics.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = Color.FromArgb(236, 245, 251);
            this.gridTopics.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.gridTopics.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridTopics.BackgroundColor = Color.Silver;
            this.gridTopics.BorderStyle = BorderStyle.Fixed3D;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = Color.FromArgb(207, 221, 240);
            columnHeaderStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = Color.Black;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.gridTopics.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.gridTopics.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTopics.Columns.AddRange(new DataGridViewColumn[] {
            this.topic,
            this.columnViewTopic});
            this.gridTopics.Dock = DockStyle.Fill;
            this.gridTopics.EnableHeadersVisualStyles = false;
            this.gridTopics.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridTopics.GridColor = Color.Silver;
            this.gridTopics.Location = new Point(0, 0);
            this.gridTopics.MultiSelect = false;
            this.gridTopics.Name = "gridTopics";
            this.gridTopics.RowHeadersVisible = false;
            rowStyle.BackColor = Color.White;
            this.gridTopics.RowsDefaultCellStyle = rowStyle;
            this.gridTopics.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridTopics.ShowDeleteRowButton = false;
            this.gridTopics.ShowNewRowString = false;
            this.gridTopics.Size = new Size(409, 333);
            this.gridTopics.TabIndex = 1;
            this.gridTopics.UseReportFavorites = false;
            // 
            // topic
            // 
            this.topic.HeaderText = "Topics";
            this.topic.Name = "topic";
            this.topic.ReadOnly = true;
            this.topic.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // columnViewTopic
            // 
            this.columnViewTopic.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.columnViewTopic.HeaderText = "";
            this.columnViewTopic.Name = "columnViewTopic";
            this.columnViewTopic.Resizable = DataGridViewTriState.False;
            this.columnViewTopic.Text = "View...";
            this.columnViewTopic.UseColumnTextForLinkValue = true;
            this.columnViewTopic.Width = 50;
            // 
            // cbShowAllResults
            // 
            this.cbShowAllResults.AutoSize = true;
            this.cbShowAllResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbShowAllResults.Location = new Point(3, 40);
            this.cbShowAllResults.Margin = new Padding(3, 0, 3, 0);
            this.cbShowAllResults.Name = "cbShowAllResults";
            this.cbShowAllResults.ReadOnly = false;
            this.cbShowAllResults.Size = new Size(174, 17);
            this.cbShowAllResults.TabIndex = 8;
            this.cbShowAllResults.Text = "Include results from all products";
            this.cbShowAllResults.UseVisualStyleBackColor = true;
            // 
            // topicBindingSource
            // 
            this.topicBindingSource.DataSource = typeof(Topic);
            // 
            // MultiLineTopicListControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "MultiLineTopicListControl";
            this.Size = new Size(415, 396);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTopics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topicBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
