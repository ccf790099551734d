/*
 * Settings form that edits the two custom user field labels.
 */
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Interfaces;

namespace LanbeLia.UserManagement.Forms
{
    /// <summary>
    /// Form that allows the setup of user labels 1 - 2
    /// </summary>
    public partial class UserSetupLabels : PersistentForm
    {
        public UserSetupLabels() : base(ApplicationGlobal.AdministrationSettings)
        {
            InitializeComponent();
        }

        public override void SetupBinding()
        {
            // Binds each text box to its named setting. The same settings supply the user-field
            // button texts in UserSetupLists.
            AddObjectLink(tbUserField1, "UserSetupUserField1");
            AddObjectLink(tbUserField2, "UserSetupUserField2");
        }
    }
}
