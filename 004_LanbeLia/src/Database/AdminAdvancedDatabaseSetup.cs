/*
 * Modal dialog that edits the administrative database connection through a
 * DatabaseConfigurationControl and writes it into the global database settings when the user
 * confirms. The constructor loads the saved admin connection into the control and ties the OK
 * button's enabled state to the control's connect event. Closing with OK requires a live
 * connection, saves the settings to ProgramSettings.dat and records in AdminDatabaseChanged
 * whether they changed. Any other close resets the control and clears that flag. Help opens a
 * fixed-size window with SQL Server connection text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data.SqlClient;

namespace LanbeLia.Database
{
  public class AdminAdvancedDatabaseSetup : BRALANORForm
  {
    #region Data Members

    /// <summary>
    /// Backing field for AdminDatabaseChanged, which callers read after the dialog closes.
    /// </summary>
    bool _AdminDatabaseChanged = false;
    private DatabaseErrorType dbErrorType;
    
    #endregion

    #region Private Methods
    
    private System.ComponentModel.IContainer components;
    private LanbeLia.Controls.OkCancel okCancel1;
    private LanbeLia.Controls.Internal.DatabaseConfigurationControl dbcAdmin;
    private LanbeLia.Controls.Common.BButton btnHelp;
    private BevelLine bevelLine1;
    private GroupPanel gpAdminDatabase;
    #endregion

    #region Public Methods
    /// <summary>
    /// Gets or sets a value that determines if admin database information has changed.
    /// </summary>
    public bool AdminDatabaseChanged
    {
      get { return _AdminDatabaseChanged; }
      set 
      {
        if(_AdminDatabaseChanged == value)
        {
          return;
        }

        _AdminDatabaseChanged = value;
      }
    }

    #region Constructors

    public AdminAdvancedDatabaseSetup()
      : this(DatabaseErrorType.None)
    {
    }

    public AdminAdvancedDatabaseSetup(DatabaseErrorType dbErrorType)
      :base(true)
    {
      InitializeComponent();
      // Stored from the constructor argument; the parameterless constructor passes
      // DatabaseErrorType.None.
      this.dbErrorType = dbErrorType;
      // Must run after InitializeComponent, since it writes into dbcAdmin.
      SetFields();
      dbcAdmin.DisableControlsForConnect += OnDisableControlsForConnect;
    }

    #endregion

    #region Events

    private void OnDisableControlsForConnect(bool enable)
    {
      // The flag raised by the control is passed straight through, so OK is enabled exactly when
      // the control reports true.
      okCancel1.OkEnabled = enable;
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Saves database settings.
    /// </summary>
    /// <returns>true if the save was successful, false otherwise.</returns>
    private bool SaveSettings()
    {
      // Refuses to save without a live connection; the values below come from the control's
      // current selection.
      if(dbcAdmin.Connected == false)
      {
        return false;
      }

      ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = dbcAdmin.DatabaseServer;
      ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = dbcAdmin.DatabaseLogin;
      ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = dbcAdmin.DatabasePassword;
      // The type is always set to Microsoft SQL, whatever the control shows.
      ApplicationGlobal.DatabaseSettings.AdminDatabaseType = MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL;
      ApplicationGlobal.DatabaseSettings.AdminDatabaseName = dbcAdmin.DatabaseName;
      ApplicationGlobal.DatabaseSettings.AdminDataFolder = dbcAdmin.DataFolder;
      // Persists the whole DatabaseSettings object, not just the admin fields, to the all-users
      // data folder.
      MelveTor.Settings.SettingsManager<LanbeLia.Settings.DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);
      // Takes the control's own change tracking rather than comparing old and new values here.
      AdminDatabaseChanged = dbcAdmin.SettingsChanged;
      return true;
    }

    /// <summary>
    /// Sets the displayed fields with user settings.
    /// </summary>
    private void SetFields()
    {
      if (ApplicationGlobal.DatabaseSettings != null)
      {
        // With no global settings the control keeps its designer defaults.
        this.dbcAdmin.SetInitialValues(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
      }
    }

    /// <summary>
    /// Determines if the form is ok to close.  Does some validation and gives error messages.
    /// also saves settings.
    /// </summary>
    /// <returns>true if form can close and settings are saved, false otherwise.</returns>
    private bool OkToCloseAndSave()
    {
      if (dbcAdmin.Connected == false)
      {
        string message = "You must connect to an Administrative database server and select a database to continue.";

        BalloonTip mb = BalloonTip.GetBallonTip();
        // The error appears as a balloon anchored under the OK/Cancel buttons rather than as a
        // message box.
        mb.Format(this.okCancel1, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomMiddle, BalloonTipIcon.Error);
        mb.Show();
        return false;
      }

      if (SaveSettings() == false)
      {
        BMessageBox.Show("Failed saving database settings.  Please make sure your settings are correct.", "Error Saving Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      return true;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // The base handler runs before validation, so Closing subscribers see the event before
      // e.Cancel may be set below.
      base.OnClosing(e);

      if (DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        if (OkToCloseAndSave() == false)
        {
          // Cancelling the close keeps the dialog open so the user can connect and try again.
          e.Cancel = true;
          return;
        }
      }
      else
      {
        // Any close that is not OK, such as Cancel or the window's close button, restores the
        // control's initial values and reports no change.
        dbcAdmin.ResetInitialValues();
        AdminDatabaseChanged = false;
      }

      //Hide any hanging balloon tips
      BalloonTip.GetBallonTip().Hide();
    }
    #endregion

    #endregion
    private void btnHelp_Click(object sender, EventArgs e)
    {
      using (LanbeLia.Dialog.Common.HelpForm hForm = new HelpForm(Tools.SqlHelpText.GetMicrosoftHelpText(), "Connection to SQL Server Dialog"))
      {
        // The help form is sized explicitly and is disposed when the using block ends after the
        // modal dialog returns.
        hForm.Size = new Size(750, 550);
        hForm.ShowDialog();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.dbcAdmin = new LanbeLia.Controls.Internal.DatabaseConfigurationControl();
      this.okCancel1 = new LanbeLia.Controls.OkCancel();
      this.bevelLine1 = new LanbeLia.Controls.BevelLine();
      this.gpAdminDatabase = new LanbeLia.Controls.GroupPanel();
      this.btnHelp = new LanbeLia.Controls.Common.BButton();
      this.gpAdminDatabase.SuspendLayout();
      this.SuspendLayout();
      // 
      // dbcAdmin
      // 
      this.dbcAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.dbcAdmin.BackColor = System.Drawing.Color.LightGray;
      this.dbcAdmin.DatabaseChanged = false;
      this.dbcAdmin.DataFolder = "C:\\";
      this.dbcAdmin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dbcAdmin.IsAdminDatabase = true;
      this.dbcAdmin.Location = new System.Drawing.Point(6, 24);
      this.dbcAdmin.Name = "dbcAdmin";
      this.dbcAdmin.ShowApplyAdminToApplicationOption = true;
      this.dbcAdmin.ShowBrowseButtons = true;
      this.dbcAdmin.ShowManageButton = false;
      this.dbcAdmin.Size = new System.Drawing.Size(433, 247);
      this.dbcAdmin.TabIndex = 0;
      // 
      // okCancel1
      // 
      this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
      this.okCancel1.CancelButtonText = "&Cancel";
      this.okCancel1.CanceledEnabled = true;
      this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
      this.okCancel1.Location = new System.Drawing.Point(282, 303);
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
      this.bevelLine1.Location = new System.Drawing.Point(12, 295);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new System.Drawing.Size(446, 2);
      this.bevelLine1.TabIndex = 3;
      this.bevelLine1.TabStop = false;
      // 
      // gpAdminDatabase
      // 
      this.gpAdminDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gpAdminDatabase.Controls.Add(this.dbcAdmin);
      this.gpAdminDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gpAdminDatabase.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gpAdminDatabase.HeaderText = "Connection Settings";
      this.gpAdminDatabase.Location = new System.Drawing.Point(12, 12);
      this.gpAdminDatabase.Name = "gpAdminDatabase";
      this.gpAdminDatabase.Size = new System.Drawing.Size(445, 277);
      this.gpAdminDatabase.TabIndex = 1;
      // 
      // btnHelp
      // 
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnHelp.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnHelp.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.btnHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnHelp.ForeColor = System.Drawing.Color.Black;
      this.btnHelp.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnHelp.Location = new System.Drawing.Point(12, 309);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.ReadOnly = false;
      this.btnHelp.Size = new System.Drawing.Size(75, 23);
      this.btnHelp.TabIndex = 5;
      this.btnHelp.Text = "&Help";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // AdminAdvancedDatabaseSetup
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(470, 345);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.gpAdminDatabase);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.okCancel1);
      this.Name = "AdminAdvancedDatabaseSetup";
      this.Text = "Connection Settings";
      this.gpAdminDatabase.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
