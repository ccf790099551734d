/*
 * Shows the current user's community account and binds four user settings to controls. On load it
 * reloads the settings and the user's community data, then fills in the name and email. If the
 * user has no unique ID, it shows the sign-in link and disables the account panel. Otherwise it
 * hides the link and starts a background worker that fetches the person record, and the worker's
 * completion handler sets the avatar. The links open the password dialog or log in, optionally to
 * the profile URL, and closing saves the user settings.
 */
using System;
using System.Windows.Forms;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.GetSatisfaction;
using MelveTor.Interfaces;
using MelveTor.GetSatisfaction.DataEntities;
using System.ComponentModel;
using LanbeLia.UserInterface;
using LanbeLia.Settings;

namespace LanbeLia.GetSatisfaction.Dialogs
{
    public partial class OnlineCommunitySettingsForm : LanbeLia.Dialog.Base.BRALANORForm 
    {
        /// <summary>
        /// Set once in the constructor and shared by every handler; it is reloaded both in OnLoad
        /// and on the worker thread in bg_LoadGetSatInfo.
        /// </summary>
        private IGetSatisfactionUser User;
        public OnlineCommunitySettingsForm( IGetSatisfactionUser user )
            : base()
        {
            // The controls are created here, so the event wiring below must come after this call.
            this.InitializeComponent();
            this.User = user;
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.linkChangePassword.LinkClicked += new LinkLabelLinkClickedEventHandler(linkChangePassword_LinkClicked);
            this.linkSignInFirstTime.LinkClicked += new LinkLabelLinkClickedEventHandler(linkSignInFirstTime_LinkClicked);
            this.linkViewProfile.LinkClicked += new LinkLabelLinkClickedEventHandler(linkViewProfile_LinkClicked);
        }

        private void linkChangePassword_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ShowDialog is modal, so the using block disposes the dialog only after the user
            // closes it.
            using (ChangeCommunityPassword changePw = new ChangeCommunityPassword(this.User))
            {
                changePw.ShowDialog();
            }
        }

        private void linkSignInFirstTime_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetSatisfactionLoginHelper.DoLogin(this.User);
        }

        private void linkViewProfile_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            String profileUrl = GetSatisfactionHelper.GetProfileUrl(this.User);
            GetSatisfactionLoginHelper.DoLogin(this.User, profileUrl);
        }

        private void btnClose_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// An error or a null result, such as an empty community email, simply leaves the avatar
        /// box empty.
        /// </summary>
        private void bg_GetSatInfoLoaded(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                return;
            }
            Person person = e.Result as Person;
            if (person != null)
            {
                // The designer sets WaitOnLoad, so the image at this URL is fetched synchronously
                // when the location is assigned.
                this.pbAvatar.ImageLocation = person.avatar_url_large;
            }
        }

        private void bg_LoadGetSatInfo(Object sender, DoWorkEventArgs e)
        {
            // If either settings object is missing, e.Result stays null and the completion handler
            // changes nothing.
            if (ApplicationGlobal.AdministrationSettings != null && ApplicationGlobal.AdministrationSettings.DbInfo != null)
            {
                this.User.LoadGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);
                if (!this.User.EmailGetSatisfaction.IsNullOrEmpty())
                {
                    Person person = GetSatisfactionHelper.GetPersonInfo(this.User.EmailGetSatisfaction);
                    e.Result = person;
                }
                else
                {
                    e.Result = null;
                }
            }
        }

        #region BaseForm Overrides

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Saves the setting values that the linked controls wrote into UserApplicationSettings
            // while the dialog was open.
            BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Loading before the object links are added lets the controls start with the stored
            // values.
            BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);

            this.User.LoadGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);

            this.rtEmail.Text = this.User.EmailGetSatisfaction.ToType<String>();
            this.rtUserName.Text = this.User.UsernameGetSatisfaction.ToType<String>();

            // An empty unique ID is treated as a user who has never signed in to the community.
            if (this.User.UniqueIDGetSatisfaction.IsNullOrEmpty())
            {
                this.linkSignInFirstTime.Enabled = true;
                this.linkSignInFirstTime.Visible = true;
                this.gpAccountDetails.Enabled = false;
            }
            else
            {
                this.linkSignInFirstTime.Enabled = false;
                this.linkSignInFirstTime.Visible = false;
                BackgroundWorker bg = new BackgroundWorker();
                bg.DoWork += new DoWorkEventHandler(this.bg_LoadGetSatInfo);
                bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bg_GetSatInfoLoaded);
                bg.RunWorkerAsync();
            }

            // Each control is linked to the named property of UserApplicationSettings, which
            // OnClosing then persists.
            ControlTools.AddObjectLink(this.nbSeconds, "GetSatisfactionRefreshSeconds", ApplicationGlobal.UserApplicationSettings);
            ControlTools.AddObjectLink(this.cbAutoRefresh, "GetSatisfactionAutoRefresh", ApplicationGlobal.UserApplicationSettings);
            ControlTools.AddObjectLink(this.cbShowAllResults, "GetSatisfactionShowAllResults", ApplicationGlobal.UserApplicationSettings);
            ControlTools.AddObjectLink(this.cbSkipToSite, "GetSatisfactionSkipToWeb", ApplicationGlobal.UserApplicationSettings);


            // The seconds box follows the checkbox, so unchecking auto refresh disables nbSeconds
            // and checking it enables the box again.
            this.nbSeconds.DataBindings.Add("Enabled", this.cbAutoRefresh, "Checked");

        }

        #endregion
    }
}
