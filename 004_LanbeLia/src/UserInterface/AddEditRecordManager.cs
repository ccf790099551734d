using System;
using System.Data;
using MelveTor.Data.SqlClient;
using LanbeLia.Dialog.Base;
using MelveTor.Tools;
using MelveTor.Data;
using LanbeLia.Interfaces;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// The manager class for an add/edit form
    /// </summary>
    public class AddEditRecordManager
    {
        /// <summary>
        /// Raising the mode through the property setter, not this field, is what notifies the view;
        /// writing the field directly skips OnRecordEditModeChanged.
        /// </summary>
        private RecordAddEditMode _RecordAddEditMode;
        private TableInformation _TableInformation = null;
        private DataSet _DataSet = new DataSet();
        private IAddEditRecordView recordView;
        /// <summary>
        /// Kept from the last load so SaveRecord can build commands against the same SELECT;
        /// SaveRecord needs LoadRecord or LoadSchema to have run first.
        /// </summary>
        private LorreviaDataAdapter adapter;

        /// <summary>
        /// Default public constructor
        /// </summary>
        /// <param name="recordView">The add edit record view interface</param>
        /// <param name="tableInfo">The table information to use when loading or adding a record.</param>
        public AddEditRecordManager(IAddEditRecordView recordView, TableInformation tableInfo)
        {
            this.recordView = recordView;
            _TableInformation = tableInfo;
        }

        #region Public Properties

        /// <summary>
        /// Gets the dataset that holds the record.
        /// </summary>
        public DataSet DataSet
        {
            get { return _DataSet; }
        }

        /// <summary>
        /// Gets or sets the current record edit mode.
        /// </summary>
        public RecordAddEditMode RecordAddEditMode
        {
            get { return _RecordAddEditMode; }
            // Every assignment notifies the view, even when the new mode equals the current one.
            private set
            {
                _RecordAddEditMode = value;
                recordView.OnRecordEditModeChanged(value);
            }
        }

        /// <summary>
        /// Gets the table information for this record manager.
        /// </summary>
        public TableInformation TableInformation
        {
            get { return _TableInformation; }
        }

        /// <summary>
        /// Gets whether or not the underlying tables have changes.
        /// </summary>
        public bool HasChanges
        {
            get { return _DataSet.HasChanges(); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called to load a record
        /// </summary>
        /// <param name="id">The id of the record to load</param>
        public void LoadRecord(long id)
        {
            LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(_TableInformation.ConnectionInformation.DBType);
            // The id goes through the provider's value delimiting, so the same call works for each
            // database type the connection names.
            string whereStr = String.Format("{0} = {1}", provider.DelimitColumn("id"), provider.DelimitValue(id));
            LoadRecord(whereStr);
        }

        /// <summary>
        /// Called to load a record
        /// </summary>
        /// <param name="whereClause">The where clause that selects the record to load</param>
        public void LoadRecord(string whereClause)
        {
            recordView.Text = "Edit " + StringTools.ToTitleCase(TableInformation.RecordTypeName);
            // The mode is set to View before the fill, so edits raised while loading cannot switch
            // it to Edit; the handler is attached only after the fill.
            RecordAddEditMode = RecordAddEditMode.View;

            // TOP 1 keeps at most one row even if the where clause matches several; an empty match
            // leaves the table empty.
            string sql = String.Format("SELECT TOP 1 * FROM {0} WHERE {1}", _TableInformation.TableName, whereClause);
            adapter = new LorreviaDataAdapter(_TableInformation.ConnectionInformation.DBType, sql,
                _TableInformation.ConnectionInformation.ConnectionString);
            adapter.Fill(_DataSet);

            recordView.SetupBinding();

            // Hook into DataColumnChanged event
            foreach (DataTable tab in _DataSet.Tables)
            {
                // Removing before adding keeps exactly one handler per table when a record is
                // loaded more than once into the same dataset.
                tab.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(table_ColumnChanged);
                tab.ColumnChanged += new System.Data.DataColumnChangeEventHandler(table_ColumnChanged);
            }

            recordView.OnRecordLoaded();
        }

        /// <summary>
        /// Called to load a full schema
        /// </summary>
        public void LoadSchema()
        {
            recordView.Text = "Add " + TableInformation.RecordTypeName;

            adapter = new LorreviaDataAdapter(_TableInformation.ConnectionInformation.DBType, "SELECT TOP 1 * FROM " + _TableInformation.TableName,
                _TableInformation.ConnectionInformation.ConnectionString);
            // Only the schema is filled; no rows are read, so the new row below is the single row
            // of the table.
            adapter.FillSchema(_DataSet, SchemaType.Source);

            // Allow nulls by default
            foreach (DataColumn col in _DataSet.Tables[0].Columns)
            {
                // Schema columns can carry NOT NULL from the source, which would make adding an
                // empty new row throw before the user fills it in.
                col.AllowDBNull = true;
            }
            DataRow row = _DataSet.Tables[0].NewRow();
            _DataSet.Tables[0].Rows.Add(row);

            recordView.SetupBinding();

            // Hook into DataColumnChanged event
            foreach (DataTable tab in _DataSet.Tables)
            {
                tab.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(table_ColumnChanged);
                tab.ColumnChanged += new System.Data.DataColumnChangeEventHandler(table_ColumnChanged);
            }

            recordView.OnSchemaLoaded();
        }

        /// <summary>
        /// Called to save the record and close the form.
        /// </summary>
        public bool SaveRecord()
        {
            // The builder is created before the view can veto the save, and it attaches to the
            // adapter so Update can generate insert and update commands.
            LorreviaCommandBuilder builder = new LorreviaCommandBuilder(_TableInformation.ConnectionInformation.DBType, adapter);
            if (!recordView.OnRecordSaving())
            {
                return false;
            }

            adapter.Update(_DataSet);
            // The mode is read before it is reset to View, since only an Add save closes the form.
            RecordAddEditMode saveMode = RecordAddEditMode;
            RecordAddEditMode = RecordAddEditMode.View;
            recordView.OnRecordSaved();
            if (saveMode == RecordAddEditMode.Add)
            {
                recordView.Close();
            }
            return true;
        }

        /// <summary>
        /// Cancels adding or editing.  The underlying data will 
        /// return to its state before adding or editing started.
        /// </summary>
        public void Cancel()
        {
            if (!recordView.OnCanceling())
            {
                return;
            }

            // Changes are rejected before the mode goes back to View so the view sees restored
            // values when notified.
            DataSet.RejectChanges();
            RecordAddEditMode cancelMode = RecordAddEditMode;
            RecordAddEditMode = RecordAddEditMode.View;

            // In Add mode the new row was just rejected and nothing remains to show, so the form
            // closes; OnCanceled still runs after Close.
            if (cancelMode == RecordAddEditMode.Add)
            {
                recordView.Close();
            }
            recordView.OnCanceled();
        }

        #endregion


        #region Private Method

        /// <summary>
        /// Handles the ColumnChanged event of the data tables
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arguments</param>
        private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Ending the edit at once commits the proposed value to the row, so HasChanges reports
            // it straight away.
            e.Row.EndEdit();

            // Only View moves to Edit; Add stays Add so SaveRecord still closes the form
            // afterwards.
            if (RecordAddEditMode == RecordAddEditMode.View)
            {
                RecordAddEditMode = RecordAddEditMode.Edit;
            }
        }

        #endregion



    }
}
