#region Namespaces

using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;

#endregion

namespace LanbeLia.Dialog.Common
{
    /// <summary>
    /// Dialog for viewing and editing the shared program folder.
    /// </summary>
    public class CommonFolderDialog :RecordForm
    {
        #region Public Methods

        /// <summary>
        /// Ensures the shared program folder exists and is read/write accessible.
        /// </summary>
        /// <returns>Success on true, failure on false.</returns>
        public static ErrorCode CheckDefaultNetCommonFolder()
        {
            ErrorCode code = new ErrorCode();

            try
            {
                string netCommonFolder = string.Empty;
                // With no database settings the verifier still runs, with an empty folder string.
                if( ApplicationGlobal.DatabaseSettings != null )
                {
                    netCommonFolder = ApplicationGlobal.DatabaseSettings.NetCommonDirectory;
                }

                // Any exception from the verifier becomes a failed ErrorCode below, so callers get
                // a result instead of an exception.
                code = CommonFolderToolsForms.VerifyNetCommonFolderOnStartup( ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.ApplicationSettings, netCommonFolder );

                if( code.Success == false )
                {
                    return code;
                }
            }
            catch( Exception e )
            {
                return new ErrorCode( false, "Error checking shared programs folder.", ExceptionTools.GetExceptionDetailsString( e, ApplicationGlobal.License ) );
            }

            return code;
        }

        /// <summary>
        /// Shows the common folder dialog form.
        /// </summary>
        public static void ShowCommonFolderDialog()
        {
            // Set before the load attempt, so the two tables are taken out after the dialog even
            // when loading failed partway through.
            bool insertAndRemoveDatabaseTableOnError = false;
            TableInformation previousAudit = null;

            //// - Our ApplicationGlobal Startup process REMOVES the SharedProgramFolder Table at the end, so once called, there should
            //// be no SharedProgramFolder table at this point!  Check if we need to temporarily add them.
            //// If so we'll remove them at the end of this method.

            if( ApplicationGlobal.TableInformationDictionary != null )
            {
                // The constructor indexes the dictionary with "SharedProgramFolder", so that entry
                // must exist before the dialog is created. Audit is loaded with it because saving
                // inserts audit records.
                if( !ApplicationGlobal.TableInformationDictionary.ContainsKey( "SharedProgramFolder" ) )
                {
                    try
                    {
                        insertAndRemoveDatabaseTableOnError = true;
                        ApplicationGlobal.TableInformationDictionary.TryGetValue( "Audit", out previousAudit );

                        DatabaseConnectionInformation dbInfo = ApplicationGlobal.AdministrationSettings.DbInfo;
                        ApplicationGlobal.TableInformationDictionary["SharedProgramFolder"] = MelveTorTableDictionaryLoader.LoadTableInformation( dbInfo, ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, "SharedProgramFolder" );
                        ApplicationGlobal.TableInformationDictionary["Audit"] = MelveTorTableDictionaryLoader.LoadTableInformation( dbInfo, ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, "Audit" );
                        
                        // View information for both tables is built here so the record form can
                        // show the folder row and preview its audit.
                        MelveTor.TableViewInformation.CreateTableViewInformation tableViewInformation = new MelveTor.TableViewInformation.CreateTableViewInformation( ApplicationGlobal.TableViewInformationManager, ApplicationGlobal.TableInformationDictionary, ApplicationGlobal.ApplicationDatabaseSettings, ApplicationGlobal.User );
                        tableViewInformation.SharedProgramFolder();
                        tableViewInformation.AuditRecords();
                    }
                    catch( Exception )
                    {
                    }
                }
            }

            // The dialog opens whatever this check returns.
            CheckDefaultNetCommonFolder();

            using( CommonFolderDialog commonFolderDialog = new CommonFolderDialog() )
            {
                commonFolderDialog.ShowDialog();
            }

            if( insertAndRemoveDatabaseTableOnError )
            {
                // Only the two tables added above are taken out again; an Audit table the program
                // had loaded before is put back, with its view.
                ApplicationGlobal.TableInformationDictionary.Remove( "SharedProgramFolder" );
                ApplicationGlobal.TableInformationDictionary.Remove( "Audit" );
                if( previousAudit != null )
                {
                    ApplicationGlobal.TableInformationDictionary["Audit"] = previousAudit;
                    ApplicationGlobal.TableViewInformationManager.Add( previousAudit );
                }
            }
        }

        /// <summary>
        /// Edits the explaination message of this form.
        /// </summary>
        public string Message
        {
            get
            {
                return this.label1.Text;
            }

            set
            {
                // The constructor sets the Administration text, so a value set here afterwards
                // takes precedence.
                this.label1.Text = value;
            }
        }
        
        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonFolderDialog"/> class.
        /// </summary>
        public CommonFolderDialog() : base(ApplicationGlobal.TableInformationDictionary["SharedProgramFolder"])
        {
            InitializeComponent();

            // The row shown depends on the adjusted type, not the raw application type.
            ApplicationType applicationType = CommonFolderTools.AdjustApplicationType( ApplicationGlobal.ApplicationConstants.ApplicationType );
            this.RecordManager.TableInfo.Update( (int)applicationType );

            SetSingleRecordMode(true, RecordEditMode.Edit);
            ShowToolbar = false;
            
            llEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(llEdit_LinkClicked);
            // The path starts locked. Only the Edit link, after a confirmed warning, unlocks it.
            buttonBrowse.Enabled = false;
            tbPath.ReadOnly = true;

            // Use the administration specific message.
            if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Administration)
            {
                // Replaces the designer text for Administration, dropping the mention of other
                // files.
                this.label1.Text = "Please enter your Shared Program Folder. This is where program updates are stored.";
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Add the db links to the form.
        /// </summary>
        public override void SetupBinding()
        {
            // "path" must match the column ModifyAuditRecord keeps. Renaming one without the other
            // leaves the audit trail with no details.
            this.AddDBLink( this.tbPath, "path" );
            base.SetupBinding();
        }

        /// <summary>
        /// Commits the control data.
        /// </summary>
        /// <param name="previousValue">the previous value of the control.</param>
        /// <param name="control">the control.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        protected internal override void OnCommitControlData( object previousValue, Control control, CancelEventArgs e )
        {
            if( control == this.tbPath)
            {
                // A committed path is replaced by what GetUNCPath returns, so that form is stored
                // rather than what was typed.
                string newvalue = FileTools.GetUNCPath( tbPath.Text );
                tbPath.Text = newvalue;
            }
        }

        /// <summary>
        /// Occurs when [record loaded].
        /// </summary>
        public override void OnRecordLoaded()
        {
            base.OnRecordLoaded();

            // Every load relocks the path, so changing it again needs the Edit warning again.
            buttonBrowse.Enabled = false;
            tbPath.ReadOnly = true;
        }

        /// <summary>
        /// Called when [record saving].
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns></returns>
        public override bool OnRecordSaving( DataRow row, LorreviaConnection connection, System.Data.IDbTransaction transaction )
        {
            // Check that the fields are valid.
            if( this.CheckReadWrite() == false )
            {
                // CheckReadWrite has already shown its own message. Returning false stops the save
                // before the base handler runs.
                return false;
            }

            return base.OnRecordSaving( row, connection, transaction );
        }

        /// <summary>
        /// Called after a record is successsfully saved
        /// </summary>
        /// <returns>True on success else false.</returns>
        protected override bool DoSave()
        {
            bool returnValue = base.DoSave();

            // Local settings change only after the base save succeeded.
            if( returnValue ) 
            { 
                // Check the files are as there are should be
                
                if (!System.Diagnostics.Debugger.IsAttached)
                {
                    // Skipped while a debugger is attached. The silent update runs only in
                    // sessions without one.
                    ProgramUpdateTools.PerformSilentNetworkUpdate();
                }

                // Save the path in the application settings
                try
                {
                    // The folder is read back through CommonFolderTools rather than taken from
                    // tbPath.
                    string netCommonFolder = CommonFolderTools.GetCommonFolder( ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType );
                    // An empty lookup result leaves the local setting unchanged.
                    if( string.IsNullOrEmpty( netCommonFolder ) == false )
                    {
                        if( ApplicationGlobal.ApplicationSettings != null )
                        {
                            // Reloading first means the save writes freshly loaded values for the
                            // other settings along with the new folder.
                            BaseSettingsManager.Load( ApplicationGlobal.ApplicationSettings );
                            ApplicationGlobal.ApplicationSettings.CommonFolder = netCommonFolder; 
                            BaseSettingsManager.Save( ApplicationGlobal.ApplicationSettings );
                        }
                    }
                }
                catch( Exception )
                {
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Modify the audit record before doing the insert.
        /// </summary>
        /// <param name="auditRecord">The audit record.</param>
        /// <returns>
        /// True on success else false.
        /// </returns>
        public override bool OnRecordAuditInserting( AuditRecord auditRecord, LorreviaConnection connection, System.Data.IDbTransaction transaction )
        {
            // The same trimming as the preview, so the preview matches what is stored.
            ModifyAuditRecord( auditRecord );
            return base.OnRecordAuditInserting( auditRecord, connection, transaction );
        }

        /// <summary>
        /// Modify the audit record for the audit preview.
        /// </summary>
        /// <param name="auditRecord">The audit record.</param>
        public override void OnRecordAuditPreview( AuditRecord auditRecord )
        {
            ModifyAuditRecord( auditRecord );
            base.OnRecordAuditPreview( auditRecord );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Modifies the audit record.
        /// </summary>
        /// <param name="auditRecord">The audit record.</param>
        private void ModifyAuditRecord( AuditRecord auditRecord )
        {
            // Remove all columns except the path.
            for( int i = auditRecord.Details.Count - 1 ; i >= 0 ; i-- )
            {
                // The loop runs backwards so removals do not shift items still to be visited. With
                // 3 details, removing index 2 leaves indices 0 and 1 in place.
                AuditDetailItem detail = auditRecord.Details[i];
                // Case-insensitive, so "Path" is kept too. If there is no path detail, the record
                // keeps no details.
                if( detail.ColumnName.Equals( "path", StringComparison.InvariantCultureIgnoreCase ) == false )
                {
                    auditRecord.Details.Remove( detail );
                }
            }
        }

        /// <summary>
        /// Edit link clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void llEdit_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            string msg = "Changing this folder will affect where program updates are stored.  If this is not a network accessible folder updates will be copied to a location which other users will not be able to access. It its recommended you contact MELVANIA&A Software before changing this field." + 
                "\n\nDo you wish to continue changing this folder?";
            DialogResult result = BMessageBox.Show( msg, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
            // Any answer but Yes leaves the path locked.
            if( result != DialogResult.Yes )
            {
                return;
            }

            buttonBrowse.Enabled = true;
            tbPath.ReadOnly = false;
            llEdit.Enabled = false;
        }

        /// <summary>
        /// Opens a folder browser and puts the selected folder into the path box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void buttonBrowse_Click( object sender, EventArgs e )
        {
            using( System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog() )
            {
                // Set initial folder
                if( string.IsNullOrEmpty( tbPath.Text ) == false )
                {
                    folderBrowserDialog.SelectedPath = tbPath.Text;
                }

                if( folderBrowserDialog.ShowDialog() == DialogResult.OK && folderBrowserDialog.SelectedPath != null )
                {
                    // Browsed folders get the same UNC conversion as typed ones.
                    string unc = FileTools.GetUNCPath( folderBrowserDialog.SelectedPath );
                    tbPath.Text = unc;
                }
            }
        }

        /// <summary>
        /// Checks the shared program common folder and optionally create it if it doesn't exist.
        /// </summary>
        /// <returns>True on success else false.</returns>
        private bool CheckCreateFolder()
        {
            // Check that the common folder is specified.
            if( string.IsNullOrEmpty( this.tbPath.Text ) )
            {
                string message = "You must specify a shared program folder path before continuing.";
                string title = "Required Path";
                BalloonTip balloon = BalloonTip.GetBallonTip();
                balloon.Format( tbPath, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.TopRight, BalloonTipIcon.Error );
                balloon.Show();
                return false;
            }

            // Check if the folder exists.
            bool isValid = false;
            // Converted before the checks, so the existence, drive-type and write tests use the
            // text that will be saved.
            tbPath.Text = FileTools.GetUNCPath( tbPath.Text );
            try
            {
                // NOTE:  The system is set up so that this form returns NULL for the path or the actual path (and no in between)
                // I've updated the logic in the form itself to not allow an empty/null path to be continued through the use of the CheckReadWrite() call below
                DirectoryInfo directory = new DirectoryInfo( tbPath.Text );
                // Exists is false both for a missing folder and for one the user cannot access,
                // which is why the prompt mentions both.
                if( directory.Exists == false )
                {
                    if( BMessageBox.Show( "Folder '" + tbPath.Text + "' does not exist or you don't have security to access it.  Would you like to try to create it now?", "Create Folder", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
                    {
                        try
                        {
                            // Create also makes any missing parent folders.
                            directory.Create();
                            isValid = true;
                        }
                        catch( Exception ex2 )
                        {
                            // A failed creation leaves isValid false, which cancels the save.
                            BMessageBoxWithDetails.ShowError( "Folder creation failed.", ex2 );
                        }
                    }
                }
                else
                {
                    isValid = true;
                }
            }
            catch( Exception ex )
            {
                // A malformed path makes DirectoryInfo throw. The reason is shown beside the box.
                string message = "Invalid path:  " + ex.Message;
                string title = "Invalid shared path";
                BalloonTip balloon = BalloonTip.GetBallonTip();
                balloon.Format( tbPath, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.TopRight, BalloonTipIcon.Error );
                balloon.Show();
                isValid = false;
            }

            // Display a warning if the shared folder is local and the database is network.
            if( isValid )
            {
                // Standalone configurations accept a local folder without a warning.
                if( ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType != DatabaseConfigurationType.Standalone )
                {
                    bool isNetwork = FileTools.IsPathOnDriveType( this.tbPath.Text, FileTools.DriveType.Network );
                    bool isNoRootDir = FileTools.IsPathOnDriveType( this.tbPath.Text, FileTools.DriveType.NoRoot );
                    int driveType = FileTools.GetDriveType( this.tbPath.Text );
                    // Anything not remote and not no-root counts as local here.
                    if( isNetwork == false && isNoRootDir == false )
                    {
                        string message = "The specified folder is located on a local drive, however you are using a network database server.  The shared program folder should be a network accessible folder." + "\n\nAre you sure you wish to continue using a local directory?";
                        if( BMessageBox.Show( message, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) != DialogResult.Yes )
                        {
                            // Declining turns an existing folder into a failed check, so the save
                            // is cancelled.
                            isValid = false;
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Checks if can read and write to the shared program folder.
        /// </summary>
        /// <returns>Success on true, failure is false.</returns>
        private bool CheckReadWrite()
        {
            // Check that we are able to create the directory if it doesn't exist.
            if( this.CheckCreateFolder() == false )
            {
                return false;
            }

            // Tracks wherever the probe file currently is, so finally deletes the right copy.
            string fileGot = string.Empty;

            bool returnValue = false;
            try
            {
                // Check that we can write a file to the directory.
                fileGot = System.IO.Path.GetTempFileName();
                // GetTempFileName creates an empty file in the user's temp folder. Its name is
                // reused in the shared folder.
                string fileName = System.IO.Path.GetFileName( fileGot );

                // Delete the existing file and any read-only settings
                FileTools.DeleteFileAndRemoveReadOnly( tbPath.Text + "\\" + fileName );

                // File.Move fails if the destination exists, hence the delete just before it.
                File.Move( fileGot, this.tbPath.Text + "\\" + fileName );
                // After the move the file is in the shared folder. If the move throws, fileGot
                // still names the local temp file and that file is deleted instead.
                fileGot = this.tbPath.Text + "\\" + fileName;
                returnValue = true;
            }
            catch( Exception e )
            {
                BMessageBoxWithDetails.ShowError( "Unable to read/write from the specified directory.", e );
                returnValue = false;
            }
            finally
            {
                // Clean the temporary file.
                try
                {
                    // Cleanup errors are swallowed so they cannot change the result.
                    if( string.IsNullOrEmpty( fileGot ) == false && File.Exists( fileGot ) )
                    {
                        File.Delete( fileGot );
                    }
                }
                catch
                {
                }
            }

            return returnValue;
        }
        #endregion

        #region Visual Studio Implementation
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Indicates whether to disposing.</param> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPath = new LanbeLia.Controls.Common.BTextBox();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.buttonBrowse = new LanbeLia.Controls.Common.BButton();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.llEdit = new LanbeLia.Controls.Common.BLinkLabel();
            this.SuspendLayout();
            // 
            // tbPath
            // 
            this.tbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.tbPath.BackColor = System.Drawing.SystemColors.Window;
            this.tbPath.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPath.ForeColor = System.Drawing.Color.Maroon;
            this.tbPath.Location = new System.Drawing.Point(43, 25);
            this.tbPath.Name = "tbPath";
            this.tbPath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPath.Size = new System.Drawing.Size(440, 21);
            this.tbPath.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(526, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please enter your Shared Program Folder. This is where program updates and vario" +
                "us other files are stored.";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowse.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowse.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrowse.ForeColor = System.Drawing.Color.Black;
            this.buttonBrowse.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBrowse.Location = new System.Drawing.Point(489, 25);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.ReadOnly = false;
            this.buttonBrowse.Size = new System.Drawing.Size(73, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 49);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(289, 13);
            this.bLabel1.TabIndex = 4;
            this.bLabel1.Text = "NOTE:  This should be a UNC Path if you are on a network.";
            // 
            // llEdit
            // 
            this.llEdit.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llEdit.AutoSize = true;
            this.llEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llEdit.LinkColor = System.Drawing.Color.Green;
            this.llEdit.Location = new System.Drawing.Point(12, 28);
            this.llEdit.Name = "llEdit";
            this.llEdit.Size = new System.Drawing.Size(25, 13);
            this.llEdit.TabIndex = 1;
            this.llEdit.TabStop = true;
            this.llEdit.Text = "Edit";
            // 
            // CommonFolderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 116);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.llEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.tbPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CommonFolderDialog";
            this.Text = "Shared Program Folder";
            this.Controls.SetChildIndex(this.tbPath, 0);
            this.Controls.SetChildIndex(this.buttonBrowse, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.llEdit, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components = null;
        private BTextBox tbPath;
        private BLabel label1;
        private BButton buttonBrowse;
        private BLabel bLabel1;
        private BLinkLabel llEdit;
        #endregion
    }
}
