using System;
using System.ComponentModel;
using LanbeLia.Dialog.Base;
using System.Windows.Forms;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.Database
{
    /// <summary>
    /// Advanced Backup Database Form and user options
    /// <para>Declaration:  public partial class AdvancedBackupDatabaseForm : BRALANORForm</para>
    /// </summary>
    public partial class AdvancedBackupDatabaseForm : BRALANORForm
    {
        #region Properties and Variables
        /// <summary>
        /// Whether the network copy of the backup is not kept
        /// <para>Declaration:  private bool _DontSaveBackup</para>
        /// </summary>
        private bool _DontSaveBackup;

        /// <summary>
        /// User selected option for not keeping the network copy of the backup
        /// <para>Declaration:  public bool DontSaveBackup</para>
        /// </summary>
        public bool DontSaveBackup { get { return _DontSaveBackup; } set { if (_DontSaveBackup == value) { return; } _DontSaveBackup = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor method
        /// <para>Declaration:  public AdvancedBackupDatabaseForm()</para>
        /// </summary>
        public AdvancedBackupDatabaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor method
        /// <para>Declaration:  public AdvancedBackupDatabaseForm(bool dontSaveNetworkBackup)</para>
        /// </summary>
        public AdvancedBackupDatabaseForm(bool dontSaveNetworkBackup)
        {
            InitializeComponent();
            // Store the caller's value as well, so that DontSaveBackup still returns it when the
            // dialog is cancelled.
            _DontSaveBackup = dontSaveNetworkBackup;
            // Show the current setting in the checkbox when the dialog opens.
            ckDontSaveBackup.Checked = dontSaveNetworkBackup;
        }
        #endregion
        #region Methods
        /// <summary>
        /// On Load event method
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The designer leaves string values on these buttons. These numbers replace them with
            // the compression levels, from 1 (low) to 9 (high), before the setting link below is
            // made.
            radioLowCompression.Value = 1;
            radioDefaultCompression.Value = 5;
            radioHighCompression.Value = 9;

            ControlTools.AddObjectLink(radioDefaultCompression, "ZipCompressionLevel", ApplicationGlobal.UserApplicationSettings);
        }

        /// <summary>
        /// On Closing event method
        /// <para>Declaration:  protected override void OnClosing(CancelEventArgs e)</para>
        /// </summary>
        /// <param name="e">Cancel event arguement</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Only OK copies the checkbox back. Cancel keeps the constructor's value, or false if
            // the parameterless constructor was used.
            if (DialogResult == DialogResult.OK)
            {
                DontSaveBackup = ckDontSaveBackup.Checked;
            }
        }
        #endregion
    }
}
