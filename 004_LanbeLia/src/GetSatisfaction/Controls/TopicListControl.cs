using System;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;

using MelveTor.Tools.HTMLTools;
using MelveTor.GetSatisfaction;
using MelveTor.GetSatisfaction.DataEntities;
using MelveTor.Interfaces;

using LanbeLia.Settings;


namespace LanbeLia.GetSatisfaction.Controls
{
    /// <summary>
    /// A control for displaying topics with details.
    /// </summary>
    public partial class TopicListControl : LanbeLia.Controls.Base.BRALANORUserControl
    {
        /// <summary>
        /// This is null until LoadTopics runs, and the login helpers receive it as it is.
        /// </summary>
        private IGetSatisfactionUser User;
        private bool resetBrowser = true;

        #region Public Properties

        [CategoryAttribute("Topic Settings"),
         DescriptionAttribute("The maximum number of topics to load.  Setting to zero will load all matching topics.")]
        public int MaxTopicsToLoad
        {
            get { return _MaxTopicsToLoad; }
            set
            {
                // Changing this does not reload. It is read by the next LoadTopics call.
                if (_MaxTopicsToLoad == value) return;

                _MaxTopicsToLoad = value;
            }
        }
        private int _MaxTopicsToLoad;

        [CategoryAttribute("Topic Settings"),
         DescriptionAttribute("The type of topics being displayed.")]
        public TopicDataType TopicType
        {
            get { return _TopicType; }
            set
            {
                // Only the label changes here. The grid keeps its rows until LoadTopics runs
                // again.
                if (_TopicType == value) return;

                _TopicType = value;
                // SetupControls reapplies this when the control is created, so a value set earlier
                // still shows.
                if (lblTopicType != null)
                {
                    lblTopicType.Text = GetTopicTypeLabelText();
                }
            }
        }
        private TopicDataType _TopicType;

        [CategoryAttribute("Topic Settings"),
         DescriptionAttribute("Display a link to log in to the online community above the topic grid.")]
        public bool ShowLoginLink
        {
            get { return _ShowLoginLink; }
            set
            {
                if (_ShowLoginLink == value) return;

                _ShowLoginLink = value;
                if (linkLogIn != null)
                {
                    linkLogIn.Visible = ShowLoginLink;
                }
            }
        }
        private bool _ShowLoginLink = true;

        #endregion

        #region Constructors and Initialization

        public TopicListControl()
        {
            InitializeComponent();

            linkLogIn.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLogIn_LinkClicked);

            columnVisitWeb.AllowReadOnlyClick = true;
            columnVisitWeb.MouseClick += new LanbeLia.Controls.Common.MouseClick(columnVisitWeb_MouseClick);

            gridTopics.SelectionChanged += new EventHandler(gridTopics_SelectionChanged);

            webBrowserTopicDetails.GotFocus += new EventHandler(webBrowserTopicDetails_GotFocus);
            webBrowserTopicDetails.Navigating += new WebBrowserNavigatingEventHandler(webBrowserTopicDetails_Navigating);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // This applies property values that were set before the control was created.
            SetupControls();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the WebBrowser with the topic using a TableBuilder;
        /// <para>If the Topic is null, the WebBrowser will be cleared.</para>
        /// </summary>
        private void UpdateWebBrowser(Topic topic)
        {
            string content = String.Empty;

            // A null topic still builds a one-row empty table, so the pane is blanked instead of
            // keeping the previous topic.
            if (topic == null)
            {
                var bldr = new TableBuilder();
                bldr.AddRow(new[]{String.Empty});

                content = bldr.ToString();
            }
            else
            {
                var bldr = new TableBuilder();
                // Subject, content and link come from the community and are HTML-encoded before
                // going into markup. The counts are numbers and are inserted as they are.
                bldr.AddRow(new[]{"<b>Subject:</b>&nbsp;&nbsp;" + WebUtility.HtmlEncode(topic.subject)});
                bldr.AddHorizontalLine();
                bldr.AddRow(new[]{"<b>Replies:</b>&nbsp;" + topic.reply_count.ToString() +
                          "&nbsp;&nbsp;&nbsp;&nbsp;<b>Followers:</b>&nbsp;" + topic.follower_count.ToString()});
                bldr.AddRow(new[]{"<b>Content:</b>"});
                bldr.AddRow(new[]{WebUtility.HtmlEncode(topic.content)});
                bldr.AddHorizontalLine();
                bldr.AddRow(new[]{String.Format("<a href=\"{0}\">View this topic online</a>", WebUtility.HtmlEncode(topic.at_sfn))});

                content = bldr.ToString();
            }

            // The first update, and the first after the browser has had focus, goes through
            // about:blank and DocumentText. Other updates rewrite the current document in place.
            if (resetBrowser)
            {
                resetBrowser = false;

                webBrowserTopicDetails.Navigate("about:blank");
                HtmlDocument doc = webBrowserTopicDetails.Document;
                doc.Write(String.Empty);

                webBrowserTopicDetails.DocumentText = content;
            }
            else
            {
                // Document is null until a first document exists, so DocumentText is used as a
                // fallback.
                if (webBrowserTopicDetails.Document != null)
                {
                    webBrowserTopicDetails.Document.OpenNew(true);
                    webBrowserTopicDetails.Document.Write(content);
                }
                else
                {
                    webBrowserTopicDetails.DocumentText = content;
                }
            }

            // Focus goes back to the grid so the browser's GotFocus fires again only when the user
            // clicks into it, which sets resetBrowser.
            gridTopics.Focus();
        }

        /// <summary>
        /// Setup the control.
        /// </summary>
        private void SetupControls()
        {
            lblTopicType.Text = GetTopicTypeLabelText();
            linkLogIn.Visible = ShowLoginLink;
        }

        /// <summary>
        /// Get the label text to be displayed.
        /// </summary>
        private string GetTopicTypeLabelText()
        {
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

        /// <summary>
        /// Loads the GetSatisfaction Topics into the grid.
        /// </summary>
        /// <param name="user">The IGetSatisfactionUser entity.</param>
        public void LoadTopics(IGetSatisfactionUser user)
        {
            this.User = user;
            // The user is loaded before the check below, because the link text depends on whether
            // a community ID exists.
            User.LoadGetSatisfactionUser(Settings.ApplicationGlobal.AdministrationSettings.DbInfo);

            if (User.UniqueIDGetSatisfaction.IsNullOrEmpty())
            {
                linkLogIn.Text = "You do not yet have a Northwind Support Community login, click here to join now...";
            }
            else
            {
                linkLogIn.Text = "Click here to log into the Northwind online support community...";
            }

            // Fetching runs off the UI thread. The completed handler, not bg_DoWork, touches the
            // grid.
            System.ComponentModel.BackgroundWorker bg = new BackgroundWorker();

            bg.DoWork += new DoWorkEventHandler(bg_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);

            bg.RunWorkerAsync();
        }

        #endregion

        #region Event Methods

        #region Control

        /// <summary>
        /// Handles link clicks within web browser.
        /// <para>Cancels link clicks and redirects them to the default browser.</para>
        /// </summary>
        private void webBrowserTopicDetails_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Setting DocumentText and the reset path both navigate to about:blank, so that URL
            // must pass through or the pane would never show content.
            if (!e.Url.AbsoluteUri.Equals("about:blank"))
            {
                // Every other navigation is cancelled. Community links go through the login
                // helper; http, https and mailto open in the default browser; any other scheme is
                // dropped.
                e.Cancel = true;

                //If this is a GetSatisfaction or used to view the topic online then proceed by validating the login.
                if (e.Url.AbsoluteUri.Contains("http://community.calledor.com") 
                    || e.Url.AbsoluteUri.ToLower().Contains("getsatisfaction.com"))
                {
                    GetSatisfactionLoginHelper.DoLogin(User, e.Url.AbsoluteUri);
                    return;
                }

                //Send the user to the default browser.
                if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps || e.Url.Scheme == Uri.UriSchemeMailto)
                {
                    System.Diagnostics.Process.Start(e.Url.AbsoluteUri);
                }
            }
        }

        /// <summary>
        /// If the web browser got focus, force the contents to be cleared on the next mouse click.
        /// </summary>
        private void webBrowserTopicDetails_GotFocus(object sender, EventArgs e)
        {
            resetBrowser = true;
        }

        /// <summary>
        /// Updates the web browser with the current topic when the selection changes.
        /// </summary>
        private void gridTopics_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged also fires while the grid is empty or being rebound, when there is
            // no row to read.
            if (gridTopics.Rows.Count < 1 || gridTopics.SelectedCells.Count < 1)
                return;

            // With full-row selection and no multi-select, the first selected cell identifies the
            // one selected row. A non-Topic item gives null, which clears the pane.
            Topic selectedTopic = gridTopics.Rows[gridTopics.SelectedCells[0].RowIndex].DataBoundItem as Topic;

            UpdateWebBrowser(selectedTopic);
        }

        /// <summary>
        /// Handles clicks to the link colum.
        /// <para>Launches the default browser and navigates to the topic.</para>
        /// </summary>
        private void columnVisitWeb_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            Topic selectedTopic = gridTopics.Rows[gridTopics.SelectedCells[0].RowIndex].DataBoundItem as Topic;

            GetSatisfactionLoginHelper.DoLogin(User, selectedTopic.at_sfn);
        }

        /// <summary>
        /// Occurs when the login label link is clicked.
        /// </summary>
        private void linkLogIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetSatisfactionLoginHelper.DoLogin(User);
        }

        #endregion

        #region Background Worker

        /// <summary>
        /// After loading topics in the background, this updates the data source with the response.
        /// </summary>
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The result is null when bg_DoWork set none, as for created or followed topics
            // without a community ID. The grid then keeps its previous rows.
            // A failed fetch leaves the grid as it is; reading Result would rethrow the error.
            if (e.Error != null) return;
            TopicData resp = e.Result as TopicData;
            if (resp == null) return;

            topicBindingSource.DataSource = resp.data;
            // The grid is bound only here, after the first load completes.
            gridTopics.DataSource = topicBindingSource;
        }

        /// <summary>
        /// Loads topics in the background.
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            switch (TopicType)
            {
                case TopicDataType.UserCreatedTopics:
                    // Created and followed topics need the user's community ID. Recent topics need
                    // no user.
                    if (User != null && !string.IsNullOrEmpty(User.UniqueIDGetSatisfaction))
                    {
                        e.Result = GetSatisfactionHelper.GetCreatedTopics(MaxTopicsToLoad, User);
                    }
                    break;

                case TopicDataType.UserFollowedTopics:
                    if (User != null && !string.IsNullOrEmpty(User.UniqueIDGetSatisfaction))
                    {
                        e.Result = GetSatisfactionHelper.GetFollowedTopics(MaxTopicsToLoad, User);
                    }
                    break;

                case TopicDataType.RecentTopics:
                default:
                    e.Result = GetSatisfactionHelper.GetRecentTopics(MaxTopicsToLoad);
                    break;
            }
        }

        #endregion

        #endregion
    }
}
