/*
 * Lets the user choose which database on the configured server becomes the active one for the
 * current application type. Each constructor fills the server and active-database labels, then
 * starts a background worker that lists the server's databases. The completion handler fills the
 * combo box, preselects the user's current database and decides whether the Advanced button is
 * visible. OK saves a different choice through the user object and raises DatabaseChanged.
 * Advanced opens one of two management dialogs and reloads the list when the dialog reports a
 * change. The User property falls back to ApplicationGlobal.User when no user was passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;

using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace LanbeLia.Database
{
    public class SwitchCurrentApplicationDatabase : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region Fields

        /// <summary>
        /// Set to true by OK when a different database is saved. After Advanced it is overwritten
        /// with the management dialog's result, so a dialog that reports no change clears an
        /// earlier true.
        /// </summary>
        private bool _DatabaseChanged;

        /// <summary>
        /// Stays null when the parameterless constructor is used; the User property then reads the
        /// global user instead.
        /// </summary>
        private User _User;
        /// <summary>
        /// When true, the completion handler skips its own visibility rules for the Advanced
        /// button, and only AlwaysShowAdvanced can still reveal it. Only the user constructor sets
        /// it.
        /// </summary>
        private bool _alwaysHide;
        private bool _ShowAdvancedIfNeeded;
        private bool _AlwaysShowAdvanced;

        private IContainer components;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private BLabel lbAvailableDatabases;
        private BReadOnlyField lbCurrentServer;
        private BLabel bLabel1;
        private BReadOnlyField lbActiveDatabase;
        private BLabel bLabel2;
        private BComboBox comboDatabases;
        private BButton btnAdvanced;

        #endregion

        #region Properties

        public bool DatabaseChanged
        {
            get { return _DatabaseChanged; }
            set
            {
                if (_DatabaseChanged == value) return;

                _DatabaseChanged = value;
            }
        }

        public User User
        {
            // Resolved on every read, so the global user is used only while no user was given.
            get { return _User == null ? ApplicationGlobal.User : _User; }
        }

        public bool AlwaysHideAdvanced
        {
            get { return _alwaysHide; }
            set
            {
                if (_alwaysHide == value) return;

                _alwaysHide = value;
            }
        }

        public bool ShowAdvancedIfNeeded
        {
            get { return _ShowAdvancedIfNeeded; }
            set
            {
                if (_ShowAdvancedIfNeeded == value) return;

                _ShowAdvancedIfNeeded = value;
            }
        }

        public bool AlwaysShowAdvanced
        {
            get { return _AlwaysShowAdvanced; }
            set
            {
                if (_AlwaysShowAdvanced == value) return;

                _AlwaysShowAdvanced = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts the load before the caller can set any property. ShowAdvancedIfNeeded and
        /// AlwaysShowAdvanced are read later, in the completion handler.
        /// </summary>
        public SwitchCurrentApplicationDatabase(User user)
            : base(true)
        {
            InitializeComponent();

            _User = user;

            _alwaysHide = true;
            btnAdvanced.Visible = false;

            SetFieldValues();
            LoadDatabasesAsync();
        }

        /// <summary>
        /// Leaves _alwaysHide false, so after loading the completion handler decides whether
        /// Advanced is shown.
        /// </summary>
        public SwitchCurrentApplicationDatabase()
            : base(true)
        {
            InitializeComponent();

            btnAdvanced.Visible = false;

            SetFieldValues();
            LoadDatabasesAsync();
        }

        #endregion

        /// <summary>
        /// Lists the databases off the UI thread and hands the result to
        /// worker_LoadDatabaseArrayCompleted. Called by both constructors and again after Advanced
        /// reports a change.
        /// </summary>
        private void LoadDatabasesAsync()
        {
            using (BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this))
            {
                worker.DoWork += new DoWorkEventHandler(worker_LoadDatabaseArray);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_LoadDatabaseArrayCompleted);
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Sets the field values.
        /// </summary>
        private void SetFieldValues()
        {
            // A null or empty server name is shown as "None Specified".
            if (!string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName))
                lbCurrentServer.Text = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
            else
                lbCurrentServer.Text = "None Specified";

            // A missing entry for this application type and an empty name both count as having no
            // active database.
            if (User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType) &&
                !string.IsNullOrEmpty(User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType]))
            {
                lbActiveDatabase.Text = User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];
            }
            else
            {
                lbActiveDatabase.Text = "None Specified";
            }
        }

        /// <summary>
        /// Runs on the worker. The result is either the provider's list or the caught exception, so
        /// a failure reaches the completion handler as a value rather than through e.Error.
        /// </summary>
        private void worker_LoadDatabaseArray(object sender, DoWorkEventArgs e)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType,
                                                                    ApplicationGlobal.ApplicationConstants.ApplicationType);

            try
            {
                e.Result = provider.ListDatabases(ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName, 
                                                  ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser, 
                                                  ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword);
            }
            catch (Exception exe)
            {
                e.Result = exe;
            }
        }

        private void worker_LoadDatabaseArrayCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // There are three outcomes. An exception shows a message with details and leaves the
            // form open. A list fills the combo box. Null disables the combo box, reports it and
            // closes the form.
            if (e.Result is Exception)
            {
                LanbeLia.UserInterface.BMessageBoxWithDetails.Show("Could not connect to server!", "Error Loading Databases", e.Result as Exception, 
                                                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (e.Result != null)
            {
                List<string> databaseNames = (List<string>)e.Result;

                // BeginUpdate and EndUpdate hold off repainting while the items are cleared and
                // refilled.
                comboDatabases.BeginUpdate();

                comboDatabases.Items.Clear();
                foreach (string name in databaseNames)
                {
                    comboDatabases.Items.Add(name);
                }

                // Stays empty when the user has no entry for this application type, so only an
                // item with an empty name could match below.
                string currentDatabase = string.Empty;
                if (User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType))
                {
                    currentDatabase = User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];
                }

                // The match ignores case: a stored "Sales" selects the item "SALES". The check in
                // OK is case-sensitive, so confirming that item saves it as a change.
                foreach (string dbName in comboDatabases.Items)
                {
                    if (dbName.ToLower() == currentDatabase.ToLower())
                    {
                        comboDatabases.SelectedItem = dbName;
                        break;
                    }
                }

                // Falls back to the first item when nothing matched. An empty list leaves
                // SelectedIndex at -1.
                if (comboDatabases.SelectedIndex == -1 && comboDatabases.Items.Count > 0)
                    comboDatabases.SelectedIndex = 0;
                
                comboDatabases.EndUpdate();

                // Refreshes the labels so they reflect the user's current entry after a reload.
                SetFieldValues();
            }
            else
            {
                // The provider returned null rather than a list, so the form cannot be used and is
                // closed.
                comboDatabases.Enabled = false;

                LanbeLia.UserInterface.BMessageBox.Show("No databases were found on the server '" + ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName + "'.", 
                                                        "Error Loading Databases", 
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                Close();
                return;
            }

            // An empty but non-null list with ShowAdvancedIfNeeded set shows a balloon hint on the
            // Advanced button and reveals it. In every other case MiscTools.ShowAdvancedDatabase
            // decides.
            if (!_alwaysHide)
            {
                if (comboDatabases.Items.Count <= 0 && ShowAdvancedIfNeeded)
                {
                    string message = "No databases were found, click here to manage your databases.";
                    string title = "Hint";

                    LanbeLia.UserInterface.BalloonTip balloon = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                    balloon.Format(btnAdvanced, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, title, 
                        message, LanbeLia.UserInterface.BalloonAlignment.TopRight, LanbeLia.UserInterface.BalloonTipIcon.Info);

                    balloon.Show();

                    btnAdvanced.Visible = true;
                }
                else
                {
                    btnAdvanced.Visible = LanbeLia.Tools.MiscTools.ShowAdvancedDatabase();
                }
            }

            // Checked last, so it overrides both the hide flag and the result of the rules above.
            if (AlwaysShowAdvanced)
            {
                btnAdvanced.Visible = true;
            }
        }

        void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // With no selection, a non-string item or an empty name, nothing is saved and the form
            // just closes.
            if (comboDatabases.SelectedItem != null && comboDatabases.SelectedItem is string &&
                !string.IsNullOrEmpty((string)comboDatabases.SelectedItem))
            {
                string selectedDb = (string)comboDatabases.SelectedItem;

                // Saved when the user has no entry for this application type or a different one. This
                // comparison is case-sensitive, so a name that differs only in case counts as a
                // change.
                if (!User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType) ||
                    User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType] != selectedDb)
                {
                    // Set before saving, so the flag is true even when SetApplicationDatabase does
                    // not complete.
                    DatabaseChanged = true;
                    User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                        ApplicationGlobal.ApplicationConstants.ApplicationType, selectedDb);
                }
            }

            // Closes on every OK, whether or not a database was saved.
            Close();
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // A non-Custom configuration without an attached debugger opens ManageDatabasesDialog,
            // seeded with the selected database and the global settings. Custom configurations, or
            // any run under a debugger, open ProgramAdvancedDatabaseSetup instead.
            if (ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType != Settings.DatabaseConfigurationType.Custom &&
                !System.Diagnostics.Debugger.IsAttached)
            {
                string originalDatabase = string.Empty;

                // With nothing selected, the dialog receives an empty string as the original
                // database.
                if (comboDatabases.SelectedItem != null)
                    originalDatabase = MelveTor.Tools.DataTools.ToType<string>(comboDatabases.SelectedItem);

                using (ManageDatabasesDialog dialog = new ManageDatabasesDialog(false, originalDatabase, 
                                                        ApplicationGlobal.DatabaseSettings.DatabaseServer,
                                                        ApplicationGlobal.DatabaseSettings.DatabaseLogin,
                                                        ApplicationGlobal.DatabaseSettings.DatabasePassword,
                                                        ApplicationGlobal.DatabaseSettings.DatabaseType,
                                                        ApplicationGlobal.ApplicationConstants.ApplicationType, 
                                                        ApplicationGlobal.DatabaseSettings.DataFolder, false))
                {
                    dialog.ShowDialog();
                    // Replaces any earlier value of the flag with the dialog's answer.
                    DatabaseChanged = dialog.DatabaseChanged;
                }

                if (DatabaseChanged)
                {
                    // Reloads the list so that databases added or removed in the dialog appear,
                    // and the selection and labels are set again.
                    LoadDatabasesAsync();
                }
            }
            else
            {
                using (ProgramAdvancedDatabaseSetup dialog = new ProgramAdvancedDatabaseSetup())
                {
                    dialog.ShowDialog();
                    DatabaseChanged = dialog.DatabaseChanged;
                }

                if (DatabaseChanged)
                {
                    // Same reload as the other branch, after the setup dialog reports a change.
                    LoadDatabasesAsync();
                }
            }
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.okCancel1 = new OkCancel();
            this.bevelLine1 = new BevelLine();
            this.lbAvailableDatabases = new BLabel();
            this.lbCurrentServer = new BReadOnlyField();
            this.bLabel1 = new BLabel();
            this.lbActiveDatabase = new BReadOnlyField();
            this.bLabel2 = new BLabel();
            this.comboDatabases = new BComboBox();
            this.btnAdvanced = new BButton();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okCancel1.ButtonColor = Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(289, 111);
            this.okCancel1.MaximumSize = new Size(0, 23);
            this.okCancel1.MinimumSize = new Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 25);
            this.okCancel1.TabIndex = 7;
            this.okCancel1.OkClicked += new EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new Point(12, 103);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(453, 2);
            this.bevelLine1.TabIndex = 6;
            this.bevelLine1.TabStop = false;
            // 
            // lbAvailableDatabases
            // 
            this.lbAvailableDatabases.AutoSize = true;
            this.lbAvailableDatabases.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAvailableDatabases.FlatStyle = FlatStyle.System;
            this.lbAvailableDatabases.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbAvailableDatabases.ForeColor = SystemColors.ControlText;
            this.lbAvailableDatabases.Location = new Point(67, 15);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.Size = new Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 0;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbCurrentServer
            // 
            this.lbCurrentServer.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentServer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentServer.ForeColor = Color.Navy;
            this.lbCurrentServer.Location = new Point(170, 9);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.Size = new Size(301, 26);
            this.lbCurrentServer.TabIndex = 1;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = ContentAlignment.MiddleLeft;
            this.lbCurrentServer.UseMnemonic = false;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = SystemColors.ControlText;
            this.bLabel1.Location = new Point(12, 41);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new Size(138, 13);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = "Currently Active Database:";
            this.bLabel1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbActiveDatabase
            // 
            this.lbActiveDatabase.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbActiveDatabase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbActiveDatabase.ForeColor = Color.Navy;
            this.lbActiveDatabase.Location = new Point(170, 35);
            this.lbActiveDatabase.Name = "lbActiveDatabase";
            this.lbActiveDatabase.Size = new Size(301, 27);
            this.lbActiveDatabase.TabIndex = 3;
            this.lbActiveDatabase.Text = "City of Examples (2007)";
            this.lbActiveDatabase.TextAlign = ContentAlignment.MiddleLeft;
            this.lbActiveDatabase.UseMnemonic = false;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = FlatStyle.System;
            this.bLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = SystemColors.ControlText;
            this.bLabel2.Location = new Point(36, 67);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new Size(114, 13);
            this.bLabel2.TabIndex = 4;
            this.bLabel2.Text = "New Active Database:";
            this.bLabel2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboDatabases
            // 
            this.comboDatabases.DropDownHeight = 250;
            this.comboDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDatabases.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboDatabases.ForeColor = Color.Green;
            this.comboDatabases.FormattingEnabled = true;
            this.comboDatabases.IntegralHeight = false;
            this.comboDatabases.Location = new Point(173, 64);
            this.comboDatabases.Name = "comboDatabases";
            this.comboDatabases.Size = new Size(236, 21);
            this.comboDatabases.TabIndex = 5;
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.BackColor = Color.WhiteSmoke;
            this.btnAdvanced.BackColorOverride = Color.WhiteSmoke;
            this.btnAdvanced.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced.ForeColor = Color.Black;
            this.btnAdvanced.ForeColorOverride = SystemColors.ControlText;
            this.btnAdvanced.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdvanced.Location = new Point(12, 111);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.ReadOnly = false;
            this.btnAdvanced.Size = new Size(107, 23);
            this.btnAdvanced.TabIndex = 11;
            this.btnAdvanced.Text = "&Advanced...";
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new EventHandler(this.btnAdvanced_Click);
            // 
            // SwitchCurrentApplicationDatabase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(477, 146);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.lbAvailableDatabases);
            this.Controls.Add(this.lbActiveDatabase);
            this.Controls.Add(this.comboDatabases);
            this.Controls.Add(this.lbCurrentServer);
            this.Name = "SwitchCurrentApplicationDatabase";
            this.Text = "Active Database";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
