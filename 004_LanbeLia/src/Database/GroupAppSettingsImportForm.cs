/*
 * Shows which application database backups a zip file holds, read from the zip's comment metadata,
 * and imports settings for the checked ones into target databases on the current server. The
 * constructor builds a five-column table bound to the grid and keeps the file path only in
 * lbFileName.Text. OnLoad then fills one unchecked row per application, sorted by display name.
 * Select All and Select None toggle every row's checkbox. OK collects the checked rows into a map
 * from application type to target name and passes it, with the zip's file map, to
 * GroupAppSettingsImporter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;

namespace LanbeLia.Database
{
	public class GroupAppSettingsImportForm : BRALANORForm
	{
		private DatabaseConnectionInformation _dbInfo;
		private DataTable _tableApps;
		/// <summary>
		/// Keyed by application type as an int; assigned only when FillGridFromZipFile parses a zip
		/// comment, and passed as is to the importer.
		/// </summary>
		private Dictionary<int, string> dictAppFiles;

		private IContainer components;
		private OkCancel okCancel1;
		private BevelLine bevelLine1;
		private BLabel bLabel1;
		private BDataGridViewEdit gridApplications;
		private BLabel bLabel3;
		private BLabel lbAvailableDatabases;
		private BReadOnlyField lbCurrentServer;
		private BReadOnlyField lbFileName;
		private DataGridViewBCheckBoxColumn restoreDatabase;
		private DataGridViewBTextBoxColumn Application;
		private DataGridViewBTextBoxColumn DatabaseName;
		private DataGridViewBTextBoxColumn databaseNameNew;
		private BButton btnSelectAll;
		private BButton btnSelectNone;

		/// <summary>
		///     Constructor for group restore form
		/// </summary>
		/// <param name="dbInfo">The database connection information to use for the restore</param>
		/// <param name="filePath">Path to the zip file to restore from</param>
		public GroupAppSettingsImportForm(DatabaseConnectionInformation dbInfo, string filePath) : base(true)
		{
			InitializeComponent();
			_dbInfo = dbInfo;

			// Column names match the grid columns' DataPropertyName values; restoreDatabase holds
			// 0 or 1 for the checkbox column.
			_tableApps = new DataTable();
			_tableApps.Columns.Add("applicationString", typeof (string));
			_tableApps.Columns.Add("applicationType", typeof (int));
			_tableApps.Columns.Add("databaseName", typeof (string));
			_tableApps.Columns.Add("databaseNameNew", typeof (string));
			_tableApps.Columns.Add("restoreDatabase", typeof (short));

			// Update current DB information
			lbCurrentServer.Text = _dbInfo.ServerName;

			// Later steps read the path back from lbFileName.Text and check it again with
			// File.Exists before using it.
			if (filePath.IsNullOrEmpty() || !File.Exists(filePath))
			{
				lbFileName.Text = "No File Selected";
			}
			else
			{
				lbFileName.Text = filePath;
			}
			btnSelectAll.Click += btnSelectAll_Click;
			btnSelectNone.Click += btnSelectNone_Click;
			okCancel1.OkClicked += okCancel1_OkClicked;
			CommitControlData += GroupAppSettingsImportForm_CommitControlData;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// Skips reading the zip while the form is hosted in the designer.
			if (UserInterface.ControlTools.DesignMode()) return;

			FillGridFromZipFile();
		}

		/// <summary>
		/// Because the grid is bound to _tableApps, changing the row values updates the checkboxes
		/// on screen.
		/// </summary>
		private void btnSelectNone_Click(object sender, EventArgs e)
		{
			foreach (DataRow row in _tableApps.Rows)
			{
				row["restoreDatabase"] = 0;
			}
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			foreach (DataRow row in _tableApps.Rows)
			{
				row["restoreDatabase"] = 1;
			}
		}

		private void GroupAppSettingsImportForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			DataTools.AreEqual(previousValue, UserInterface.ControlManager.GetValue(control));
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// Keeps the dialog open on each early return below; it is set to OK only after a
			// successful import.
			DialogResult = DialogResult.None;

			if (ApplicationGlobal.User != null
				&& !SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true)) return;

			if (!File.Exists(lbFileName.Text))
			{
				string message = "The file '" + lbFileName.Text + "' does not exist.  You must select a valid settings import file.";
				BalloonTip balloon = BalloonTip.GetBallonTip();
				balloon.Format(lbFileName, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight,
				               BalloonTipIcon.Error);
				balloon.Show();

				return;
			}

			// The indexer lets a later checked row overwrite an earlier one of the same type
			// instead of throwing. For example, three rows with two checked give a map of two
			// entries, each pointing to that row's edited target name.
			Dictionary<ApplicationType, string> appTypeToDbNameDictionary = new Dictionary<ApplicationType, string>();
			foreach (DataRow row in _tableApps.Rows)
			{
				bool shouldSelect = DataTools.ToType<bool>(row["restoreDatabase"]);
				if (shouldSelect)
				{
					ApplicationType applicationType = DataTools.ToType<ApplicationType>(row["applicationType"]);
					string dbName = DataTools.ToType<string>(row["databaseName"]);
					string dbNameNew = DataTools.ToType<string>(row["databaseNameNew"]);

					appTypeToDbNameDictionary[applicationType] = dbNameNew;
				}
			}

			// With nothing checked, the user is told and the dialog stays open.
			if (appTypeToDbNameDictionary.Count == 0)
			{
				BMessageBox.Show("You must select at least one application for which to import settings, or cancel the process.");
				return;
			}

			GroupAppSettingsImporter importer = new GroupAppSettingsImporter(lbFileName.Text,
			                                                                 dictAppFiles,
			                                                                 appTypeToDbNameDictionary,
			                                                                 _dbInfo);
			StatusList statusList = importer.ImportApplicationDatabaseSettings();
			// On failure the status list is shown as a report and the dialog stays open, so the
			// user can change the selection and retry.
			if(!statusList.Success)
			{
				ApplicationGlobal.ReportManager.RunStatusListReport(statusList);
				return;
			}

			BMessageBox.Show(string.Format("Successfully imported application database settings into {0} applications", appTypeToDbNameDictionary.Count));
			DialogResult = DialogResult.OK;
		}

		private void FillGridFromZipFile()
		{
			// Get information from the zip file
			ZipCommentInfo zipCommentInfo = null;
			// Any exception while opening the zip or parsing its comment is swallowed, leaving
			// zipCommentInfo null and the grid empty.
			try
			{
				if (!string.IsNullOrEmpty(lbFileName.Text) && File.Exists(lbFileName.Text))
				{
					UnZipper unZipper = new UnZipper(lbFileName.Text, Path.GetDirectoryName(lbFileName.Text));
					zipCommentInfo = ZipCommentInfo.ConvertFromXml(unZipper.ZipComment);
				}
			}
			catch (System.Exception)
			{
			}

			// Clearing and rebinding before the null check means an unreadable file still shows an
			// empty grid rather than stale rows.
			_tableApps.Clear();
			gridApplications.UpdateDataBindings(_tableApps);
			if (zipCommentInfo != null)
			{
				dictAppFiles = zipCommentInfo.GetFileNameDictionary();
				// Keying by display string orders the rows alphabetically by application name. Add
				// throws if two types share a display string.
				SortedList<string, int> sl = new SortedList<string, int>();
				foreach (int appType in dictAppFiles.Keys)
				{
					sl.Add(ApplicationTypeStrings.GetString((ApplicationType) appType), appType);
				}
				foreach (int appType in sl.Values)
				{
					ZipCommentAppInfo zipAppInfo = zipCommentInfo.GetAppInfo((ApplicationType) appType);
					DataRow row = _tableApps.NewRow();
					row["applicationString"] = ApplicationTypeStrings.GetString((ApplicationType) appType);
					row["applicationType"] = appType;
					row["databaseName"] = zipAppInfo.DatabaseName;
					// The target name starts as the original name. It is the only editable text
					// column, and every row starts unchecked.
					row["databaseNameNew"] = zipAppInfo.DatabaseName;
					row["restoreDatabase"] = 0;

					_tableApps.Rows.Add(row);
				}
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

		/// <summary>
		/// Grid column order is checkbox, application, original name, then target name. Only the
		/// checkbox and target columns accept edits.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
			this.okCancel1 = new OkCancel();
			this.bevelLine1 = new BevelLine();
			this.bLabel1 = new BLabel();
			this.gridApplications = new BDataGridViewEdit();
			this.restoreDatabase = new DataGridViewBCheckBoxColumn();
			this.Application = new DataGridViewBTextBoxColumn();
			this.DatabaseName = new DataGridViewBTextBoxColumn();
			this.databaseNameNew = new DataGridViewBTextBoxColumn();
			this.bLabel3 = new BLabel();
			this.lbAvailableDatabases = new BLabel();
			this.lbCurrentServer = new BReadOnlyField();
			this.lbFileName = new BReadOnlyField();
			this.btnSelectAll = new BButton();
			this.btnSelectNone = new BButton();
			((ISupportInitialize)(this.gridApplications)).BeginInit();
			this.SuspendLayout();
			// 
			// llHelpVideo
			// 
			this.llHelpVideo.LinkColor = Color.Green;
			this.llHelpVideo.Location = new Point(15, 338);
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.okCancel1.ButtonColor = Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
			this.okCancel1.Location = new Point(506, 326);
			this.okCancel1.MaximumSize = new Size(0, 23);
			this.okCancel1.MinimumSize = new Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new Size(176, 25);
			this.okCancel1.TabIndex = 1;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new Point(14, 318);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new Size(668, 2);
			this.bevelLine1.TabIndex = 2;
			this.bevelLine1.TabStop = false;
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = FlatStyle.System;
			this.bLabel1.Font = new Font("Tahoma", 8.25F, ((FontStyle)((FontStyle.Bold | FontStyle.Underline))), GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = SystemColors.ControlText;
			this.bLabel1.Location = new Point(15, 72);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new Size(177, 13);
			this.bLabel1.TabIndex = 25;
			this.bLabel1.Text = "Application Backups In Zip File";
			// 
			// gridApplications
			// 
			this.gridApplications.AllowUserToAddRows = false;
			this.gridApplications.AllowUserToDeleteRows = false;
			this.gridApplications.AllowUserToResizeRows = false;
			alternatingRowsStyle.BackColor = Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
			this.gridApplications.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
			this.gridApplications.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.gridApplications.AutoGenerateColumns = false;
			this.gridApplications.BackgroundColor = Color.Silver;
			this.gridApplications.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			columnHeadersStyle.BackColor = Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
			columnHeadersStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			columnHeadersStyle.ForeColor = Color.Black;
			columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
			columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
			columnHeadersStyle.WrapMode = DataGridViewTriState.True;
			this.gridApplications.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
			this.gridApplications.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridApplications.Columns.AddRange(new DataGridViewColumn[] {
				this.restoreDatabase,
				this.Application,
				this.DatabaseName,
				this.databaseNameNew});
			this.gridApplications.EnableHeadersVisualStyles = false;
			this.gridApplications.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.gridApplications.GridColor = Color.Silver;
			this.gridApplications.Location = new Point(14, 88);
			this.gridApplications.MultiSelect = false;
			this.gridApplications.Name = "gridApplications";
			this.gridApplications.RowHeadersVisible = false;
			rowsStyle.BackColor = Color.White;
			this.gridApplications.RowsDefaultCellStyle = rowsStyle;
			this.gridApplications.RowTemplate.Height = 18;
			this.gridApplications.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.gridApplications.ShowDeleteRowButton = false;
			this.gridApplications.ShowNewRowString = false;
			this.gridApplications.Size = new Size(668, 224);
			this.gridApplications.TabIndex = 0;
			// 
			// restoreDatabase
			// 
			this.restoreDatabase.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.restoreDatabase.DataPropertyName = "restoreDatabase";
			this.restoreDatabase.HeaderText = "";
			this.restoreDatabase.Name = "restoreDatabase";
			this.restoreDatabase.Width = 30;
			// 
			// Application
			// 
			this.Application.DataPropertyName = "applicationString";
			this.Application.HeaderText = "Application";
			this.Application.Name = "Application";
			this.Application.ReadOnly = true;
			// 
			// DatabaseName
			// 
			this.DatabaseName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.DatabaseName.DataPropertyName = "databaseName";
			this.DatabaseName.HeaderText = "Original Database Name";
			this.DatabaseName.Name = "DatabaseName";
			this.DatabaseName.ReadOnly = true;
			// 
			// databaseNameNew
			// 
			this.databaseNameNew.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.databaseNameNew.DataPropertyName = "databaseNameNew";
			this.databaseNameNew.HeaderText = "Target Database Name";
			this.databaseNameNew.Name = "databaseNameNew";
			// 
			// bLabel3
			// 
			this.bLabel3.AutoSize = true;
			this.bLabel3.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel3.FlatStyle = FlatStyle.System;
			this.bLabel3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bLabel3.ForeColor = SystemColors.ControlText;
			this.bLabel3.Location = new Point(25, 39);
			this.bLabel3.Name = "bLabel3";
			this.bLabel3.Size = new Size(113, 13);
			this.bLabel3.TabIndex = 23;
			this.bLabel3.Text = "Database Backup File:";
			this.bLabel3.TextAlign = ContentAlignment.TopRight;
			// 
			// lbAvailableDatabases
			// 
			this.lbAvailableDatabases.AutoSize = true;
			this.lbAvailableDatabases.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbAvailableDatabases.FlatStyle = FlatStyle.System;
			this.lbAvailableDatabases.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lbAvailableDatabases.ForeColor = SystemColors.ControlText;
			this.lbAvailableDatabases.Location = new Point(55, 15);
			this.lbAvailableDatabases.Name = "lbAvailableDatabases";
			this.lbAvailableDatabases.Size = new Size(83, 13);
			this.lbAvailableDatabases.TabIndex = 21;
			this.lbAvailableDatabases.Text = "Current Server:";
			this.lbAvailableDatabases.TextAlign = ContentAlignment.TopRight;
			// 
			// lbCurrentServer
			// 
			this.lbCurrentServer.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbCurrentServer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lbCurrentServer.ForeColor = Color.Navy;
			this.lbCurrentServer.Location = new Point(144, 10);
			this.lbCurrentServer.Name = "lbCurrentServer";
			this.lbCurrentServer.Size = new Size(380, 23);
			this.lbCurrentServer.TabIndex = 22;
			this.lbCurrentServer.Text = "ServerName";
			this.lbCurrentServer.TextAlign = ContentAlignment.MiddleLeft;
			this.lbCurrentServer.UseMnemonic = false;
			// 
			// lbFileName
			// 
			this.lbFileName.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbFileName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lbFileName.ForeColor = Color.Navy;
			this.lbFileName.Location = new Point(144, 34);
			this.lbFileName.Name = "lbFileName";
			this.lbFileName.Size = new Size(380, 23);
			this.lbFileName.TabIndex = 27;
			this.lbFileName.Text = "FileName";
			this.lbFileName.TextAlign = ContentAlignment.MiddleLeft;
			this.lbFileName.UseMnemonic = false;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnSelectAll.BackColor = Color.WhiteSmoke;
			this.btnSelectAll.BackColorOverride = Color.WhiteSmoke;
			this.btnSelectAll.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnSelectAll.ForeColor = Color.Black;
			this.btnSelectAll.ForeColorOverride = SystemColors.ControlText;
			this.btnSelectAll.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSelectAll.Location = new Point(526, 59);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.ReadOnly = false;
			this.btnSelectAll.Size = new Size(75, 23);
			this.btnSelectAll.TabIndex = 2;
			this.btnSelectAll.Text = "Select &All";
			this.btnSelectAll.UseVisualStyleBackColor = false;
			// 
			// btnSelectNone
			// 
			this.btnSelectNone.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnSelectNone.BackColor = Color.WhiteSmoke;
			this.btnSelectNone.BackColorOverride = Color.WhiteSmoke;
			this.btnSelectNone.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnSelectNone.ForeColor = Color.Black;
			this.btnSelectNone.ForeColorOverride = SystemColors.ControlText;
			this.btnSelectNone.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSelectNone.Location = new Point(607, 59);
			this.btnSelectNone.Name = "btnSelectNone";
			this.btnSelectNone.ReadOnly = false;
			this.btnSelectNone.Size = new Size(75, 23);
			this.btnSelectNone.TabIndex = 3;
			this.btnSelectNone.Text = "Select &None";
			this.btnSelectNone.UseVisualStyleBackColor = false;
			// 
			// GroupAppSettingsImportForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new Size(694, 363);
			this.Controls.Add(this.btnSelectNone);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.lbFileName);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.gridApplications);
			this.Controls.Add(this.bLabel3);
			this.Controls.Add(this.lbAvailableDatabases);
			this.Controls.Add(this.lbCurrentServer);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.bevelLine1);
			this.Name = "GroupAppSettingsImportForm";
			this.Text = "Import Application Database Settings";
			this.Controls.SetChildIndex(this.llHelpVideo, 0);
			this.Controls.SetChildIndex(this.bevelLine1, 0);
			this.Controls.SetChildIndex(this.okCancel1, 0);
			this.Controls.SetChildIndex(this.lbCurrentServer, 0);
			this.Controls.SetChildIndex(this.lbAvailableDatabases, 0);
			this.Controls.SetChildIndex(this.bLabel3, 0);
			this.Controls.SetChildIndex(this.gridApplications, 0);
			this.Controls.SetChildIndex(this.bLabel1, 0);
			this.Controls.SetChildIndex(this.lbFileName, 0);
			this.Controls.SetChildIndex(this.btnSelectAll, 0);
			this.Controls.SetChildIndex(this.btnSelectNone, 0);
			((ISupportInitialize)(this.gridApplications)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
