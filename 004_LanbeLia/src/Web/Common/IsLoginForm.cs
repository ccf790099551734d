/*
 * Login dialog that checks a user name and password against a web data service and reports the
 * outcome through Success and Credentials. Pressing Return in the password box or clicking Login
 * runs AttemptLogin. AttemptLogin validates the user name and then shows a marquee progress dialog
 * whose background worker calls the service. DoWork chooses one of three login calls, stores the
 * credentials and hands a LoginWebResult to RunWorkerCompleted. RunWorkerCompleted closes the form
 * on success and otherwise shows a balloon tip or a message box. The three-argument constructor
 * turns on the application-admin check, which then requires a positive unit id.
 */
using System;
using System.Windows.Forms;

using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.WebDataService;
using MelveTor.Tools;

using Microsoft.SqlServer.Management.Common;

namespace LanbeLia.Web.Common
{
    /// <summary>
    /// Login window for IS/OR
    /// </summary>
    public partial class IsLoginForm : Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Set only by the admin constructor and only read on the admin login path.
        /// </summary>
        private readonly ApplicationType _ApplicationType;
        private readonly bool _CheckApplicationAdmin;

        /// <summary>
        /// Stays null unless the admin constructor supplies a unit.
        /// </summary>
        private int? _UnitId;

        /// <summary>
        /// Becomes true only when the service reports success. Cancel or a failed attempt leaves it
        /// false.
        /// </summary>
        private bool _Success;
        private UserCredentials _Credentials;

        private string UserName { get { return tbUserName.Text; } }

        /// <summary>
        /// If this is passed true, only check basic authentication on Web Services (rather than officer admin).
        /// </summary>
        public bool CheckBasicAuthOnly { get; set; }

        /// <summary>
        /// True if the login was completed successfully
        /// </summary>
        public bool Success { get { return _Success; } }

        /// <summary>
        /// The user credentials for the user that was logged in
        /// </summary>
        public UserCredentials Credentials { get { return _Credentials; } }

        /// <summary>
        /// Default service address. The constructor replaces it when a non-empty address is passed,
        /// and the parameterless constructor keeps it.
        /// </summary>
        private readonly string _WebServerAddress = "login-server.example";
        public string WebServerAddress { get { return _WebServerAddress; } }

        public IsLoginForm() : this(string.Empty) { }

        /// <summary>
        /// Login requiring unit administrator access
        /// </summary>
        /// <param name="webServerAddress"></param>
        /// <param name="applicationType"></param>
        /// <param name="unitId"></param>
        public IsLoginForm(string webServerAddress, ApplicationType applicationType, int unitId) : this(webServerAddress)
        {
            // Runs after the one-argument constructor body has built the controls.
            _ApplicationType = applicationType;
            _UnitId = unitId;
            _CheckApplicationAdmin = true;
        }

        public IsLoginForm(string webServerAddress)
        {
            CheckBasicAuthOnly = false;

            InitializeComponent();

            if (! string.IsNullOrEmpty(webServerAddress))
            {
                _WebServerAddress = webServerAddress;
            }

            // Shows the logo from resources, hooks Return handling on the password box, and gives
            // the user name box focus.
            pictureLogo.Image = Resource.NORDEVEXLogo;
            tbPassword.KeyPress += tbPassword_KeyPress;
            tbPassword.IgnoreForceCaps = true;
            tbUserName.Focus();
        }

        void tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Return key goes on to a login attempt.
            if (e.KeyChar != DataTools.ToType<char>(Keys.Return) || e.KeyChar != DataTools.ToType<char>(Keys.Return))
            {
                return;
            }

            // While the password box is in edit mode, Return does nothing here.
            if (tbPassword.EditMode)
            {
                return;
            }

            AttemptLogin();
        }

        void btnLogin_Click(object sender, EventArgs e)
        {
            AttemptLogin();
        }

        void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A missing result leaves the form open without any message.
            LoginWebResult result = e.Result as LoginWebResult;
            if (result == null) { return; }

            if (result.success)
            {
                _Success = true;
                Close();
            }
            else
            {
                // A failure with no error text is shown as a no-access balloon on the user name
                // box. Any error text goes to a message box instead.
                if (string.IsNullOrEmpty(result.errorMessage))
                {
                    // show in a balloontip
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(tbUserName, BalloonTipType.MessageBalloon, "Login Failed", "You do not have access to this application", BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                }
                else
                {
                    BMessageBox.ShowError(result.errorMessage);
                }
            }
        }


        void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The result is created up front so that every failure path can put its message into
            // it.
            var result = new LoginWebResult();

            IWebDataService wds = null;
            try
            {
                try
                {
                    // If no client can be obtained, the worker returns early with a combined error
                    // message. The finally block still runs with wds null.
                    wds = MelveTor.Web.WebDataServiceTools.GetWebDataServiceClient(this.WebServerAddress);
                }
                catch (Exception ex)
                {
                    result.errorMessage = new ErrorCode(false, "Failed to retrieve web data service client", ex.Message).GetCombinedErrorString();
                    e.Result = result;
                    return;
                }

				if (_CheckApplicationAdmin)
				{
					// if the unit ID is null, it may cause problems with the login stored procedure
					//  so error out here
					if (!_UnitId.HasValue || _UnitId <= 0)
					{
						// The outer catch turns this exception into error text, so it reaches the
						// user through the completed handler.
						throw new InvalidArgumentException("To check if a user is an application admin on IS, you must pass in the unit ID.");
					}
				}

                // The admin path takes precedence. With the admin constructor and unit 5,
                // CheckBasicAuthOnly is ignored.
                if (_CheckApplicationAdmin && _UnitId.HasValue)
                {
                    // requires admin access
                    result = wds.AttemptInitialLoginWithApplicationAdminAuthentication(tbUserName.Text, tbPassword.Text, (int)_ApplicationType, _UnitId.Value);
                }
                else if (CheckBasicAuthOnly)
                {
                    // just check basic authentication
                    result = wds.AttemptInitialLoginWithBasicAuthentication(tbUserName.Text, tbPassword.Text);
                }
                else
                {
                    result = wds.AttemptInitialLogin(tbUserName.Text, tbPassword.Text);
                }
                // Credentials are taken from whatever the service returned, whether or not the
                // login succeeded.
                _Credentials = result.Credentials;

				// just in case
                if (_Credentials != null)
				{
					// A missing application type is filled from the global settings when they
					// define one.
					if (!_Credentials.ApplicationType.HasValue && LanbeLia.Settings.ApplicationGlobal.ApplicationConstants != null && LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.UNDEFINED)
					{
						_Credentials.ApplicationType = LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType.ToType<int>();
					}
				}
					
                e.Result = result;
            }
            catch (Exception ex)
            {
                // Any other exception becomes error text with its details. e.Result is therefore
                // set on every path.
                result.errorMessage = "An error occurred attempting to log in:\n" +
                                      ExceptionTools.GetExceptionDetailsString(ex);
                e.Result = result;
            }
            finally
            {
                MelveTor.Web.WebDataServiceTools.CloseWebDataServiceClient(wds);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching Success, so callers see false.
            Close();
        }

        private void AttemptLogin()
        {

            // validate
            if (string.IsNullOrEmpty(UserName))
            {
                // An empty user name shows a balloon and makes no service call. An empty password
                // is still sent.
                BalloonTip tip = BalloonTip.GetBallonTip();
                tip.Format(tbUserName, BalloonTipType.MessageBalloon, "Error", "You must enter a user name", BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                tip.Show();
                return;
            }

            // The worker handlers are attached before ShowDialog. The progress dialog is disposed
            // once ShowDialog returns.
            using (var pd = new Dialog.Common.ProgressDialog("Validating login credentials...", "Login"))
            {
                pd.Style = ProgressBarStyle.Marquee;
                pd.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);
                pd.BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
                pd.ShowDialog();
            }
        }
    }
}
