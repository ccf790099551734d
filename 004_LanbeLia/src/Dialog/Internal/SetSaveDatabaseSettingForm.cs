using System;
using System.Windows.Forms;
using LanbeLia.Database;
using LanbeLia.Settings;
using MelveTor.Settings;

namespace LanbeLia.Dialog.Internal
{
    /// <summary>
    /// The tech support utility's form for the 'Save Database' setting, whether the backup is also
    /// kept in the network folder (ApplicationDatabaseSettings.DontSaveBackupToNetwork); OK saves it.
    /// </summary>
    public class SetSaveDatabaseSettingForm : AdvancedBackupDatabaseForm
    {
        public SetSaveDatabaseSettingForm()
            : base(ApplicationGlobal.ApplicationDatabaseSettings.DontSaveBackupToNetwork)
        {
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (DialogResult == DialogResult.OK)
            {
                ApplicationGlobal.ApplicationDatabaseSettings.DontSaveBackupToNetwork = DontSaveBackup;
                BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
            }
        }
    }
}
