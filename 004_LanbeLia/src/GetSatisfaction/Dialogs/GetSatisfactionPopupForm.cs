/*
 * Shows a popup where a user browses support-community topics of a chosen type, with links to
 * visit the site, change community settings, request a support call or open a help video. The
 * constructor shows either the topic layout or a shutdown message, depending on
 * GetSatisfactionConstants.CommunityIsShutdown, then fills the topic-type combo and wires the
 * handlers. OnLoad reloads user settings, links the combo to a stored setting and loads topics.
 * OnShown starts a BackgroundWorker that loads the user's account data, and its completion decides
 * whether the settings link is shown. Committing a new combo value reloads the topics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using MelveTor;
using MelveTor.Tools;
using MelveTor.GetSatisfaction;
using MelveTor.GetSatisfaction.DataEntities;
using MelveTor.Interfaces;
using System.ComponentModel;
using LanbeLia.UserInterface;

namespace LanbeLia.GetSatisfaction.Dialogs
{
    [ExcludeFormFromStack]
    public partial class GetSatisfactionPopupForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Set from the constructor argument and passed to topic loading, login, the settings
        /// dialog and the background account load, which fills it on a worker thread.
        /// </summary>
        private IGetSatisfactionUser User;

        public GetSatisfactionPopupForm(IGetSatisfactionUser user) : base()
        {
            InitializeComponent();

            // Exactly one of the two groups is visible: the topic table when the community is
            // running, and the logo plus message when it is shut down.
            tlpMainTable.Visible = tlpMainTable.Enabled = !GetSatisfactionConstants.CommunityIsShutdown;
            pbLogo.Visible = lblShutdownMessage.Visible = GetSatisfactionConstants.CommunityIsShutdown;
            lblShutdownMessage.Text = "BRADETEC's priority has always been unparalleled customer service. We attempted to expand that service by creating the BRADETEC Online Community. The Community's goal was to increase our customers' ability to interact and exchange ideas with each other. Over the last several months, the site has not gone in the direction we envisioned. Because of this, we have decided to suspend the BRADETEC Online Community and continue to focus our resources on what has always worked: easily accessed customer support and periodic User Groups.";

            if (GetSatisfactionConstants.CommunityIsShutdown)
            {
                // The hidden main table sits in the 90 percent row, so making that row AutoSize
                // lets the message row (10 percent) take the spare height.
                tlpOuterLayout.RowStyles[tlpOuterLayout.GetRow(tlpMainTable)].SizeType = SizeType.AutoSize;
                tlpOuterLayout.RowStyles[tlpOuterLayout.GetRow(tlpMainTable)].Height = 100;
            }
            else
            {
                // With the community running, the logo row and the message row become AutoSize so
                // their hidden controls collapse and the main table's percent row fills the form.
                tlpOuterLayout.RowStyles[tlpOuterLayout.GetRow(lblShutdownMessage)].SizeType = SizeType.AutoSize;
                tlpOuterLayout.RowStyles[tlpOuterLayout.GetRow(pbLogo)].SizeType = SizeType.AutoSize;
                tlpOuterLayout.RowStyles[tlpOuterLayout.GetRow(lblShutdownMessage)].Height = 0;
                tlpOuterLayout.RowStyles[tlpOuterLayout.GetRow(pbLogo)].Height = 0;
            }

            // Applies the row style changes made above.
            tlpOuterLayout.PerformLayout();

            pbSearch.Image = GetSatisfactionResources.srch_24x24;
            pbWeb.Image = Resource.UserForum;
            pbHelpVid.Image = GetSatisfactionResources.cam_64x64;

            Owner = LanbeLia.Settings.ApplicationGlobal.MainForm.ParentForm;
            User = user;
            // ReloadTopics casts the selected index straight to TopicDataType, so the combo items
            // must follow the enum's value order and IndexBased keeps the combo working by index.
            comboTopicType.Items.AddRange(StringTools.GetEnumDescriptions(typeof(TopicDataType)).ToArray());
            comboTopicType.IndexBased = true;
            comboTopicType.SelectedIndex = 0;
            CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(GetSatisfactionPopupForm_CommitControlData);
            linkVisitSite.LinkClicked += new LinkLabelLinkClickedEventHandler(linkVisitSite_LinkClicked);
            linkSupportRequest.LinkClicked += new LinkLabelLinkClickedEventHandler(linkSupportRequest_LinkClicked);
            linkMySettings.LinkClicked += new LinkLabelLinkClickedEventHandler(linkMySettings_LinkClicked);
            linkHelpVideo.Click += new EventHandler(linkHelpVideo_Click);
            btnClose.Click += new EventHandler(btnClose_Click);

            // Set knowledge base name in title, if applicable
            string kbName = MelveTor.ApplicationTypeStrings.GetAbbreviationString(LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType);
            if (!kbName.IsNullOrEmpty())
            {
                this.Text = this.Text + " - " + kbName;
            }
            // Replaces the fifth enum description, so the enum needs at least five values; with an
            // empty kbName the text reads "Recent  Topics" with two spaces.
            comboTopicType.Items[4] = string.Format("Recent {0} Topics", kbName);

            //Disable Support Request if user doesn't have permissions for the HelpMenu
            if (!LanbeLia.Security.SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.HelpMenu.RequestHelp, false))
            {
                linkSupportRequest.Visible = false;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Persists the user settings, including the combo value linked in OnLoad, each time
            // the form closes.
            MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings);
            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Settings are reloaded before the combo is linked to the stored key, and topics load
            // only after that link, using whatever index the combo then holds.
            MelveTor.Settings.BaseSettingsManager.Load(LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings);
            ControlTools.AddObjectLink(comboTopicType, "GetSatisfactionLastSelectedPopulation", LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings);
            ReloadTopics();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The account lookup starts only after the form is shown, so the network and database
            // work does not delay the first display.
            LoadGetSatisfactionDataAsync();
        }

        /// <summary>
        /// Walks the control tree recursively and applies the overridden dark colors by control
        /// type, where only the first matching branch applies to a given control; each call also
        /// sets the form's own back color, whatever control is passed in.
        /// </summary>
        private void SetBackColors(Control control)
        {
            this.BackColor = System.Drawing.Color.DarkSlateGray;
            foreach (Control c in control.Controls)
            {
                if (c is BTableLayoutPanel)
                {
                    (c as BTableLayoutPanel).OverrideCustomColorWithDefault = true;
                    c.BackColor = OverriddenBackColor;
                }
                else if (c is BReadOnlyField)
                {
                    (c as BReadOnlyField).OverrideCustomBackColorWithDefault = true;
                    (c as BReadOnlyField).OverrideCustomColorWithDefault = true;
                    c.ForeColor = OverriddenReadOnlyFontColor;
                    c.BackColor = OverriddenBackColor;
                }
                else if (c is BLinkLabel)
                {
                    (c as BLinkLabel).OverrideCustomBackColorWithDefault = true;
                    (c as BLinkLabel).OverrideLinkColor = true;
                    (c as BLinkLabel).LinkColor = OverriddenLinkFontColor;
                    c.BackColor = OverriddenBackColor;
                }
                else if (c is BLabel)
                {
                    (c as BLabel).OverrideCustomBackColorWithDefault = true;
                    (c as BLabel).OverrideCustomColorWithDefault = true;
                    (c as BLabel).ForeColor = OverriddenLabelFontColor;
                    (c as BLabel).DefaultColorWhenEnabled = OverriddenLabelFontColor;
                    c.BackColor = OverriddenBackColor;
                }
                // Recurses into any container, so nested tables and their children are also
                // recolored.
                if (c.Controls.Count > 0)
                {
                    SetBackColors(c);
                }
            }
        }

        #region Topic Bar

        private void ReloadTopics()
        {
            // The index maps to the enum value, e.g. index 0 gives the first TopicDataType value.
            searchTopics.TopicType = (TopicDataType)comboTopicType.SelectedIndex;
            searchTopics.LoadTopics(User);
        }

        #endregion

        #region GetSatisfaction Account Info Async

        private void LoadGetSatisfactionDataAsync()
        {
            // DoWork runs on a thread-pool thread, and RunWorkerCompleted comes back on the UI
            // thread because the worker is started from it, so the completion handler may touch
            // controls.
            System.ComponentModel.BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += new DoWorkEventHandler(bg_LoadGetSatInfo);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_GetSatInfoLoaded);
            bg.RunWorkerAsync();
        }

        #endregion

        private void linkHelpVideo_Click(object sender, EventArgs e)
        {
            // Opens the help page through the shell, which uses the default browser.
            System.Diagnostics.Process.Start("http://www.calledor.com/GetSatisfaction.aspx");
        }


        private void linkMySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The current settings are written out before the modal settings dialog runs.
            MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings);
            using (OnlineCommunitySettingsForm f = new OnlineCommunitySettingsForm(User))
            {
                f.ShowDialog();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkSupportRequest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from creating or showing the request dialog is shown in an error box
            // and does not escape the click handler.
            try
            {
                using (LanbeLia.Dialog.Internal.RequestHelpForm f = new LanbeLia.Dialog.Internal.RequestHelpForm())
                {
                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("An error occurred while attempting to submit help request", ex);
            }
        }

        #region Events


        private void GetSatisfactionPopupForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            // Commits from other controls are ignored, so only a topic-type change triggers a
            // reload.
            if (control == comboTopicType)
            {
                ReloadTopics();
            }
        }

        private void pbAvatar_Click(object sender, EventArgs e)
        {
            string link = GetSatisfactionHelper.GetProfileUrl(User);
            // Logs the user in with the profile page as the target link.
            GetSatisfactionLoginHelper.DoLogin(User, link);
        }


        private void linkVisitSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Logs in without a target link.
            GetSatisfactionLoginHelper.DoLogin(User);
        }

        #endregion

      

        #region Events


        private void bg_GetSatInfoLoaded(object sender, RunWorkerCompletedEventArgs e)
        {
            bool canUpdate = false;

            // Reading Result after the worker failed would rethrow its error, so Error is checked
            // first; a failure or an early return both yield a null Person.
            Person p = e.Error == null ? e.Result as Person : null;
            if (p != null)
            {
                canUpdate = true;
            }

            // A stored email or username also enables the link, even when the Person lookup
            // returned nothing, for example when no database info was available.
            if (!User.EmailGetSatisfaction.IsNullOrEmpty() || !User.UsernameGetSatisfaction.IsNullOrEmpty())
            {
                canUpdate = true;
            }
            linkMySettings.Visible = canUpdate;  //if the user has a GetSatisfaction identity then we can give them some button access
        }

        private void bg_LoadGetSatInfo(object sender, DoWorkEventArgs e)
        {
            // Without administration settings or database info, the worker ends at once and leaves
            // Result null.
            if (LanbeLia.Settings.ApplicationGlobal.AdministrationSettings == null || LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo == null)
            {
                return;
            }

            // Fills the user's stored identity, which the completion handler checks afterwards.
            User.LoadGetSatisfactionUser(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo);

            if (!User.EmailGetSatisfaction.IsNullOrEmpty())
            {
                // The Person is looked up only by email, so a user who has only a username gets a
                // null result here.
                MelveTor.GetSatisfaction.DataEntities.Person p = MelveTor.GetSatisfaction.GetSatisfactionHelper.GetPersonInfo(User.EmailGetSatisfaction);
                e.Result = p; //caching our result for display no need to request it twice
            }
            else
            {
                e.Result = null; //no result to show
            }
        }


        #endregion
    }
}
