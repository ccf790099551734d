/*
 * Shows a modal challenge-response dialog. A random hint is displayed, and the user must type the
 * code that Passwords.GetUtilityCode derives from UtilityName and that hint or, when allowed, the
 * current internal password built from the administration settings' database info. btnOk_Click
 * checks the entry; on a match it records success in _EnteredValidPassword and closes, otherwise
 * it counts the failure and gives up after the third. Under an internal license two extra links
 * appear: one computes the code for a hint typed in, the other closes the dialog, marking success.
 * VerifyTechSupportPassword wraps building the form, showing it and reading the result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using MelveTor.Security.User;
using MelveTor.Settings;

using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Internal
{
  public partial class VerifyTechSupportPasswordForm : BRALANORForm
  {
    /// <summary>
    /// Random challenge in 0..9999, fixed for the life of the form and combined with UtilityName to
    /// get the expected code.
    /// </summary>
    Int32 Hint;
    /// <summary>
    /// Wrong entries made on this form instance.
    /// </summary>
    Int32 FailedAttemptCount;

    /// <summary>
    /// Name used to derive the code when the constructor receives null or empty.
    /// </summary>
    String UtilityName = "Tech Support Utility";
    Boolean _allowBypassCode = true;

    Boolean _EnteredValidPassword;
    public Boolean EnteredValidPassword
    {
      get
      {
        return _EnteredValidPassword;
      }
    }

    public VerifyTechSupportPasswordForm()
    {
      InitializeForm();
    }
    public VerifyTechSupportPasswordForm(String utilityName, Boolean allowBypassCode = true)
    {
      if (!String.IsNullOrEmpty(utilityName))
        UtilityName = utilityName;

      _allowBypassCode = allowBypassCode;

      InitializeForm();
    }

    void InitializeForm()
    {
      InitializeComponent();

      this.btnOk.Click += new EventHandler(btnOk_Click);
      this.btnCancel.Click += new EventHandler(btnCancel_Click);
      this.linkGetPassword.LinkClicked += new LinkLabelLinkClickedEventHandler(linkGetPassword_LinkClicked);
      this.linkBypass.LinkClicked += new LinkLabelLinkClickedEventHandler(linkBypass_LinkClicked);


      Random r = new Random();

      // r.Next() is never negative, so the modulo gives 0..9999; for example 42 is shown as 00042.
      Hint = r.Next() % 10000;
      rtHint.Text = String.Format("{0:00000}", Hint);

      // Both helper links start hidden and disabled in the designer and are turned on only here,
      // for internal licenses.
      if (IsInternalLicense())
      {
        linkBypass.Visible = linkBypass.Enabled = true;
        linkGetPassword.Visible = linkGetPassword.Enabled = true;
      }
    }

    bool IsInternalLicense()
    {
      return ApplicationGlobal.License != null && (ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.InternalDebug || ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.InternalRetail);
    }

    void linkBypass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The flag is set only if the license is still internal at click time, yet the dialog closes
      // with OK either way, so callers read EnteredValidPassword rather than DialogResult.
      if (IsInternalLicense())
      {
        _EnteredValidPassword = true;
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    void linkGetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Asks for a hint, such as the number another copy of this dialog shows, and displays the
      // code the same derivation gives for it under this form's UtilityName.
      using (GetValue gv = new GetValue("Tech. Support Utility Hint", "00000") { })
      {
        gv.ShowDialog();
        if (gv.DialogResult == DialogResult.OK)
        {
          Int32 hint = gv.Value.ToType<Int32>();
          {
            String code = Passwords.GetUtilityCode(UtilityName, hint);
            String msg = string.Format("Customer Utility Code: {0}", code);

            BMessageBox.Show(msg, "Utility Code", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
        }
      }
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
      _EnteredValidPassword = false;
      DialogResult = DialogResult.Cancel;
      Close();
    }

    void btnOk_Click(object sender, EventArgs e)
    {
      /* Properly Generated Password? */

      String properCode = Passwords.GetUtilityCode(UtilityName, Hint);
      
      /* Internal Bypass password */
      String bypassCode = Passwords.GetCurrentInternalPassword(((BaseSettings<AdministrationSettings>)ApplicationGlobal.AdministrationSettings).DbInfo);

      // Case-insensitive match against either code; the internal password counts only when the
      // constructor allowed it.
      if (tbPassword.Text.Equals(properCode, StringComparison.InvariantCultureIgnoreCase) 
          || (_allowBypassCode && tbPassword.Text.Equals(bypassCode, StringComparison.InvariantCultureIgnoreCase) )
          )
      {
        _EnteredValidPassword = true;
        DialogResult = DialogResult.OK;
        Close();
      }
      else
      {
        FailedAttemptCount++;

        tbPassword.ShowBalloonTip("Code is not valid", "Error", BalloonAlignment.BottomRight, BalloonTipIcon.Error);

        // None keeps the modal form open for another try.
        DialogResult = DialogResult.None;
        _EnteredValidPassword = false;

        // The count reaches 3 on the third wrong entry, which closes the dialog as cancelled with
        // the flag false.
        if ( FailedAttemptCount > 2)
        {
          BMessageBox.Show("Maximum number of attempts exceeded!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          DialogResult = DialogResult.Cancel;
          Close();
        }
      }
    }

    /// <summary>
    /// Returns true only after a matching code or an internal bypass; cancelling or closing the
    /// window leaves the default false.
    /// </summary>
    public static bool VerifyTechSupportPassword(String supportToolName, Boolean allowBypassCode = true)
    {
      using (VerifyTechSupportPasswordForm password= new VerifyTechSupportPasswordForm(supportToolName, allowBypassCode))
      {
        password.ShowDialog();
        return password.EnteredValidPassword;
      }
    }
  }
}
