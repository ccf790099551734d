using System;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.GetSatisfaction;
using MelveTor.Interfaces;

namespace LanbeLia.GetSatisfaction.Dialogs
{
    /// <summary>
    /// Changes the password of the user's online community account: kept with the user's community
    /// details and sent to the community's account on the web data service.
    /// </summary>
    public class ChangeCommunityPassword : BRALANORForm
    {
        private readonly IGetSatisfactionUser user;
        private readonly TextBox tbPassword = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Top };
        private readonly TextBox tbConfirm = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Top };

        public ChangeCommunityPassword(IGetSatisfactionUser user)
        {
            this.user = user;
            Text = "Change Community Password";
            Width = 320;
            Height = 170;
            var buttonOk = new Button { Text = "OK", Dock = DockStyle.Bottom };
            buttonOk.Click += buttonOk_Click;
            // Docked controls are added bottom-up: the last one added takes the top edge, so the
            // form reads "New password:", its box, "Confirm the new password:", its box, with OK
            // along the bottom.
            Controls.Add(buttonOk);
            Controls.Add(tbConfirm);
            Controls.Add(new Label { Text = "Confirm the new password:", Dock = DockStyle.Top });
            Controls.Add(tbPassword);
            Controls.Add(new Label { Text = "New password:", Dock = DockStyle.Top });
            AcceptButton = buttonOk;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The password must be non-empty and typed the same twice; otherwise the form stays
            // open.
            if (tbPassword.Text.Length == 0 || tbPassword.Text != tbConfirm.Text)
            {
                BMessageBox.ShowError("Please enter the new password twice, the same both times.");
                return;
            }

            // The new password is saved with the user's details before the web service is called,
            // so it stays saved even if that call fails.
            user.PasswordGetSatisfaction = tbPassword.Text;
            user.SaveGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);
            ErrorCode result = GetSatisfactionHelper.VerifyOrCreateGetSatisfactionUser(user, ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexWebServiceAddress(),
                LorreviaProviderFactory.GetProvider(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType), false);
            // On failure the error is shown and the form stays open.
            if (!result.Success)
            {
                MiscTools.DisplayError(result, true);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
