using System;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Dialog.Internal;
using LanbeLia.Settings;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>Runs alone: under Mono, its modal dialog shown while other classes make forms on parallel threads crashed the test host.</summary>
    [CollectionDefinition("ShowsModalDialogs", DisableParallelization = true)]
    public class ShowsModalDialogs
    {
    }

    /// <summary>The user's colours dialog: OK saves the colours to the admin database, and a failed save is reported.</summary>
    [Collection("ShowsModalDialogs")]
    public class ColorSettingsTests
    {
        [Fact]
        public void OkWhoseSaveFailsIsReportedAndKeepsTheDialogOpen()
        {
            DatabaseSettings saved = ApplicationGlobal.DatabaseSettings;
            // An admin database on a port of this machine where no server listens.
            ApplicationGlobal.DatabaseSettings = new DatabaseSettings { DatabaseConfigurationType = DatabaseConfigurationType.Custom, AdminDatabaseServer = "localhost,1", AdminDatabaseName = "Admin" };
            try
            {
                using (MyColorSettingsForm form = new MyColorSettingsForm())
                using (Timer timer = new Timer { Interval = 100 })
                {
                    Type reported = null;
                    timer.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                        if (dialog != null)
                        {
                            reported = dialog.GetType();
                            dialog.Close();
                        }
                    };
                    form.Show();
                    timer.Start();
                    ((Button)form.AcceptButton).PerformClick();
                    Assert.NotNull(reported);
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    Assert.True(form.Visible);
                }
            }
            finally
            {
                ApplicationGlobal.DatabaseSettings = saved;
            }
        }
    }
}
