/*
 * Edits the Active Directory auto-login settings held in ApplicationGlobal.AdministrationSettings:
 * the constructor gives the radio pair numeric values, then SetupBinding ties control enabling to
 * other controls and links each editor to a named setting.
 */
using LanbeLia.Settings;
using MelveTor.Settings;
using System;
using System.Windows.Forms;

namespace LanbeLia.UserManagement.Forms
{
    public partial class ActiveDirectorySetupForm : Dialog.Base.PersistentForm
    {
        #region Constructors
        public ActiveDirectorySetupForm() : base(true, ApplicationGlobal.AdministrationSettings)
        {
            InitializeComponent();

            // Runs after InitializeComponent so these numbers replace the designer's text values.
            rbDoNotUse.Value = 0;
            rbUse.Value = 1;
        }
        #endregion

        #region Methods
        public override void SetupBinding()
        {
            // Every domain option greys out unless auto-login is chosen.
            bWinGroupBox1.DataBindings.Add("Enabled", rbUse, "Checked");

            tbDomainName.DataBindings.Add("Enabled", ckRequireDomainMatch, "Checked");

            AddObjectLink(rbDoNotUse, "AllowActiveDirectoryAutoLogin");
            AddObjectLink(ckRequireDomainMatch, "RequireActiveDirectoryDomainMatch");
            AddObjectLink(tbDomainName, "RequiredDomainName");
            AddObjectLink(ckCheckActiveDirectoryUserPassword, "CheckActiveDirectoryUserPassword");
        }
        #endregion
    }
}
