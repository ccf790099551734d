using System;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Controls;
using MelveTor;
using MelveTor.Security;
using MelveTor.Security.User;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using MelveTor.Tools.ActiveDirectory;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace LanbeLia.Dialog.Internal
{
  public partial class ChangeAutoLoginSetting : BRALANORForm
  {

    /// <summary>
    /// Reflects the checkbox, not the saved value; the background load overwrites it after OnLoad
    /// when the lookup returns.
    /// </summary>
    public bool AutoLogin
    {
      get { return cbAutoLoginForApplication.Checked; }
      set { cbAutoLoginForApplication.Checked = value; }
    }

    ApplicationType _ApplicationType;
    /// <summary>
    /// A negative id means no user: nothing is loaded, Cancel is hidden and Save only closes with
    /// OK.
    /// </summary>
    public int userId = -1;
    /// <summary>
    /// Also serves as a marker value in the verify worker's result; the completed handler compares
    /// against this same text to pick the no-AD warning.
    /// </summary>
    private string NO_AD_USER_STRING = "Warning: The program could not determine your active directory user name.  This setting will not appply unless the program can determine your active directory name.";


    private string FEATURE_NOT_ENABLED = "The administration setting for auto login is not enabled.  Please have an administrator turn the option on under the administration settings in order to enable this feature.";

    #region Constructors

    /// <summary>
    /// Edits one user's auto login flag for one application type.
    /// </summary>
    public ChangeAutoLoginSetting(int userId, string userName,
        ApplicationType applicationType, string applicationName)
      : base(true)
    {
      this.InitializeComponent();
      // With the admin setting AllowActiveDirectoryAutoLogin off, every control is made read-only.
      ControlTools.SetControlsReadOnly(this.Controls,
          !DataTools.ToType<bool>(Settings.ApplicationGlobal.AdministrationSettings.AllowActiveDirectoryAutoLogin));

      // Cancel is unlocked again so the dialog can still be closed while the rest stays read-only.
      btnCancel.ReadOnly = false;
      this.rtWarning.ForeColor = System.Drawing.Color.Red;
      this.rtWarning.OverrideCustomColorWithDefault = true;

      btnSave.Click += new EventHandler(btnSave_Click);
      btnCancel.Click += new EventHandler(btnCancel_Click);

      this.userId = userId;
      rtUserName.Text = userName;
      rtApplicationName.Text = applicationName;
      _ApplicationType = applicationType;
    }

    private void SaveAutoLogin()
    {
      // Only an Enterprise Administrator may change another user's setting, while anyone may
      // change their own; Cancel tells the caller nothing was saved.
      if (!Settings.ApplicationGlobal.User.EnterpriseAdministrator && (userId != Settings.ApplicationGlobal.User.Id))
      {
        BMessageBox.Show("Did not update auto login.  You must be an Enterprise Administrator in order to change another user's password.",
            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        DialogResult = DialogResult.Cancel;
        return;
      }

      // Makes sure a UserGroupAppSettings row for this user, application and database exists
      // before UpdateAutoLogin runs.
      AddMissingUserGroupAppSettings(userId);
      bool success = User.UpdateAutoLogin(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
          userId, (int)_ApplicationType, cbAutoLoginForApplication.Checked);
      if (success)
      {
        BMessageBox.Show("Auto login updated successfully!",
            "Auto Login Changed",
            MessageBoxButtons.OK, MessageBoxIcon.Information);
        DialogResult = DialogResult.OK;
      }
      else
      {
        BMessageBox.Show("Error:  Failed attempting to update auto login.",
            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        // None keeps a modal dialog open after a failed save, so the user can try again.
        DialogResult = DialogResult.None;
      }
    }

    /// <summary>
    /// Looks the row up by the same four columns the insert below writes, so a row it inserts is
    /// found on the next call. A new row starts with securityAccess 0 and allowAutoLogin false.
    /// </summary>
    private void AddMissingUserGroupAppSettings(long userId)
    {
      LorreviaProvider provider = LorreviaProviderFactory.GetProvider(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DBType);
      DataRow row = DataTools.GetDataRow(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
          "UserGroupAppSettings", string.Format("{0} AND {1} AND {2} AND {3}",
            provider.DelimitEqual("UserGroupAppSettings", "userOrGroupID", userId),
            provider.DelimitEqual("UserGroupAppSettings", "userOrGroup", 0),
            provider.DelimitEqual("UserGroupAppSettings", "application", (int)_ApplicationType),
            provider.DelimitEqual("UserGroupAppSettings", "databaseName", Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseName)
          ));
      if (row == null)
      {
        SqlInsertCommandString ins = new SqlInsertCommandString("UserGroupAppSettings",
            Settings.ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
        ins.AddField("userOrGroupID", userId);
        ins.AddField("userOrGroup", 0);
        ins.AddField("securityAccess", 0);
        ins.AddField("application", (int)_ApplicationType);
        ins.AddField("databaseName", Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseName);
        ins.AddField("allowAutoLogin", false);
        DataTools.ExecuteNonQuery(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ins.ToString());
      }
    }
    #endregion

    #region Private Functions

    /// <summary>
    /// The check runs on a worker; controls are touched only in the completed handler.
    /// </summary>
    private void VerifyUserMatchesWindowsLoginAsync()
    {
      MelveTor.Tools.BRALANORBackgroundWorker bg = new BRALANORBackgroundWorker(this);
      bg.DoWork += new System.ComponentModel.DoWorkEventHandler(verifyBG_DoWork);
      bg.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(verifyBG_RunWorkerCompleted);
      bg.RunWorkerAsync();
    }

    private void LoadAutoLoginAsync()
    {
      // With no user there is nothing to look up, and the checkbox keeps its designer value.
      if (userId < 0) return;

      MelveTor.Tools.BRALANORBackgroundWorker bg = new BRALANORBackgroundWorker(this);
      bg.DoWork += new System.ComponentModel.DoWorkEventHandler(bg_DoWork);
      bg.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
      bg.RunWorkerAsync();
    }

    #endregion

    #region Events

    /// <summary>
    /// The result is { doesNotMatch, Windows name or NO_AD_USER_STRING }. The feature-not-enabled
    /// text outranks both mismatch texts. A null result leaves the warning as it was.
    /// </summary>
    void verifyBG_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      string adUserName = string.Empty;
      bool doesNotMatch = false;
      if (e.Result != null)
      {
        object[] results = (object[])e.Result;
        doesNotMatch = DataTools.ToType<bool>(results[0]);
        adUserName = DataTools.ToType<string>(results[1]);
        if (doesNotMatch)
        {
          if (!DataTools.ToType<bool>(Settings.ApplicationGlobal.AdministrationSettings.AllowActiveDirectoryAutoLogin))
          {
            //warning text for feature not enabled
            rtWarning.Text = FEATURE_NOT_ENABLED;
          }
          else if (adUserName == NO_AD_USER_STRING)
          {
            //warning text
            rtWarning.Text = NO_AD_USER_STRING;
          }
          else
          {
            //warning text
            rtWarning.Text = "Warning: Your Windows login name (" + adUserName + ") does not match the current program user.  In order for this setting to apply, your program user name must match your Windows login name.";
          }
        }
        rtWarning.Visible = doesNotMatch;
      }
    }

    /// <summary>
    /// The program user name and the Windows account name are compared case-insensitively. A
    /// missing AD entry, an empty domain or any exception reports a mismatch carrying
    /// NO_AD_USER_STRING.
    /// </summary>
    void verifyBG_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      try
      {
        //check to see if username matches current windows account
        //if they do not match, show warning
        UserInfo currentUser = UserInfo.GetCurrentUser();
        string domain = currentUser.DomainName;
        if (currentUser.HasActiveDirectoryEntry
            && !string.IsNullOrEmpty(domain))
        {
          if (!Settings.ApplicationGlobal.User.Username.Equals(currentUser.Name,
              StringComparison.InvariantCultureIgnoreCase))
          {
            e.Result = new object[] { true, currentUser.Name };
          }
          else
          {
            e.Result = new object[] { false, currentUser.Name };
          }
        }
        else
        {
          e.Result = new object[] { true, NO_AD_USER_STRING };
        }
      }
      catch
      {
        e.Result = new object[] { true, NO_AD_USER_STRING };
      }

    }

    /// <summary>
    /// A null result leaves the checkbox unchanged.
    /// </summary>
    void bg_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      if (e.Result != null)
        cbAutoLoginForApplication.Checked = DataTools.ToType<bool>(e.Result);
    }

    void bg_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      e.Result = User.HasAutoLoginEnabled(Settings.ApplicationGlobal.AdministrationSettings.DbInfo,
          userId, (int)_ApplicationType);
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    void btnSave_Click(object sender, EventArgs e)
    {

      // With no user there is nothing to save, so the dialog closes and reports OK.
      if (userId < 0)
      {
        DialogResult = DialogResult.OK;
        this.Close();
        return;
      }
      SaveAutoLogin();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      LoadAutoLoginAsync();
      
      // The Windows login check runs only when the dialog shows the logged-in user's own entry.
      if (userId == Settings.ApplicationGlobal.User.Id) {
        VerifyUserMatchesWindowsLoginAsync();
      }
      if (userId < 0)
      {
        this.btnCancel.Visible = false;
        this.btnSave.Text = "&Close";
      }
    }
    #endregion
  }
}
