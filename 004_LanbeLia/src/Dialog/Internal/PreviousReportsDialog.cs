using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal {
/// <summary>
/// This dialog displays the reports that have previously been generated and saved by the application.
/// </summary>
public partial class PreviousReportsDialog : BRALANORForm {

	#region Fields (1)

	private PreviouslyGeneratedReportsDataSet dataSet;

	#endregion Fields

	#region Constructors (1)

	public PreviousReportsDialog() {
		InitializeComponent();

		// Hooking events.
		columnView.MouseClick += new LanbeLia.Controls.Common.MouseClick(columnView_MouseClick);
		columnView.AllowReadOnlyClick = true;

		columnDelete.MouseClick += new LanbeLia.Controls.Common.MouseClick(columnDelete_MouseClick);
		columnDelete.AllowReadOnlyClick = true;
		// Adding the data binding to our DataGridView.
		columnDisplayName.DataPropertyName = "jibberish";
		columnRunDate.DataPropertyName = "runDate";
		columnType.DataPropertyName = "type";

		gridReports.UseReportFavorites = false;		// no favorites on this screen, disabling automatically results in 5 less pixels of space used for the favorites bar on the left
		gridReports.CellValueNeeded += new DataGridViewCellValueEventHandler(gridReports_CellValueNeeded);
		// In virtual mode the View and Delete labels and the display name come from
		// CellValueNeeded, with underscores shown as spaces.
		gridReports.VirtualMode = true;

		llDeleteSelected.LinkClicked += new LinkLabelLinkClickedEventHandler(llDeleteSelected_LinkClicked);
	}

	#endregion Constructors

	#region Event Handling Methods (4)

	private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
		// Loading up the database with data.

		dataSet = new PreviouslyGeneratedReportsDataSet();
		using (LorreviaConnection db = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation)) {
			// We need to pull out the saved reports, ordered by run date.
			// The most recently created is the last report.
			db.Open();
			LorreviaProvider provider = db.Provider;
			// Ascending run date puts the most recent report in the last row; the grid shows rows
			// in this order.
			string command = "SELECT * from " + provider.DelimitTable(dataSet.PreviouslyGeneratedReports.TableName) + " ORDER BY " + provider.DelimitColumn(dataSet.PreviouslyGeneratedReports.TableName, dataSet.PreviouslyGeneratedReports.runDateColumn.ColumnName) + " ASC ";

			using (LorreviaCommand cmd = new LorreviaCommand(db.DBType, command, db)) {
				LorreviaDataAdapter DA = new LorreviaDataAdapter(db.DBType, cmd);
				// The adapter names its result set "Table", so this mapping makes Fill load the
				// typed PreviouslyGeneratedReports table rather than adding a new one.
				DA.TableMappings.Add("Table", dataSet.PreviouslyGeneratedReports.TableName);
				DA.Fill(dataSet);
			}
		}
	}

	private void columnDelete_MouseClick(DataGridViewCellMouseEventArgs e) {
		// A header click gives a row index of -1.
		if (e.RowIndex < 0 || e.RowIndex >= gridReports.Rows.Count) {
			return;
		}

		// Check for a valid rowview.
		PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow row = gridReports.DataRowFromGridIndex(e.RowIndex) as PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow;
		if (row == null) return;
		//if the data row is no longer possible - then return.
		if (row.RowState == DataRowState.Deleted) return;
		// fileName is stored relative to the common saved reports folder.
		string filename = Path.Combine(ApplicationGlobal.ApplicationSettings.CommonSavedReportsFolder, row.fileName);
		if (File.Exists(filename)) {
			// Confirmation is asked only when the file exists; if it is missing, the row stays in
			// the list.
			DialogResult result = BMessageBox.Show("Are you sure you wish to delete the report file '" + row.displayName.Replace("_", " ") + "'?", "Delete File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result != DialogResult.Yes) return;
			try {
				File.Delete(filename);

			} catch (Exception ex) {
				MiscTools.DisplayError(new ErrorCode(ex));
				return;
			}
			// The name is read before Delete because a deleted DataRow's current values can no
			// longer be read.
			string theFile = row.displayName.Replace("_", " ");
			// This only marks the row Deleted; the database row is removed when OnClosing saves
			// the data set, and the row is skipped by the RowState checks until then.
			row.Delete();
			BMessageBox.Show("The file '" + theFile + "' has been successfully deleted.", "Delete File", MessageBoxButtons.OK, MessageBoxIcon.Information);

		} else {
			BMessageBox.Show("The file '" + row.displayName.Replace("_", " ") + " does not exist or you do not have access to this file.", "Delete File", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void columnView_MouseClick(DataGridViewCellMouseEventArgs e) {
		if (e.RowIndex < 0 || e.RowIndex >= gridReports.Rows.Count) {
			return;
		}

		// Check for a valid rowview.
		PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow row = gridReports.DataRowFromGridIndex(e.RowIndex) as PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow;
		if (row == null) return;
		//if the data row is no longer possible - then return.
		if (row.RowState == DataRowState.Deleted) return;

		string filename = Path.Combine(ApplicationGlobal.ApplicationSettings.CommonSavedReportsFolder, row.fileName);
		if (File.Exists(filename)) {
			using (ViewPDFForm viewPdf = new ViewPDFForm(filename)) {
				viewPdf.ShowDialog();
			}
		} else {
			BMessageBox.Show("The file '" + filename + " does not exist or you do not have access to view this file.", "View Saved Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void gridReports_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
		// CellValueNeeded can ask for rows the binding source no longer holds, or arrive while
		// painting is frozen; those cells stay blank.
		if (e.RowIndex < 0 || e.RowIndex >= gridReports.Rows.Count || e.RowIndex >= gridReports.BindingSource.Count || gridReports.FreezePainting) {		// Just leave out empty placeholder rows in the list.
			return;
		}

		// get the PreviouslyGeneratedReportsRow
		PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow row = gridReports.DataRowFromGridIndex(e.RowIndex) as PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow;
		// protected actions.
		if (row == null || row.RowState == DataRowState.Deleted) return;

		if (e.ColumnIndex == columnView.Index) {
			e.Value = "View";
		} else if (e.ColumnIndex == columnDelete.Index) {
			e.Value = "Delete";
		} else if (e.ColumnIndex == columnDisplayName.Index) {
			e.Value = row.displayName.Replace("_", " ");
		}
	}

	private void llDeleteSelected_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
		if (gridReports.SelectedRows.Count == 0) {
			BalloonTip.Show(llDeleteSelected, "Error", "There are currently no rows selected.");
			return;
		}

		// confirm with the user
		DialogResult answer = BMessageBox.ShowCheckBoxConfirmation("Are you sure you wish to delete all selected reports?  This cannot be undone.", "Delete File", "Delete the selected reports");
		if (answer != DialogResult.Yes) return;

		// loop through the rows deleting them all
		foreach (DataGridViewRow item in gridReports.SelectedRows) {
			// Check for a valid rowview.
			PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow row = gridReports.DataRowFromGridIndex(item.Index) as PreviouslyGeneratedReportsDataSet.PreviouslyGeneratedReportsRow;
			if (row == null) continue;
			string filename = Path.Combine(ApplicationGlobal.ApplicationSettings.CommonSavedReportsFolder, row.fileName);

			if (File.Exists(filename)) {
				try {
					File.Delete(filename);

				} catch (Exception ex) {
					MiscTools.DisplayError(new ErrorCode(ex));
					return;
				}
				string theFile = row.displayName.Replace("_", " ");
				row.Delete();

			} else {
				BMessageBox.Show("The file '" + row.displayName.Replace("_", " ") + " does not exist or you do not have access to this file.", "Delete File", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}
		// show the user we are done deleting
		BMessageBox.Show("The selected file(s) have been successfully deleted.", "Delete File", MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	/// <summary>
	/// The list is saved whenever the dialog closes, including any deletions made here.
	/// </summary>
	protected override void OnClosing(CancelEventArgs e) {
		// updating the data back to the database.
		try {
			DataSetTools.SaveDataSetToDatabase(ApplicationGlobal.DatabaseSettings.ConnectionInformation, dataSet);
		} catch (Exception ex) {
			// A failed save is only reported; e.Cancel is not set, so the dialog still closes.
			BMessageBox.Show("Error saving generated reports dataset to the database: " + ex.Message, "Error Saving Generated Reports List", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		base.OnClosing(e);
	}

	protected override void OnLoad(EventArgs e) {
		base.OnLoad(e);
		// Loading up the database queries on a separate thread.
		using (ProgressDialog dialog = new ProgressDialog("Loading saved reports...", "Loading Saved Reports")) {
			dialog.Style = ProgressBarStyle.Marquee;
			dialog.DisplayCancelButton = false;
			dialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
			// ShowDialog blocks until DoWork has finished, so dataSet is filled when the next line
			// runs.
			dialog.ShowDialog();
		}

		// Falling back to an empty data set gives the grid binding and the save in OnClosing a
		// table to work on.
		if (dataSet == null) {
			dataSet = new PreviouslyGeneratedReportsDataSet();
		}

		// Setup the data bindings of the grid
		gridReports.UpdateDataBindings(dataSet.PreviouslyGeneratedReports);

		// Multiple selection is turned on only after the grid is bound; the designer leaves it
		// off.
		gridReports.MultiSelect = true;			// allow selecting multiple rows
	}
	#endregion Event Handling Methods
}
}
