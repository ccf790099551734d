/*
 * Shows the audit trail for one linked record or table, backed by the shared "Audit" table
 * information. The constructor calls SetRecordFilter, which overwrites the shared "Audit" where
 * clauses and keeps the old ones; OnClosing calls ClearRecordFilter to write them back, and static
 * fields let the last window to close restore the clauses as they were before any audit window
 * opened. After each record load, a DetailsLoaderDataTable fetches the detail rows. Its completion
 * handler merges them into a typed table, runs the optional format delegate and rebinds the grid
 * with its sort kept. SetupBinding binds the header fields and shifts the layout by how many
 * reference rows hold text, while the grid handlers turn raw codes into display text and tint
 * deleted rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Data.SqlClient;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.DataSets;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Interfaces;
using MelveTor.RecordManagement;
using MelveTor.Tools;
using MelveTor.Validation;
using LanbeLia.Settings;
using MelveTor.TableViewInformation;

namespace LanbeLia.Dialog.Common
{
	public partial class RecordAuditForm : LanbeLia.Dialog.Base.RecordForm, IDetailsLoader
	{
		#region Public Properties

		/// <summary>
		/// Called by DetailsLoadComplete on the merged table just before it is bound, so callers
		/// can rewrite rows for display. It is hidden from the designer, so it can only be set in
		/// code.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AuditDataFormatDelegate FormatAuditDetailsBeforeDisplay
		{
			get
			{
				return _FormatAuditDetailsBeforeDisplay;
			}
			set
			{
				if (_FormatAuditDetailsBeforeDisplay == value)
					return;

				_FormatAuditDetailsBeforeDisplay = value;
			}
		}

		#endregion Public Properties

		#region Private Data
		/// <summary>
		/// The clauses the "Audit" entries held just before this instance overwrote them;
		/// ClearRecordFilter writes them back.
		/// </summary>
		private string oTableInfoWhere = string.Empty;
		private string oTableViewInfoWhere = string.Empty;
		/// <summary>
		/// Static, so it counts open filtered windows across every instance of this form.
		/// </summary>
		private static int auditFilterCount = 0;
		/// <summary>
		/// Set only by the window that raises auditFilterCount from 0 to 1, so these hold the
		/// clauses as they were before any audit window changed them.
		/// </summary>
		private static string sharedTableInfoWhere = string.Empty;
		private static string sharedTableViewInfoWhere = string.Empty;
		/// <summary>
		/// Ensures each instance adds to and removes from auditFilterCount at most once.
		/// </summary>
		private bool recordFilterSet = false;
		private AuditDataFormatDelegate _FormatAuditDetailsBeforeDisplay;
		/// <summary>
		/// Its DBType picks the provider that SetRecordFilter uses to build where clauses, and it
		/// is also passed to the details loader.
		/// </summary>
		protected DatabaseConnectionInformation connectionInformation;
		#endregion Private Data


		#region Object( Construction, Destruction, Dispose, etc. )

		/// <summary>
		/// Private, so callers must use the public constructors that supply the audit context.
		/// </summary>
		private RecordAuditForm()
			: base()
		{
		}

		public RecordAuditForm(AuditTrailType auditTrailType, DatabaseConnectionInformation connectionInformation, string tableName, object recordKey)
			: this(auditTrailType, connectionInformation, tableName, recordKey, true)
		{

		}

		/// <summary>
		/// The base form gets the same "Audit" table information whose AdditionalWhereClause
		/// SetRecordFilter rewrites below.
		/// </summary>
		public RecordAuditForm(AuditTrailType auditTrailType, DatabaseConnectionInformation connectionInformation, string tableName, object recordKey, bool showToolbar)
			: base(ApplicationGlobal.TableInformationDictionary["Audit"])
		{
			InitializeComponent();

			this.AuditTrailType = auditTrailType;
			this.LinkedRecordId = recordKey;
			this.LinkedTableName = tableName;

			if (showToolbar == false)
				ShowToolbar = false;

			ShowDiscardChangesButton = false;
			// Must be assigned before SetRecordFilter, which reads connectionInformation.DBType.
			this.connectionInformation = connectionInformation;
			RecordManager.OverrideConnectionInfo = connectionInformation;
			SetRecordFilter();

			// Clears the designer's "Field 1" placeholder text, so labels with no bound value show
			// nothing.
			this.lbReferenceFieldLabel1.Text = string.Empty;
			this.lbReferenceFieldLabel2.Text = string.Empty;
			this.lbReferenceFieldLabel3.Text = string.Empty;
			this.lbReferenceFieldLabel4.Text = string.Empty;

			gridAuditDetails.CellFormatting += new DataGridViewCellFormattingEventHandler(gridAuditDetails_CellFormatting);
			gridAuditDetails.RowPostPaint += gridAuditDetails_RowPostPaint;

			// Column indexes follow the AddRange order in InitializeComponent. Master hides the
			// Type/Reference and Action columns and sorts by Field; every other type sorts by
			// Type/Reference.
			if (this.AuditTrailType == AuditTrailType.Master)
			{
				this.gridAuditDetails.Columns[0].Visible = false;
				this.gridAuditDetails.Columns[1].Visible = false;
				this.gridAuditDetails.Sort(gridAuditDetails.Columns[2], ListSortDirection.Ascending);
			}
			else
			{
				this.gridAuditDetails.Sort(gridAuditDetails.Columns[0], ListSortDirection.Ascending);
			}
		}

		#endregion Object( Construction, Destruction, Dispose, etc. )
		#region Form Specific Methods

		/// <summary>
		/// Sets the filter for which records are shown in this audit window, it depends on
		/// the right click where they came from.
		/// </summary>
		protected virtual void SetRecordFilter()
		{
			// Stays -1 only when LinkedRecordId is null or empty. long.TryParse sets 0 on failure,
			// so "abc" gives 0, while "-5" gives -5.
			long lRecordKey = -1;

			if (LinkedRecordId != null && !string.IsNullOrEmpty(DataTools.ToType<string>(LinkedRecordId)))
			{
				long.TryParse(DataTools.ToType<string>(LinkedRecordId), out lRecordKey);
			}

			// Takes the deletions branch when there is no usable record key: null, an empty
			// string, or, for AuditTrailType.All only, Guid.Empty or a negative parsed key.
			if ((LinkedRecordId == null)
				|| (LinkedRecordId is string && (LinkedRecordId as string).Length == 0)
				|| (LinkedRecordId is Guid && LinkedRecordId.Equals(System.Guid.Empty) && AuditTrailType == AuditTrailType.All)
				|| (lRecordKey < 0 && AuditTrailType == AuditTrailType.All))
			{
				var dbProvider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInformation.DBType);
				// Matches rows whose auditType is DeleteRecord and whose referenceTable is
				// LinkedTableName, so the window lists deleted records of that table.
				string whereClause = DataTools.CreateWhereClause(dbProvider, new string[] { "auditType", "referenceTable" }, new object[] { (int)AuditTypes.DeleteRecord, LinkedTableName }, DataTools.WhereClauseType.And);
				oTableInfoWhere = ApplicationGlobal.TableInformationDictionary["Audit"].AdditionalWhereClause;
				// The table-information clause begins with AND, so it follows an existing
				// condition. The view information gets the bare clause after one space.
				ApplicationGlobal.TableInformationDictionary["Audit"].AdditionalWhereClause = string.Format( " AND ({0})", whereClause );

				var tableInfo = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("Audit");
				oTableViewInfoWhere = tableInfo.WhereClause;
				tableInfo.WhereClause = " " + whereClause;
			}
			else
			{
				var dbProvider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInformation.DBType);
				string whereClause = DataTools.CreateWhereClause(dbProvider, new string[] { "referenceId", "referenceTable" }, new object[] { LinkedRecordId, LinkedTableName }, DataTools.WhereClauseType.And);
				
				// With no table name, the clause matches the record id where referenceTable equals
				// the value or is NULL, so audit rows saved without a table name still appear.
				if( string.IsNullOrEmpty( LinkedTableName ) )
					whereClause = string.Format("({0}={1} AND ({2}={3} OR {2} IS NULL ))", dbProvider.DelimitColumn("referenceId"), dbProvider.DelimitValue(LinkedRecordId), dbProvider.DelimitColumn("referenceTable"), dbProvider.DelimitValue(LinkedTableName) );

				oTableInfoWhere = ApplicationGlobal.TableInformationDictionary["Audit"].AdditionalWhereClause;
				ApplicationGlobal.TableInformationDictionary["Audit"].AdditionalWhereClause = string.Format( " AND ({0}) ", whereClause );

				var tableInfo = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("Audit");
				oTableViewInfoWhere = tableInfo.WhereClause;
				tableInfo.WhereClause = " " + whereClause;
			}

			// The first open audit window keeps the clauses in place before any audit window
			// changed them, so the last window to close can write those back.
			if (!recordFilterSet)
			{
				recordFilterSet = true;
				// Post-increment: only the instance that raises the count from 0 keeps its saved
				// clauses as the shared originals. Later windows' saved values may already hold
				// another window's filter.
				if (auditFilterCount++ == 0)
				{
					sharedTableInfoWhere = oTableInfoWhere;
					sharedTableViewInfoWhere = oTableViewInfoWhere;
				}
			}
		}

		/// <summary>
		/// Example: A opens (saves original O), then B opens (saves A's filter). If B closes first,
		/// it writes A's filter back; A then brings the count to 0 and writes O. In the other
		/// order, A writes O and B, at 0, also writes O.
		/// </summary>
		protected virtual void ClearRecordFilter()
		{
			if (recordFilterSet)
			{
				recordFilterSet = false;
				if (--auditFilterCount == 0)
				{
					oTableInfoWhere = sharedTableInfoWhere;
					oTableViewInfoWhere = sharedTableViewInfoWhere;
				}
			}
			// Runs whether or not recordFilterSet was true, writing this instance's saved clauses.
			ApplicationGlobal.TableInformationDictionary["Audit"].AdditionalWhereClause = oTableInfoWhere;
			var tableInfo = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("Audit");
			tableInfo.WhereClause = oTableViewInfoWhere;
		}

		#endregion Form Specific Methods

		/// <summary>
        /// Do not use instance properties from the separate thread
        /// </summary>
		protected virtual void LoadDetailsAsync()
		{
			// Loads the "AuditDetails" table keyed by "auditId", passing this form as the
			// IDetailsLoader.
			var loader = new DetailsLoaderDataTable(this, connectionInformation, GridTable, "auditId");

			loader.AddToDataSet = false;
			// The handler is attached before LoadDetails starts, so a completion is not missed.
			loader.WorkCompleted += new DetailsWorkCompletedEvent(detailsLoader_WorkCompleted);
			loader.LoadDetails();
		}

		protected virtual void DetailsLoadComplete(DataTable dataTable, object recordKey)
		{
			// A null key leaves the grid as it is.
			if (recordKey == null)
				return;

			// The sort column and order are read before rebinding and reapplied after it.
			DataGridViewColumn sortedCol = gridAuditDetails.SortedColumn;
			SortOrder sortOrder = gridAuditDetails.SortOrder;
			// Merging into the typed table gives the rows the column types chosen in
			// CreateAuditDataTable, for example a Guid referenceId.
			DataTable oNewTable = CreateAuditDataTable();
			oNewTable.TableName = GridTable;
			oNewTable.Merge(dataTable);

			if (FormatAuditDetailsBeforeDisplay != null)
				FormatAuditDetailsBeforeDisplay(oNewTable);

			gridAuditDetails.UpdateDataBindings(oNewTable);
			gridAuditDetails.Sort(sortedCol, sortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
			/// updates the total label below the grid.
			rtTotals.TotalField.Value = gridAuditDetails.Rows.Count;
		}

		/// <summary>
		/// Creates a strongly typed data table for the grid.
		/// </summary>
		/// <returns></returns>
		protected virtual DataTable CreateAuditDataTable()
		{
			// The second check runs after the first and overrides it. With Guid keys on an OSTax
			// connection to a database other than "DTaxHistory", referenceId ends up as string,
			// not Guid.
			var dt = new AuditDetailsDataSet.AuditDetailsDataTable();
			if (ApplicationGlobal.ApplicationConstants.UsingGuidKeys && connectionInformation.ApplicationType != ApplicationType.None)
			{
				dt.referenceIdColumn.DataType = typeof(Guid);
			}

			if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.TaxCollect
			  || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.EMSEMT
			  || connectionInformation.ApplicationType == ApplicationType.OSTax
			  )
			{
				if (connectionInformation.ApplicationType != ApplicationType.None
				  && connectionInformation.DatabaseName.Equals("DTaxHistory") == false)
				{
					dt.referenceIdColumn.DataType = typeof(string);
				}
			}
			return dt;
		}

		//=================================================================================================
		// .Net Methods
		//=================================================================================================

		/// <summary>
		/// Format the label to have a trailing ':' so that the labels match the form layout and other label
		/// appearances in the forms. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void FormatReferenceFieldLabel(Object sender, ConvertEventArgs e)
		{
			// Only strings are changed: "Parcel" becomes "Parcel:", "Parcel:" stays as it is, and
			// an empty value stays empty, so unused labels remain blank.
			if( e.Value is String == false )
				return;

			string format = e.Value.ToString();
			if( format.Length > 0 && !format.EndsWith(":", StringComparison.Ordinal) )
				e.Value = format + ":";
		}

		//=================================================================================================
		// Abstracted FormBase Events
		//=================================================================================================
		public override bool OnRecordAdding()
		{
			return false;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Restores the shared "Audit" clauses before the base form runs its own closing logic.
			ClearRecordFilter();

			base.OnClosing(e);
		}

		public override void OnRecordLoaded()
		{
			base.OnRecordLoaded();
			
			// Runs after the base handles the load, so the details are refetched for each loaded
			// record.
			LoadDetailsAsync();
		}

		public override void SetupBinding()
		{
			base.SetupBinding();
			AddDBLink(rtAuditDateTime, "auditDateTime", new ConvertEventHandler(ControlTools.dataBinding_FormatDateTime), new ConvertEventHandler(ControlTools.dataBinding_ParseDate));
			AddDBLink(rtSummary, "description");
			AddDBLink(rtUserName, "userName");
			
			AddDBLink(rtReferenceField1, "referenceField1");
			AddDBLink(rtReferenceField2, "referenceField2");
			AddDBLink(rtReferenceField3, "referenceField3");
			AddDBLink(rtReferenceField4, "referenceField4");

			// Only a format handler is given, with no parse handler, since these labels only
			// display values.
			AddDBLink(lbReferenceFieldLabel1, "referenceFieldLabel1", new ConvertEventHandler(FormatReferenceFieldLabel), null);
			AddDBLink(lbReferenceFieldLabel2, "referenceFieldLabel2", new ConvertEventHandler(FormatReferenceFieldLabel), null);
			AddDBLink(lbReferenceFieldLabel3, "referenceFieldLabel3", new ConvertEventHandler(FormatReferenceFieldLabel), null);
			AddDBLink(lbReferenceFieldLabel4, "referenceFieldLabel4", new ConvertEventHandler(FormatReferenceFieldLabel), null);

			// Resizes based on the loaded controls, so this code must not be moved to InitializeComponent()
			if( string.IsNullOrEmpty( lbReferenceFieldLabel3.Text ) 
				&& string.IsNullOrEmpty(lbReferenceFieldLabel4.Text) 
				&& string.IsNullOrEmpty(rtReferenceField3.Text)
				&& string.IsNullOrEmpty(rtReferenceField4.Text) )
            {
                // Rows 3 and 4 are empty, so the summary just widens to the panel's right edge
                // less 1: 658 - 72 - 1 = 585.
                rtSummary.Width = groupPanel2.Width - rtSummary.Location.X - 1;
            }
			else
			{
				// With the designer positions this is 79 + 13 - 61 = 31, the height of rows 3 and
				// 4. If only row 4 is empty it becomes 79 - 61 = 18, one row step.
				int nOffsetY = lbReferenceFieldLabel4.Location.Y + lbReferenceFieldLabel4.Height - lbReferenceFieldLabel3.Location.Y;
				// Remove the top set of controls
				if( string.IsNullOrEmpty( lbReferenceFieldLabel4.Text ) 
					&& string.IsNullOrEmpty(rtReferenceField4.Text) )
				{
					nOffsetY = lbReferenceFieldLabel4.Location.Y - lbReferenceFieldLabel3.Location.Y;
				}

				// Adjust lower set of other controls
				groupPanel1.Height -= nOffsetY;
				// The Details panel moves down and shrinks by the offset, and the header panel
				// grows by it. The summary, which starts level with row 3, moves below the
				// reference rows that have text.
				groupPanel1.Location = new Point(groupPanel1.Location.X, groupPanel1.Location.Y + nOffsetY);
				groupPanel2.Height += nOffsetY;
				label7.Location = new Point(label7.Location.X, label7.Location.Y + nOffsetY);
				rtSummary.Location = new Point(rtSummary.Location.X, rtSummary.Location.Y + nOffsetY);

				// Set width of summary control
				rtSummary.Width = groupPanel2.Width - rtSummary.Location.X - 1;

                // The form grows by the same offset. Because the Details panel is anchored top and
                // bottom, it gets back the height taken from it above.
                this.Height += nOffsetY;
			}
		}

        #region IDetailsLoader Implementation

		private void detailsLoader_WorkCompleted(Dictionary<string, DataTable> dictTables, object recordKey, object[] arguments, object[] results)
		{
			// Takes the table named by GridTable from the loader results; the dictionary indexer
			// throws if that key is missing.
			DetailsLoadComplete(dictTables[GridTable], recordKey);
		}


        #endregion IDetailsLoader Implementation

      #region IDetailsLoader Members

		/// <summary>
		/// Explicit members that forward the form's own Visible and IsDisposed values to the
		/// loader.
		/// </summary>
		bool IDetailsLoader.Visible
		{
			get { return this.Visible; }
		}

		#endregion IDetailsLoader Members

		#region IDetailsLoader Members


		bool IDetailsLoader.IsDisposed
		{
			get { return this.IsDisposed; }
		}

		#endregion

		#region grid updates for deleted row

		/// <summary>
		/// A light red used as the background of whole rows whose action is a deletion.
		/// </summary>
		private Color _DeletedRecordColor = Color.FromArgb(0xff, 0xc1, 0xbb);
		public Color DeletedRecordColor
		{
			get { return _DeletedRecordColor; }
		}

		void gridAuditDetails_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			// Reads the raw audit code in column 1 (Action), not its formatted text, and sets the
			// whole row's default style.
			AuditTypes auditType = DataTools.ToType<AuditTypes>(gridAuditDetails.Rows[e.RowIndex].Cells[1].Value);
			if(auditType == AuditTypes.DeleteRecord)
			{
				gridAuditDetails.Rows[e.RowIndex].DefaultCellStyle.BackColor = this.DeletedRecordColor;
			}
		}

		void gridAuditDetails_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Header cells have index -1 and are left unformatted.
			if( e.ColumnIndex < 0 || e.RowIndex < 0)
				return;

			bool formattingHandled = false;
			// A global hook runs first. If it sets formattingHandled, the built-in formatting
			// below is skipped for that cell.
			if(ApplicationGlobal.RecordAuditFormCellFormatting != null)
			{
				ApplicationGlobal.RecordAuditFormCellFormatting(gridAuditDetails, e, ref formattingHandled);
				if (formattingHandled)
					return;
			}

			// Column 0 becomes "<record type or spaced table name>:  <reference id>". The record
			// type comes from the table dictionary when the table name is listed there.
			if (e.ColumnIndex == 0 && e.Value != null && e.Value != DBNull.Value)
			{
				string tableName = DataTools.ToType<string>(e.Value);
				string newDisplayValue = tableName;

				if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName))
				{
					newDisplayValue = ApplicationGlobal.TableInformationDictionary[tableName].RecordTypeName;
				}
				else
				{
					// Capitalises the first letter; a name of one character is left as it is.
					if (tableName.Length > 1)
					{
						string firstLetter = tableName.Substring(0, 1).ToUpper();
						tableName = firstLetter + tableName.Substring(1);
					}

					tableName = StringTools.SpaceString(tableName);
					newDisplayValue = tableName;
				}
				// The ":  " separator is added only when the name is not blank, so a blank name
				// gives just the id.
				if (!string.IsNullOrEmpty(newDisplayValue.Trim()))
				{
					newDisplayValue += ":  ";
				}

				if (ApplicationGlobal.ApplicationConstants.UsingGuidKeys)
				{
					// Guid keys: the id is shown as text, or "N/A" when empty.
					string referenceId = gridAuditDetails.Rows[e.RowIndex].Cells["referenceId"].Value.ToType<string>();
					if (string.IsNullOrEmpty(referenceId))
					{
						referenceId = "N/A";
					}
					newDisplayValue += referenceId;
				}
				else
				{
					// These application types store string ids, so the id is shown as text, with
					// "N/A" when empty.
					if((ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.TaxCollect 
                        || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.EMSEMT 
                        || connectionInformation.ApplicationType == ApplicationType.OSTax)
                        && connectionInformation.ApplicationType != ApplicationType.None
                        )
                    {
                        string referenceId = DataTools.ToType<string>(gridAuditDetails.Rows[e.RowIndex].Cells["referenceId"].Value);
                        if (!string.IsNullOrEmpty(referenceId))
                        {
                            newDisplayValue += referenceId;
                        }
                        else
                        {
                            newDisplayValue += "N/A";
                        }
					}
					else
					{
						// numeric ids table audits and sorts correctly
						long? referenceId = DataTools.ToType<long?>(
							gridAuditDetails.Rows[e.RowIndex].Cells["referenceId"].Value);

						if( referenceId != null )
						{
						  newDisplayValue += referenceId;
						}
						else
						{
						  newDisplayValue += "N/A";
						}
					}
				}
				e.Value = newDisplayValue;
			}
			else if (e.ColumnIndex == 1)
			{
				// Maps audit codes to action words; any code without a case below shows "N/A".
				AuditTypes auditType = DataTools.ToType<AuditTypes>(e.Value);
				switch (auditType)
				{
					case AuditTypes.InsertRecord:
						e.Value = "Added";
						break;

					case AuditTypes.UpdateRecord:
						e.Value = "Modified";
						break;
					case AuditTypes.DeleteRecord:
						e.Value = "Deleted";
						break;
					case AuditTypes.Other:
						e.Value = "Other";
						break;
					default:
						e.Value = "N/A";
						break;
				}
			}

		}

		#endregion
	}
}
