/*
 * Collects a name for a new database and, when includeBanks is true, a banks database choice:
 * either pick an existing one from a list or name a new one. The constructor links each banks
 * radio button to the input it controls, then starts a background worker that lists the bank
 * server's databases. The worker's completion handler fills the combo, or forces the "create new"
 * option if the list could not be loaded. The OK handler checks each name for emptiness, invalid
 * characters and clashes with existing databases, and leaves the dialog open on the first failure.
 * After OK, callers read IsNewBanksDataBase, NewDatabaseName and BanksDatabaseName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Tools;
using MelveTor.ProgramLinking;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;


namespace LanbeLia.Database
{
    public partial class NewDatabaseWithBank : BRALANORForm
    {
        public bool IsNewBanksDataBase { get { return rbCreateNewBankDatabase.Checked; } }

        /// <summary>
        /// Returns the raw text, not the title-cased form that the OK handler uses for its
        /// duplicate check. Dots have already been turned into dashes by OnCommitControlData.
        /// </summary>
        public string NewDatabaseName { get { return tbFileName.Text; ; } }

        public string BanksDatabaseName
        {
            get
            {
                if (rbCreateNewBankDatabase.Checked)
                    return tbNewBanksDatabase.Text;
                // SelectedItem is null when the list failed to load or was empty, or when the
                // current bank database was not among the loaded names.
                return DataTools.ToType<string>(comboExistingBanksDatabase.SelectedItem);
            }
        }

        /// <summary>
        /// Set before the worker starts and never changed afterwards. It is read by the OK handler,
        /// by DoWork on the worker thread and by the completion handler.
        /// </summary>
        bool includeBanks;

        public NewDatabaseWithBank(bool includeBanks) : base(true)
        {
            this.includeBanks = includeBanks;
            InitializeComponent();

            // Only the main name gets a length limit here; tbNewBanksDatabase keeps its default
            // MaxLength.
            tbFileName.MaxLength = DatabaseManager.MAX_DBNAME_LENGTH;

            if (includeBanks)
            {
                rbUseExistingBankDatabase.Checked = false;
                // Defaults to creating a new banks database, so the text box is usable at once
                // while the existing-database list is still loading.
                rbCreateNewBankDatabase.Checked = true;

                // The links keep each input enabled only while its own radio button is checked, so
                // the user can only edit the input that BanksDatabaseName will read.
                ControlTools.AddObjectLink(comboExistingBanksDatabase, "Enabled", "Checked", rbUseExistingBankDatabase);
                ControlTools.AddObjectLink(tbNewBanksDatabase, "Enabled", "Checked", rbCreateNewBankDatabase);
            }
            else
            {
                // Resize dialog if there is no banks database group panel
                gpBanks.Visible = false;
                // okCancel1 and bevelLine1 are anchored to the bottom, so shrinking the form by
                // the hidden panel's height (130) moves them up into the freed space.
                this.Height -= gpBanks.Height;
            }

            //Register handlers
            okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);

            //Setup loading the bank database list
            BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
            worker.DoWork += new DoWorkEventHandler(this.worker_LoadDatabaseArray);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_LoadDatabaseArrayCompleted);
            // The worker starts even when includeBanks is false; DoWork then sets no result and
            // the completion handler does nothing.
            worker.RunWorkerAsync();
        }

        #region OkAndCancel
        /// <summary>
        /// User has clicked OK.  Validate the database names entered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // Each early return below leaves this as None, so the dialog stays open with the error
            // balloon showing. Only the last line of the method sets OK.
            DialogResult = DialogResult.None;

            // The main database's provider and credentials are used only to list that server's
            // databases for the duplicate check.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType, ApplicationGlobal.ApplicationConstants.ApplicationType);
            string serverName = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
            string user = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
            string password = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;

            if (string.IsNullOrEmpty(tbFileName.Text))
            {
                string message = "You must specify a database name.";
                BalloonTip tip = BalloonTip.GetBallonTip();
                tip.Format(tbFileName, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                tip.Show();
                return;
            }

            if (!DataTools.IsValidDbName(tbFileName.Text))
            {
                string message = "Invalid characters found in database name.  Only alphanumeric characters, ' ' and '-' are allowed.";
                BalloonTip tip = BalloonTip.GetBallonTip();
                tip.Format(tbFileName, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                tip.Show();
                return;
            }

            // Both sides are lowercased, so "my db" clashes with an existing "My Db". The listing
            // call runs on the UI thread.
            string dbName = StringTools.ToTitleCase(this.tbFileName.Text);
            List<string> databaseNameList = provider.ListDatabases(serverName, user, password);
            foreach (string database in databaseNameList)
            {
                if (database.ToLower() == dbName.ToLower())
                {
                    string message = "The Database '" + dbName + "' already exists.  Please enter a different name.";
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(tbFileName, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                    return;
                }
            }

            // Bank names are validated only when a new banks database is being created. A
            // selection from the combo is accepted as it is.
            if (includeBanks && rbCreateNewBankDatabase.Checked)
            {
                // The bank databases may sit on a different server with their own credentials, so
                // their connection details are looked up separately from the main ones.
                DatabaseConnectionInformation bankConnInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                if (bankConnInfo == null)
                {
                    // A message box is used here because this failure is not tied to any one text
                    // box.
                    BMessageBox.ShowError("Unable to get current bank database connection information.");
                    return;
                }

                LorreviaProvider bankProvider = LorreviaProviderFactory.GetProvider(bankConnInfo.DBType, ApplicationType.BankModule);
                string bankServerName = bankConnInfo.ServerName;
                string bankUser = bankConnInfo.DatabaseUser;
                string bankPassword = bankConnInfo.DatabasePassword;

                if (string.IsNullOrEmpty(tbNewBanksDatabase.Text))
                {
                    string message = "You must specify a banks database name.";
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(tbNewBanksDatabase, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                    return;
                }

                if (!DataTools.IsValidDbName(tbNewBanksDatabase.Text))
                {
                    string message = "Invalid characters found in database name.  Only alphanumeric characters, ' ' and '-' are allowed.";
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(tbNewBanksDatabase, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                    return;
                }

                var bankDbName = StringTools.ToTitleCase(tbNewBanksDatabase.Text);
                var bankDatabaseNameList = bankProvider.ListDatabases(bankServerName, bankUser, bankPassword);
                foreach (string database in bankDatabaseNameList)
                {
                    if (database.ToLower() == bankDbName.ToLower())
                    {
                        string message = "The Database '" + bankDbName + "' already exists.  Please enter a different name.";
                        BalloonTip tip = BalloonTip.GetBallonTip();
                        tip.Format(tbNewBanksDatabase, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                        tip.Show();
                        return;
                    }
                }
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// After the base commit runs, dots in either name are replaced with dashes. For example,
        /// "Sales.2" becomes "Sales-2", which passes IsValidDbName when the other characters are
        /// allowed.
        /// </summary>
        protected internal override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);

            // Replace dot in database name with dash
            if (control == tbFileName && tbFileName.Text != null)
            {
                tbFileName.Text = tbFileName.Text.Replace('.', '-');
            }

            if (control == tbNewBanksDatabase && tbNewBanksDatabase.Text != null)
            {
                tbNewBanksDatabase.Text = tbNewBanksDatabase.Text.Replace('.', '-');
            }
        }
        #endregion


        #region Load BackgroundWorker

        /// <summary>
        /// Runs on the worker thread and touches no controls. A null result means no bank
        /// connection info was found; an exception thrown by ListDatabases reaches the completion
        /// handler as e.Error.
        /// </summary>
        private void worker_LoadDatabaseArray(object sender, DoWorkEventArgs e)
        {
            if (includeBanks)
            {
                DatabaseConnectionInformation bankConnInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                if (bankConnInfo == null)
                {
                    e.Result = null;
                    return;
                }

                LorreviaProvider bankProvider = LorreviaProviderFactory.GetProvider(bankConnInfo.DBType, ApplicationType.BankModule);
                e.Result = bankProvider.ListDatabases(bankConnInfo.ServerName, bankConnInfo.DatabaseUser, bankConnInfo.DatabasePassword);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, so it can safely fill the combo and change the
        /// radio buttons.
        /// </summary>
        private void worker_LoadDatabaseArrayCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (includeBanks)
            {
                if (e.Error == null && e.Result != null)
                {
                    // The connection info is fetched again here to find the bank database
                    // currently in use, so it can be preselected.
                    DatabaseConnectionInformation bankConnInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                    List<string> databases = (List<string>)e.Result;

                    // BeginUpdate and EndUpdate batch the clear and re-add into a single redraw of
                    // the combo.
                    comboExistingBanksDatabase.BeginUpdate();
                    comboExistingBanksDatabase.Items.Clear();
                    foreach (string database in databases)
                    {
                        comboExistingBanksDatabase.Items.Add(database);
                    }
                    string bankName = bankConnInfo.DatabaseName;
                    // The current bank database is preselected only if its name matches an entry
                    // in the loaded list exactly.
                    if (comboExistingBanksDatabase.Items.Contains(bankName))
                    {
                        comboExistingBanksDatabase.SelectedItem = bankName;
                    }
                    comboExistingBanksDatabase.EndUpdate();
                }
                else
                {
                    // Only a null result or a failed load lands here. An empty list instead leaves
                    // the combo empty and the existing option enabled.
                    rbCreateNewBankDatabase.Checked = true;
                    rbUseExistingBankDatabase.Checked = false;
                    // Disabling the existing option stops the user from choosing a list that could
                    // not be loaded, leaving "create new" as the only choice.
                    rbUseExistingBankDatabase.Enabled = false;
                    BMessageBox.ShowError("Error: no bank databases were found!");
                }
            }
        }
        #endregion
    }
}
