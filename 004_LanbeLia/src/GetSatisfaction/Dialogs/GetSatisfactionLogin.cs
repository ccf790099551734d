using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.GetSatisfaction;
using MelveTor.Interfaces;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Web;
using MelveTor.WebDataService;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace LanbeLia.GetSatisfaction.Dialogs
{
	public partial class GetSatisfactionLogin : BRALANORForm
	{
		readonly private string _WebServerAddress = "online-services.example";

		public string WebServerAddress
		{
			get { return _WebServerAddress; }
		}

		/// <summary>
		/// Where this dialog sends the user when they are done.
		/// </summary>
		private string ForumDestination = "http://community.vendor.example";

		private IGetSatisfactionUser User;

		private LorreviaProvider provider;

		/// <summary>
		/// GetSatisfactionLogin
		/// </summary>
		/// <param name="user"></param>
		/// <param name="forumLink">Where this dialog sends the user when they are done.</param>
		public GetSatisfactionLogin(IGetSatisfactionUser user, string forumLink)
		{
			InitializeComponent();

			if (!forumLink.IsNullOrEmpty())
			{
				ForumDestination = forumLink;
			}

			User = user;

			btnGetHelp.Click += new EventHandler(btnGetHelp_Click);

			if (ApplicationGlobal.ApplicationDatabaseSettings != null)
			{
				_WebServerAddress = ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexWebServiceAddress();
				provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType);
			}
			else
			{
				provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
			}
		}

		public GetSatisfactionLogin(IGetSatisfactionUser user)
			: this(user, string.Empty)
		{
		}

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            using (ProgressDialog prog = new ProgressDialog("Loading user details...", "Loading user details"))
            {
                prog.DisplayCancelButton = false;
                prog.Style = ProgressBarStyle.Marquee;
                prog.BackgroundWorker.DoWork += bg_DoWork;
                prog.BackgroundWorker.RunWorkerCompleted += bg_RunWorkerCompleted;

                //set the dialog parameters
                prog.ShowDialog();
            }
        }

		/// <summary>
		/// runs when the bacjground worker process is complete
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			bool redirect = false;

			ErrorResult<DataRow> result = e.Result as ErrorResult<DataRow>;

			if (result == null || !result.Success)
			{
				DisableControls();
				return;
			}

			// If there a result and the program's unique ID is not emtpy
			if (result.Success && result.Result != null && !User.UniqueIDGetSatisfaction.IsNullOrEmpty())
            {
				 
				string userEmail = DataTools.ToType<string>(result.Result["GetSatisfactionEmail"]);
				string userName = DataTools.ToType<string>(result.Result["GetSatisfactionName"]);
				string uniqueID = DataTools.ToType<string>(result.Result["GetSatisfactionId"]);
				string password = DataTools.ToType<string>(result.Result["GetSatisfactionPassword"]);

				if (uniqueID.Equals(User.UniqueIDGetSatisfaction)) //if the program's unique ID is the same as the returned result
				{
					//two ways to handle this depending on the current value of the username/email
					// if the current username is empty then load the value
					// if the current username is populated and has changed in our system, reset the current value
					if (User.EmailGetSatisfaction.IsNullOrEmpty() || (!userEmail.IsNullOrEmpty() && !User.EmailGetSatisfaction.Equals(userEmail, StringComparison.InvariantCultureIgnoreCase)))
					{
						User.EmailGetSatisfaction = userEmail;
					}

					if (User.UsernameGetSatisfaction.IsNullOrEmpty() || (!userName.IsNullOrEmpty() && !User.UsernameGetSatisfaction.Equals(userName, StringComparison.InvariantCultureIgnoreCase)))
					{
						User.UsernameGetSatisfaction = userName;
					}

					// the same is true for the cached password, however the password is extremely important
					// because you can't shut someone off from the site once they're on.
					if (User.PasswordGetSatisfaction.IsNullOrEmpty() || (!password.IsNullOrEmpty() && !User.PasswordGetSatisfaction.Equals(password)))
					{
						User.PasswordGetSatisfaction = password;
					}

					User.SaveGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);

					redirect = true;
				}
			}
			//if the result is success, we're not getting satisfaction settings and we're populated
			else if (result.Success && result.Result == null && !User.UniqueIDGetSatisfaction.IsNullOrEmpty() && !User.EmailGetSatisfaction.IsNullOrEmpty() && !User.UsernameGetSatisfaction.IsNullOrEmpty())
			{
				redirect = false;
			}
			else
			{
				User.InitializeFirstTimeGetSatisfactionUser(false);
				redirect = false;
			}


			ControlTools.AddObjectLink(tbUsername, "UsernameGetSatisfaction", User);
			ControlTools.AddObjectLink(tbEmail, "EmailGetSatisfaction", User);

			if (ApplicationGlobal.User != null && ApplicationGlobal.User.Username.Equals("bralanor", StringComparison.InvariantCultureIgnoreCase))
			{
				redirect = false;
			}

			if (redirect)
			{
				//goto the community if we succeeded
				VisitLink();

				//close the dialog if we successfully visited the page or loaded the information
				Close();
			}
        }


        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = LoadGetSatisfactionUser();
        }


		private void btnGetHelp_Click(object sender, EventArgs e)
		{
			// BRALANOR User
			// The 'BRALANOR'user name is reserved, when installing a JALTARO program most of the time we add the 'BRALANOR' user as it is 
			// the default user if no other user profiles are set up.  The get satisfacton object will instead use one of the users from the BRALANORUsers table
			// instead of BRALANOR
			if (ApplicationGlobal.User != null && ApplicationGlobal.User.Username.Equals("bralanor", StringComparison.InvariantCultureIgnoreCase))
			{
				const string info = "The user 'BRALANOR' is not permitted as a valid community user!  Please log into your JALTARO application as your own user to visit the online community.";
				const string title = "Invalid user info";

				var ball = BalloonTip.GetBallonTip();
				ball.Format(tbUsername, BalloonTipType.MessageBalloon, title, info, BalloonAlignment.BottomRight, BalloonTipIcon.Error);

				ball.Show();
				return;
			}

			// Blank Fields
			// Make sure the user has entered their email and username.  These are required to create a user in our community.
			if (tbEmail.Text.IsNullOrEmpty() || tbUsername.Text.IsNullOrEmpty())
			{
				const string info = "A valid email address and user name are required in order to log into the online community!";
				const string title = "Invalid user info";

				var ball = BalloonTip.GetBallonTip();
				ball.Format(tbUsername, BalloonTipType.MessageBalloon, title, info, BalloonAlignment.BottomRight, BalloonTipIcon.Error);

				ball.Show();
				return;
			}

			// Bad Username
			// The community software has a conflict with user names containing 'BRALANOR'
			if (tbUsername.Text.ToLower().Contains("bralanor"))
			{
				const string info = "Invalid user name provided!";
				const string title = "Invalid user info";

				var ball = BalloonTip.GetBallonTip();
				ball.Format(tbUsername, BalloonTipType.MessageBalloon, title, info, BalloonAlignment.BottomRight, BalloonTipIcon.Error);

				ball.Show();
				return;
			}

			string email = tbEmail.Text.ToLower();

			// Validate the email format
			if (!BRALANOREmailTools.IsValidEmail(email))
			{
				BalloonTip.Show(tbEmail, "Error", "You must enter a valid email address.");
				return;
			}

			if (email.Contains("@vendor.example") && ApplicationGlobal.License.LicenseType != MelveTor.LicenseType.BRALANOREmployee)//employees
			{
				BalloonTip.Show(tbEmail, "Error", "You may not use a JALTARO email address without being an employee.");
				return;
			}

			// Check to see if we need to verify the user's email address
			try
			{
				ErrorCode result = ValidateNordevexUser();
				if (!result.Success)
				{
					BMessageBox.Show(result.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

			}
			catch (NordevexUserException)
			{
				if (BMessageBox.ShowYesNoQuestion("This email address is already associated with an Online Community account.  Would you like to verify ownership of this email address now?", "Verify Email?", true) != DialogResult.Yes)
				{
					return;
				}

				ErrorCode result = ClaimNordevexUser();
				if (!result.Success)
				{
					BMessageBox.Show(result.Message);
					return;
				}
			}
			catch
			{
				BMessageBox.Show("An error occurred attempting to verify your email address.");
				return;
			}

			User.SaveGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);

			GetSatisfactionHelper.VerifyOrCreateGetSatisfactionUser(User, WebServerAddress, provider, false);

			VisitLink();

			//close the dialog if we successfully visited the page or loaded the information
			Close();
		}

		/// <summary>
		/// Tells you whether the user has the community id, user name and email needed to be redirected.
		/// </summary>
		/// <returns></returns>
		public bool IsReadyForRedirect()
		{
			if (!User.UniqueIDGetSatisfaction.IsNullOrEmpty() && !User.UsernameGetSatisfaction.IsNullOrEmpty() && !User.EmailGetSatisfaction.IsNullOrEmpty())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// When we receive feedBack from a program, we send the feedback to the Nordevex Web Service
		/// providing the following user information:
		///     1. User's Name (Get Satisfaction Username)
		///     2. User's Registered Email Address
		///     3. The User's Database Code, ID
		///     
		/// We also, store this information in a SQL database if the program is being a SQL program so the we are able to recall
		/// the values.  This lets us make the details of signing in invisible to the user after a successful log in.
		/// 
		/// If a program isn't on a network, or it's a simple program WITHOUT sql, (or if they delete a installation
		/// file causing the loss of this data) then it is possible for a user to login to get satisfaction and for the
		/// program to fail to save the information.
		/// 
		/// If the user ever logs in with the same email address and reports through that program, this dialog pops up and
		/// asks if they would like to claim the email address for this database.  If the answer is yes, then the email is
		/// sent to the current email on record and the user must enter the resulting string to claim that email address
		/// for that particular database.
		/// </summary>
		/// <returns></returns>
		private ErrorCode ClaimNordevexUser()
		{
			Guid myUniqueID = GuidTools.NewGuid();
			string verificationCode = GetClaimCode(myUniqueID.ToString());
			
			// load the matches from web services
			ErrorResult<WebStreamResponseAsDataSet> loadResults = GetSatisfactionHelper.GetNordevexUserMatches(User, WebServerAddress, provider);

			if (loadResults == null)
			{
				return new ErrorCode(false, "Error verifying email address.");
			}

			if (!loadResults.Success)
			{
				return new ErrorCode(false, loadResults.ErrorCode.Message);
			}

			if (loadResults.Result.DataSet.Tables["UserNames"].Rows.Count == 0)
			{
				return new ErrorCode(false, "Error verifying email address, could not load user.");
			}

			try
			{
				MelveTor.Tools.BRALANOREmailMessage message = null;
				StringBuilder sb = new StringBuilder();

				sb.Append("Please verify your email address by typing the following code into your JALTARO application:");
				sb.AppendFormat("\nVerification Code: {0}", verificationCode);
				sb.AppendFormat("\n\n(This verification code was sent based on a user request placed from the JALTARO {0} program in order to register this email address with our Online Community)", ApplicationGlobal.ApplicationConstants.ApplicationName);

				message = new MelveTor.Tools.BRALANOREmailMessage("JALTARO Community Email Verification", sb.ToString(), User.EmailGetSatisfaction, "NoReply@vendor.example");
				message.SMTPServerName = "mail.vendor.example";
				message.SMTPUserName = "<SMTP_USERNAME>";
				message.SMTPPassword = "<SMTP_PASSWORD>";

				var emailResult = message.SendEmailThroughSMTP();

				if (!emailResult.Success)
				{
					return new ErrorCode(false, "Failed to send verification email.");
				}

				using (GetValue gv = new GetValue("Enter Verification Code:", typeof(string)))
				{
					if (gv.ShowDialog() != DialogResult.OK)
					{
						return new ErrorCode(false);
					}

					if (!gv.Value.ToString().Equals(verificationCode, StringComparison.InvariantCultureIgnoreCase))
					{
						return new ErrorCode(false, "Verification code id not match!");
					}
				}


				string userEmail = DataTools.ToType<string>(loadResults.Result.DataSet.Tables["UserNames"].Rows[0]["GetSatisfactionEmail"]);
				string userName = DataTools.ToType<string>(loadResults.Result.DataSet.Tables["UserNames"].Rows[0]["GetSatisfactionName"]);
				string uniqueID = DataTools.ToType<string>(loadResults.Result.DataSet.Tables["UserNames"].Rows[0]["GetSatisfactionId"]);
				string password = DataTools.ToType<string>(loadResults.Result.DataSet.Tables["UserNames"].Rows[0]["GetSatisfactionPassword"]);

				if (uniqueID.IsNullOrEmpty())
				{
					return new ErrorCode(false, "Unable to load community id from existing user");
				}

				User.UniqueIDGetSatisfaction = uniqueID;

				if (!password.IsNullOrEmpty())
				{
					User.PasswordGetSatisfaction = password;
				}
				if (!userName.IsNullOrEmpty())
				{
					User.UsernameGetSatisfaction = userName;
				}
				if (!userEmail.IsNullOrEmpty())
				{
					User.EmailGetSatisfaction = userEmail;
				}

				return new ErrorCode(true);
			}
			catch (Exception ex)
			{
				return new ErrorCode(false, ex.Message);
			}
		}

		/// <summary>
		/// Jumble up a guid and pull out the first start characters to ensure that the person didn't accidentally select the wrong program...
		/// </summary>
		/// <param name="guidString"></param>
		/// <returns></returns>
		private string GetClaimCode(string guidString)
		{
			char[] guidArray = guidString.ToCharArray();
			guidArray = Array.FindAll(guidArray, c => char.IsLetterOrDigit(c));
			return new string(guidArray).SafeSubstring(8);
		}

		/// <summary>
		/// Simple verify that the email address is valid and matches the correct id in the databse
		/// </summary>
		/// <returns></returns>
		private ErrorCode ValidateNordevexUser()
		{
			// load the user record from web services
			ErrorResult<WebStreamResponseAsDataSet> loadResults = GetSatisfactionHelper.GetNordevexUserMatches(User, WebServerAddress, provider);

			if (loadResults != null && !loadResults.Success)
			{
				return loadResults.ErrorCode;
			}

			if (loadResults != null && loadResults.Result.DataSet != null &&
				loadResults.Result.DataSet.Tables["UserNames"].Rows.Count > 0)
			{
				throw new NordevexUserException("This email is already in use for our community, please select another email or contact customer support for assistance.");
			}

			return new ErrorCode(true);
		}

		private ErrorResult<DataRow> LoadGetSatisfactionUser()
		{
			IWebDataService client = null;
			try
			{
				// create the web service to query
				client = WebDataServiceTools.GetWebDataServiceClient(WebServerAddress);
				
				if (client == null)
				{
					return new ErrorResult<DataRow>(null, new ErrorCode(false, "An error occurred attempting to connect to web client."));
				}

				WebStreamResponseAsDataSet ds = null;

				bool success = User.LoadGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);

				if (!success)
				{
					return new ErrorResult<DataRow>(null, new ErrorCode(false, "Failed loading user community details"));
				}

				// If we do not have the Unique Identifider loaded then they need to log in via the website.
				if (!User.UniqueIDGetSatisfaction.IsNullOrEmpty())
				{
					ds = client.GS_LoadGetSatisfactionUserAccount(User.UniqueIDGetSatisfaction).AsDataSetResponse();

					if (!ds.ErrorCode.Success)
					{
						return new ErrorResult<DataRow>(null, new ErrorCode(false, "An error occurred attempting to connect to web client."));
					}

					if (ds.DataSet != null && ds.DataSet.Tables["UserNames"].Rows.Count > 0)
					{
						return new ErrorResult<DataRow>(ds.DataSet.Tables["UserNames"].Rows[0], new ErrorCode(true));
					}
				}

				return new ErrorResult<DataRow>(null, new ErrorCode(true));
			}
			catch (Exception ex)
			{
				return new ErrorResult<DataRow>(null, new ErrorCode(false, "An error occurred attempting to log in:\n" + ExceptionTools.GetExceptionDetailsString(ex, null)));
			}
			finally
			{
				WebDataServiceTools.CloseWebDataServiceClient(client);
			}
		}

		private void DisableControls()
		{
			tbEmail.Enabled = false;
			tbUsername.Enabled = false;
		}

		/// <summary>
		/// Deligate to fire off a visit in the browser to the customer's desired location
		/// </summary>
		private void VisitLink()
		{
			if (!ForumDestination.IsNullOrEmpty())
			{
				string redirect = GetSatisfactionHelper.GetRedirectPageUrl(ForumDestination, User);
				Process.Start(redirect);
			}
		}
	}
}
