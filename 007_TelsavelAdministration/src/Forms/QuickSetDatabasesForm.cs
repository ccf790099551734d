/*
 * Lets the user connect to one SQL Server and point each application's settings under a unit row
 * at a database there. When the connection control reports a connection, a background worker
 * builds one grid row per application settings row, with a suggested database and a tick for
 * whether to include it. The worker also caches each application's database list in dictDatabases,
 * which the database column reads to refill its combo box. Save copies the connection and the
 * chosen database into every matching settings row and saves through the settings manager.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using MelveTor;
using LanbeLia;
using LanbeLia.Tools;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

using Telsavel.Objects.Tools;
using Telsavel.Objects.DataSets;
using Telsavel.Objects;

namespace Telsavel.Administration.Forms {
	public class QuickSetDatabasesForm : BRALANORForm {

		#region Declarations

		/// <summary>
		/// Unit whose application settings rows are read to build the grid and are written on Save.
		/// </summary>
		private DotNetApplicationSettings.UnitRow _CurrentRow;

		private DotNetApplicationSettingsManager _SettingsManager;
		#endregion

		#region Properties

		public DotNetApplicationSettings.UnitRow CurrentRow {
			get { return _CurrentRow; }
		}

		public DotNetApplicationSettingsManager SettingsManager {
			get { return _SettingsManager; }
		}

		public DotNetApplicationSettings DataSet {
			get { return SettingsManager.DataSet; }
		}

		/// <summary>
		/// Key: Application key, values: List of database names
		/// </summary>
		private Dictionary<ApplicationType, List<string>> dictDatabases = new Dictionary<ApplicationType, List<string>>();

		#endregion

		#region Initialization

		/// <summary>
		/// The grid stays empty and disabled until dbApp connects; the connection handler fills and
		/// enables it.
		/// </summary>
		public QuickSetDatabasesForm(
					DotNetApplicationSettingsManager settingsManager,
					DotNetApplicationSettings.UnitRow currentRow) {

			InitializeComponent();

			// Everything below needs the runtime arguments, so the designer only gets the layout.
			if (ControlTools.DesignMode()) { return; }

			_CurrentRow = currentRow;
			_SettingsManager = settingsManager;

			databaseName.GetControlType = new GetColumnControlType(GetColumnControlType);
			this.CommitControlData += new CommitControlDataEvent(QuickSetDatabasesForm_CommitControlData);

			gridDetails.Enabled = false;

			dbApp.ConnectedStatusChanged += new LanbeLia.Controls.Internal.ConnectedStatusChangedEvent(dbApp_ConnectedStatusChanged);
			okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);

			// The server column only shows the server already configured; Save never reads it.
			currentServer.ReadOnly = true;
		}


		#endregion


		#region Control Events

		/// <summary>
		/// On connect, loads the grid through LoadDatabases_DoWork behind a progress dialog; the
		/// modal ShowDialog blocks until the worker finishes, so dictDatabases is complete before
		/// the grid is bound. On disconnect the grid is only disabled, so old rows stay visible.
		/// </summary>
		void dbApp_ConnectedStatusChanged(bool connected) {
			if (dbApp.Connected) {

				// Only server, database and credentials are used by the worker; the application
				// type is set per application there.
				var connectionInformation = new DatabaseConnectionInformation(
					DatabaseType.Microsoft_SQL,
					ApplicationType.None,
					dbApp.DatabaseServer,
					dbApp.DatabaseName,
					dbApp.DatabaseLogin,
					dbApp.DatabasePassword,
					string.Empty);

				using (ProgressDialog progressDialog = new ProgressDialog("Please wait while database information is loaded...", "Loading Database Information", new object[] { connectionInformation })) {
					progressDialog.DisplayCancelButton = false;
					progressDialog.Style = ProgressBarStyle.Marquee;
					progressDialog.MinimumDisplayTime = 1000;
					progressDialog.BackgroundWorker.DoWork += LoadDatabases_DoWork;
					progressDialog.ShowDialog();
					DataTable dataTable = progressDialog.ProgressWorkerResult as DataTable;

					gridDetails.Sort(gridDetails.Columns["application"], ListSortDirection.Ascending);
					gridDetails.UpdateDataBindings(dataTable);
				}

				gridDetails.Enabled = true;
			}
			else { gridDetails.Enabled = false; }
		}

		void QuickSetDatabasesForm_CommitControlData(object previousValue, Control control, CancelEventArgs e) {
			if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control))) { return; }

			if (control is IDataGridViewEditingControl) {
				IDataGridViewEditingControl editingControl = (control as IDataGridViewEditingControl);
				if (editingControl.EditingControlDataGridView == null) { return; }
			}
		}

		/// <summary>
		/// Without a connection nothing is written or saved. Each ticked grid row updates every
		/// settings row with the same application type, so duplicate settings rows all get the same
		/// values.
		/// </summary>
		private void okCancel1_OkClicked(object sender, System.EventArgs e) {
			if (!dbApp.Connected) { return; }
			var appSettings = CurrentRow.GetApplicationSettingsRows();

			foreach (DataRow dataRow in gridDetails.BoundDataTable.Rows) {
				if ((bool)dataRow["selected"]) {
					var ApplicationType = (ApplicationType)dataRow["applicationType"];

					foreach (var setting in appSettings) {
						if (ApplicationType == setting.ApplicationId.ToType<ApplicationType>()) {
							setting.DatabaseServer = dbApp.DatabaseServer;
							setting.UserName = dbApp.DatabaseLogin;
							setting.Password = dbApp.DatabasePassword;
							setting.DatabaseType = (int)DatabaseType.Microsoft_SQL;
							setting.DatabaseName = dataRow["databaseName"].ToType<string>();
						}

					}

				}
			}

			// Runs even when no row is ticked.
			SettingsManager.Save();
		}

		#endregion


		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
		}

		/// <summary>
		/// Called by the database column for a grid row; it always answers ComboBox. It also
		/// refills the active combo editor when that editor is on this row, not in edit mode, and
		/// its items differ from the cached list.
		/// </summary>
		private DataGridViewBMultiControlColumn.ColumnEditType GetColumnControlType(int gridRowIndex) {
			var dataRow = gridDetails.DataRowFromGridIndex(gridRowIndex);

			if (dataRow != null) {
				var ApplicationType = (ApplicationType)dataRow["applicationType"];

				if (dictDatabases.ContainsKey(ApplicationType) &&
					gridDetails.EditingControl != null && gridDetails.EditingControl is BComboBox &&
					(gridRowIndex == (gridDetails.EditingControl as IDataGridViewEditingControl).EditingControlRowIndex && !(gridDetails.EditingControl as BComboBox).EditMode)) {

					//clear out the combobox if needed
					bool bAllItemsDifferent = false;
					var databases = dictDatabases[ApplicationType].ToArray();

					//must check list differently if reload is required
					if (databases.Length != (gridDetails.EditingControl as BComboBox).Items.Count) {
						bAllItemsDifferent = true;
					}
					else {
						for (int i = 0; i < databases.Length; i++) {
							if (databases[i] != (string)(gridDetails.EditingControl as BComboBox).Items[i]) {
								bAllItemsDifferent = true;
								break;
							}
						}
					}

					//need to reload list?
					if (bAllItemsDifferent) {
						//clear out the data!  The values sent to the data sore is in the combo box text!
						databaseName.ComboBoxColumn.Items.Clear();
						databaseName.ComboBoxColumn.Items.AddRange();
						(gridDetails.EditingControl as BComboBox).Items.Clear();
						(gridDetails.EditingControl as BComboBox).Items.AddRange(dictDatabases[ApplicationType].ToArray());
						// Puts the row's stored name back into the combo text after its items are
						// replaced.
						if (dataRow["databaseName"] != DBNull.Value) {
							(gridDetails.EditingControl as BComboBox).Text = dataRow["databaseName"] as string;
						}
					}

				}
			}

			return DataGridViewBMultiControlColumn.ColumnEditType.ComboBox;
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			if (ControlTools.DesignMode()) { return; }
		}

		/// <summary>
		/// Runs on the worker thread; its only argument is the connection built in
		/// dbApp_ConnectedStatusChanged.
		/// </summary>
		private void LoadDatabases_DoWork(object sender, DoWorkEventArgs e) {
			object[] args = (System.Object[])e.Argument;
			var database_connect_info = (DatabaseConnectionInformation)args[0];

			DotNetApplicationSettings.ApplicationSettingsRow[] appSettings;

			SettingsManager.TestChildrenRows(CurrentRow);
			var applicationTypes = new List<ApplicationType>();
			appSettings = CurrentRow.GetApplicationSettingsRows();
			foreach (var row in appSettings) {
				// One entry per settings row, so a repeated ApplicationId yields repeated grid
				// rows.
				applicationTypes.Add(row.ApplicationId.ToType<ApplicationType>());
			}

			var dtDatabases = new DataTable();

			dtDatabases.TableName = "Databases";
			dtDatabases.Columns.Add("selected", typeof(bool));
			dtDatabases.Columns.Add("application", typeof(string));
			dtDatabases.Columns.Add("applicationType", typeof(int));
			dtDatabases.Columns.Add("databaseName", typeof(string));
			// Column names match the grid column names and the "application" column that the grid
			// is sorted by.
			dtDatabases.Columns.Add("currentServer", typeof(string));

			foreach (ApplicationType ApplicationType in applicationTypes) {
				var automated_services_installed = false;
				var provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL, ApplicationType);
				var dbName = string.Empty;
				var dbServer = string.Empty;

				//find database used by application, if any
				foreach (var row in appSettings) {
					// Example: configured server "SQL01" and connected server "sql01" compare
					// equal, so the configured name is kept. "OTHER" instead sets the flag and
					// leaves dbServer as "OTHER".
					if (ApplicationType == row.ApplicationId.ToType<ApplicationType>()) {
						dbServer = row.DatabaseServer;
						if (row.DatabaseServer.ToLower() == database_connect_info.ServerName.ToLower()) {
							dbName = row.DatabaseName;
							break; //break the foreach right here - nothing more to do, no options to check!
						}
						else {
						//see if any automated service is installed and running
						if (!string.IsNullOrEmpty(row.DatabaseServer)) {
							automated_services_installed = true;
							}
						}
					}

					//Check for AWS - don't switch!
					var svcManager = new Telsavel.Objects.NORDEVEXServiceManager(Telsavel.Objects.Tools.NORDEVEXServiceType.Undefined, ApplicationType);
					// An application whose service manager reports installed is also flagged,
					// which leaves its row unticked.
					if (svcManager.IsInstalled) {
						// This check sits inside the settings-row loop, so it runs once per row
						// reached before a same-server match; if the first row matches, it is
						// never run.
						automated_services_installed = true;
					}

				}
				//for this app, find databases on this server to use.
				try {
					var connectionInformation = new DatabaseConnectionInformation(
						DatabaseType.Microsoft_SQL,
						ApplicationType,
						database_connect_info.ServerName,
						database_connect_info.DatabaseName,
						database_connect_info.DatabaseUser,
						database_connect_info.DatabasePassword,
						string.Empty);

					List<string> databasesFound = provider.ListDatabases(
												connectionInformation.ServerName,
												connectionInformation.DatabaseUser,
												connectionInformation.DatabasePassword);
					// This list is what GetColumnControlType loads into the combo editor for this
					// application.
					dictDatabases[ApplicationType] = databasesFound;
					// With no name on the connected server, the first listed database is
					// suggested.
					if (string.IsNullOrEmpty(dbName) && databasesFound.Count > 0) {
						dbName = databasesFound[0];
					}
				} catch (Exception exception) {
					// A failed listing leaves no new cache entry and no suggestion, but the loop
					// goes on and the row below is still added.
					e.Result = exception;
				}

				//Add the final data row
				DataRow databaseRow = dtDatabases.NewRow();
				databaseRow["application"] = ApplicationTypeStrings.GetString(ApplicationType);
				databaseRow["applicationType"] = (int)ApplicationType;
				databaseRow["databaseName"] = dbName;
				databaseRow["currentServer"] = dbServer;
				databaseRow["selected"] = true;
				// Example: a suggested name with a configured server elsewhere or an installed
				// service gives an unticked row; an empty name always unticks.
				if ((dbName == string.Empty) | automated_services_installed) {
					databaseRow["selected"] = false;
				}
				dtDatabases.Rows.Add(databaseRow);
				}

			// Assigned after the loop, so the caller's DataTable cast receives this table.
			e.Result = dtDatabases;
		}

		#region Designer

		/// <summary>
		/// Holds designer components that Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private OkCancel okCancel1;
		private BevelLine bevelLine1;
		private BDataGridViewEdit gridDetails;
		private LanbeLia.Controls.Internal.DatabaseConfigurationControl dbApp;
		private DataGridViewBCheckBoxColumn selected;
		private DataGridViewBTextBoxColumn application;
		private DataGridViewBTextBoxColumn currentServer;
		private DataGridViewBMultiControlColumn databaseName;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid's column names match the DataTable columns and the "application" sort lookup.
		/// The OK button is labelled Save, and the connection control hides its own database list
		/// because this grid chooses databases per application.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.okCancel1 = new OkCancel();
			this.bevelLine1 = new BevelLine();
			this.gridDetails = new BDataGridViewEdit();
			this.dbApp = new LanbeLia.Controls.Internal.DatabaseConfigurationControl();
			this.selected = new DataGridViewBCheckBoxColumn();
			this.application = new DataGridViewBTextBoxColumn();
			this.currentServer = new DataGridViewBTextBoxColumn();
			this.databaseName = new DataGridViewBMultiControlColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(420, 512);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&Save";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 0;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 504);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(584, 2);
			this.bevelLine1.TabIndex = 1;
			this.bevelLine1.TabStop = false;
			// 
			// gridDetails
			// 
			this.gridDetails.AllowUserToAddRows = false;
			this.gridDetails.AllowUserToDeleteRows = false;
			this.gridDetails.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
			this.gridDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.gridDetails.BackgroundColor = System.Drawing.Color.Silver;
			this.gridDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.selected,
			this.application,
			this.currentServer,
			this.databaseName});
			this.gridDetails.EnableHeadersVisualStyles = false;
			this.gridDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridDetails.GridColor = System.Drawing.Color.Silver;
			this.gridDetails.Location = new System.Drawing.Point(12, 204);
			this.gridDetails.MultiSelect = false;
			this.gridDetails.Name = "gridDetails";
			this.gridDetails.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			this.gridDetails.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.gridDetails.ShowDeleteRowButton = false;
			this.gridDetails.ShowNewRowString = false;
			this.gridDetails.Size = new System.Drawing.Size(586, 294);
			this.gridDetails.TabIndex = 9;
			// 
			// dbApp
			// 
			this.dbApp.DatabaseChanged = false;
			this.dbApp.DataFolder = "C:\\";
			this.dbApp.DontShowDatabases = true;
			this.dbApp.IsAdminDatabase = false;
			this.dbApp.Location = new System.Drawing.Point(12, 12);
			this.dbApp.Name = "dbApp";
			this.dbApp.ShowBrowseButtons = true;
			this.dbApp.Size = new System.Drawing.Size(586, 177);
			this.dbApp.TabIndex = 15;
			// 
			// selected
			// 
			this.selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.selected.HeaderText = "Include";
			this.selected.Name = "selected";
			this.selected.Width = 60;
			// 
			// application
			// 
			this.application.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.application.HeaderText = "Application";
			this.application.Name = "application";
			this.application.ReadOnly = true;
			this.application.Width = 150;
			// 
			// currentServer
			// 
			this.currentServer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.currentServer.HeaderText = "Current Server";
			this.currentServer.Name = "currentServer";
			this.currentServer.Width = 150;
			// 
			// databaseName
			// 
			this.databaseName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.databaseName.HeaderText = "Database";
			this.databaseName.Name = "databaseName";
			// 
			// QuickSetDatabasesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(608, 549);
			this.Controls.Add(this.dbApp);
			this.Controls.Add(this.gridDetails);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.okCancel1);
			this.Name = "QuickSetDatabasesForm";
			this.Text = "Database Maintenance";
			((System.ComponentModel.ISupportInitialize)(this.gridDetails)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

	}


}
