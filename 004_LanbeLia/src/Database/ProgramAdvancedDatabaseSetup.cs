using System.ComponentModel;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Settings;

using LanbeLia.Controls;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Database
{
    /// <summary>
    /// <para>
    /// This dialog lets the user change advanced database setup information of the current program.
    /// </para>
    /// </summary>
    public class ProgramAdvancedDatabaseSetup : BRALANORForm
    {
        #region Properties
        private bool _DatabaseChanged;

        /// <summary>
        /// <para>
        /// Gets and sets whether or not they changed the database information.
        /// </para>
        /// </summary>
        public bool DatabaseChanged
        {
            get
            {
                return _DatabaseChanged;
            }
            set
            {
                if (_DatabaseChanged == value)
                    return;

                _DatabaseChanged = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// <para>
        /// Default constructor for the dialog.
        /// </para>
        /// </summary>
        public ProgramAdvancedDatabaseSetup() : this(DatabaseErrorType.None) { }

        /// <summary>
        /// <para>
        /// Constructor to allow the dialog to know how the user got here so it can be displayed
        /// properly.
        /// </para>
        /// </summary>
        /// <param name="dbErrorType">
        /// <para>
        /// How the user got to this dialog.
        /// </para>
        /// </param>
        public ProgramAdvancedDatabaseSetup(DatabaseErrorType dbErrorType) : base(true)
        {
            InitializeComponent();

            this.dbErrorType = dbErrorType;

            // These suspensions are undone only at the end of OnClosing, so both objects keep
            // events suspended for as long as the dialog is open. Any new exit path must resume
            // them.
            ApplicationGlobal.DatabaseSettings.SuspendEvents();
            ApplicationGlobal.User.SuspendEvents();

            SetFields();

            // The OK button is enabled or disabled as the configuration control raises this event
            // during connect.
            dbcApplication.DisableControlsForConnect += OnDisableControlsForConnect;
        }
        #endregion

        #region DisableControlsForConnect
        /// <summary>
        /// <para>
        /// Event raised when the user wants to enable or disable a database connection.
        /// </para>
        /// </summary>
        private void OnDisableControlsForConnect(bool enable)
        {
            //
            //  disable/enable controls based on the value
            //
            okCancel1.OkEnabled = enable;
        }
        #endregion

        #region Save/Set Settings
        /// <summary>
        /// <para>
        /// Saves all the settings to their respective file.
        /// </para>
        /// </summary>
        private bool SaveSettings()
        {
            // Nothing is copied or written unless the control is connected, so a false result
            // leaves the global settings untouched.
            if (!dbcApplication.Connected)
                return false;

            // The values must be copied before the save below, or the file gets the old server,
            // login, password and folder.
            ApplicationGlobal.DatabaseSettings.DatabaseServer = dbcApplication.DatabaseServer;
            ApplicationGlobal.DatabaseSettings.DatabaseLogin = dbcApplication.DatabaseLogin;
            ApplicationGlobal.DatabaseSettings.DatabasePassword = dbcApplication.DatabasePassword;
            ApplicationGlobal.DatabaseSettings.DataFolder = dbcApplication.DataFolder;

            //
            //  save the database settings to a file
            //
            SettingsManager<DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);

            //
            //  find the database for the current program and modify it
            //
            ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, dbcApplication.DatabaseName);

            //
            //  set the local variable
            //
            DatabaseChanged = dbcApplication.SettingsChanged;

            return true;
        }

        /// <summary>
        /// <para>
        /// Sets all the controls info to their proper text.
        /// </para>
        /// </summary>
        private void SetFields()
        {
            if(ApplicationGlobal.DatabaseSettings != null)
            {
                //
                //  find the database for the current program and set it
                //
                if(ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType))
                {
                    //
                    //  set the values
                    //
                    dbcApplication.SetInitialValues(ApplicationGlobal.DatabaseSettings.ConnectionInformation);
                }
                else
                {
                    //
                    //  it doesn't have it, lets set to nothing
                    //
                    dbcApplication.SetInitialValues(new DatabaseConnectionInformation(MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL, ApplicationGlobal.ApplicationConstants.ApplicationType, "", "", "", "", ""));
                }
            }
        }
        #endregion

        #region Is OK To Close and Save
        /// <summary>
        /// <para>
        /// Returns whether their connection to the application database is valid, saving the settings if so.
        /// </para>
        /// </summary>
        private bool OkToCloseAndSave()
        {
            if (!dbcApplication.Connected)
            {
                // Here the close is refused without saving, and the balloon points at the
                // OK/Cancel buttons.
                string strMessage = "You must connect to an Program database server and select a database to continue.";

                BalloonTip bBalloonTip = BalloonTip.GetBallonTip();

                bBalloonTip.Format(okCancel1, BalloonTipType.MessageBalloon, "Error", strMessage, BalloonAlignment.BottomMiddle, BalloonTipIcon.Error);

                bBalloonTip.Show();

                return false;
            }

            //
            //  save the settings
            //
            if (!SaveSettings())
            {
                BMessageBox.Show("Failed saving database settings.  Please make sure your settings are correct.", "Error Saving Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }
        #endregion

        #region OnClosing
        /// <summary>
        /// <para>
        /// Called just before the dialog box is closed by the user.
        /// </para>
        /// </summary>
        /// <param name="e">
        /// <para>
        /// The event arguments.
        /// </para>
        /// </param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Any result other than OK counts as a cancel, including closing from the title bar.
            if (DialogResult == DialogResult.OK)
            {
                //
                //  save and do validation
                //
                if (!OkToCloseAndSave())
                {
                    e.Cancel = true;
                    // Returning here leaves the dialog open with the error balloon showing and
                    // events still suspended. The cleanup below runs only on a close that goes
                    // through.
                    return;
                }
            }
            else
            {
                //
                //  they hit cancel, lets discard any settings they changed
                //
                dbcApplication.ResetInitialValues();
                // Clearing this after a cancel tells the caller nothing changed, even if a save
                // earlier in the session set it.
                DatabaseChanged = false;
            }

            //
            //  Hide any alerts currently showing
            //
            BalloonTip bBalloonTip = BalloonTip.GetBallonTip();
            // The balloon comes from GetBallonTip, so an error balloon shown during validation is
            // hidden here rather than outliving the dialog.
            bBalloonTip.Hide();

            //
            //  resume call events
            //
            ApplicationGlobal.DatabaseSettings.ResumeEvents();
            ApplicationGlobal.User.ResumeEvents();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Fields
        private DatabaseErrorType dbErrorType;
        private System.ComponentModel.IContainer components;
        private OkCancel okCancel1;
        private DatabaseConfigurationControl dbcApplication;
        private BevelLine bevelLine1;
        private GroupPanel gpAdminDatabase;
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dbcApplication = new LanbeLia.Controls.Internal.DatabaseConfigurationControl();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.gpAdminDatabase = new LanbeLia.Controls.GroupPanel();
            this.gpAdminDatabase.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbcApplication
            // 
            this.dbcApplication.BackColor = System.Drawing.Color.LightGray;
            this.dbcApplication.DatabaseChanged = false;
            this.dbcApplication.DataFolder = "C:\\";
            this.dbcApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dbcApplication.IsAdminDatabase = false;
            this.dbcApplication.Location = new System.Drawing.Point(6, 24);
            this.dbcApplication.Name = "dbcApplication";
            this.dbcApplication.ShowBrowseButtons = true;
            this.dbcApplication.ShowManageButton = true;
            this.dbcApplication.Size = new System.Drawing.Size(407, 250);
            this.dbcApplication.TabIndex = 0;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(255, 300);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 4;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 292);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(419, 2);
            this.bevelLine1.TabIndex = 3;
            this.bevelLine1.TabStop = false;
            // 
            // gpAdminDatabase
            // 
            this.gpAdminDatabase.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gpAdminDatabase.ContentColor = System.Drawing.Color.LightGray;
            this.gpAdminDatabase.Controls.Add(this.dbcApplication);
            this.gpAdminDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpAdminDatabase.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.gpAdminDatabase.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpAdminDatabase.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.gpAdminDatabase.HeaderText = "Database Setings";
            this.gpAdminDatabase.Location = new System.Drawing.Point(12, 12);
            this.gpAdminDatabase.Name = "gpAdminDatabase";
            this.gpAdminDatabase.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.gpAdminDatabase.ReadOnly = false;
            this.gpAdminDatabase.ShowHeader = true;
            this.gpAdminDatabase.Size = new System.Drawing.Size(419, 275);
            this.gpAdminDatabase.TabIndex = 1;
            // 
            // ProgramAdvancedDatabaseSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 342);
            this.Controls.Add(this.gpAdminDatabase);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "ProgramAdvancedDatabaseSetup";
            this.Text = "Connection Settings";
            this.gpAdminDatabase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
