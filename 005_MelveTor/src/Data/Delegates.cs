using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Settings;
using MelveTor.TableViewInformation;
using MelveTor.Data.Auditing;

namespace MelveTor.Data
{
    #region Delegates
    /// <summary>
    /// Raised before a data set is cleared.
    /// </summary>
    public delegate void DataSetClearingEvent(DataSetClearingEventArgs e);
    
    /// <summary>
    /// Called whenever connection details are needed, instead of storing them.
    /// </summary>
    public delegate DatabaseConnectionInformation GetConnectionInformationDelegate();

    public delegate void OnShowingColumnFromTableIndexHandler(
        object sender, ApplicationDatabaseSettings databaseSettings, TableViewInformationColumn tableViewInfoColumn,
        TableInformation tableInformation, DatabaseConnectionInformation adminConnectionInfo);

    public delegate void ModifySearchResultsEventArgsDelegate(MelveTor.TableViewInformation.SearchResultsEventArgs searchResultsEventArgs);
    /// <summary>
    /// ref lets the handler replace the search value before the search runs.
    /// </summary>
    public delegate void OnModifyDataBeforeSearch(ref object searchValue);    

    public delegate string GetCustomBlockMarkDisplayStringDelegate(object defaultDisplayValue);

    /// <summary>
    /// The second parameter is named databaseSettings but is typed as plain EventArgs.
    /// </summary>
    public delegate void OnUpdatedIndexEventHandler(
        object sender,
        EventArgs databaseSettings,
        DataRow row,
        String tableName);
    
    #region RecordManagerBase Events

    /// <summary>
    /// The return value tells the caller whether processing should continue; the work runs on the
    /// caller's connection and transaction.
    /// </summary>
    public delegate bool ChildIdentityCreatedEvent(object identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction);

    /// <summary>
    /// Returning true cancels the record operation.
    /// </summary>
    public delegate bool CancelableRecordEvent(object sender);

    #endregion

    /// <summary>
    /// Pairs a CLR type with its SQL type name.
    /// </summary>
    public struct ColumnDataTypes
    {
        public Type DataType;
        public string SqlDataType;
    }


    #endregion


    #region Record Audit Delegates

    /// <summary>
    /// Runs inside the insert transaction; its bool result controls whether the insert goes ahead.
    /// </summary>
    public delegate bool RecordAuditInsertingEvent(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction);
    public delegate void RecordAuditPreviewEvent(AuditRecord auditRecord);

    /// <summary>
    /// Delegate used for filtering out certain audit records 
    /// </summary>
    /// <param name="auditRecords">Original output results from AuditTrackProvider.</param>
    /// <returns></returns>
    public delegate void AuditDataFilterDelegate(DataTable auditRecords);

    /// <summary>
    /// Delegate used for filtering out certain audit details 
    /// </summary>
    /// <param name="auditDetails">Audit details in which to filter out unneeded rows. Input is a filtered datatable by record from AuditTrackProvider.</param>
    /// <returns></returns>
    public delegate void AuditDataFormatDelegate(DataTable auditDetails);

    #endregion

    #region RecordSearchDialog Delegates
    /// <summary>
    /// Allows the creation of custom where clause.
    /// </summary>
    /// <param name="value">The value being searched for.</param>
    /// <param name="forceExactMatch">True if the search must match the value exactly.</param>
    /// <param name="temporaryWhereClause">The where clause to override default processing.</param>
    public delegate void CreateCustomSearchWhereClause(TableInformation tableInformation, object value, bool forceExactMatch, out string temporaryWhereClause);

    /// <summary>
    /// Supplies a single search mask; GetSearchMasks supplies several.
    /// </summary>
    public delegate string GetSearchMask();

    public delegate List<string> GetSearchMasks();

    public delegate object GetDefaultValueForPrimarySearchControl();

    public delegate object GetCustomSearchControlDelegate(TableFieldInformation tableFieldInfo, string columnName);

    public delegate void GetCustomSearchValue(GetCustomSearchValueArg e);

    #endregion

    #region Pagination

    /// <summary>
    /// UserDefined selects a page chosen by the caller instead of a relative move.
    /// </summary>
    public enum Pagination
    {
        Previous,
        Next,
        Current,
        First,
        Last,
        UserDefined,
        Append,
        PageLoad,
        Passive,
        Reports,
        ShowMainPage
    }

    #endregion

    #region FrontPresentationForm Objects

    public delegate List<CustomComboBoxSearchValue> GetCustomComboBoxSearchValues();

    /// <summary>
    /// The choices offered depend on the value selected in the first field.
    /// </summary>
    public delegate List<CustomComboBoxSearchValue> GetSecondFieldCustomComboBoxSearchValues(CustomComboBoxSearchValue firstSearchValue);

    #endregion

    /// <summary>
    /// Interface provides a method for accessing the WhereClause.
    /// </summary>
    public interface IGetWhereClause
    {
        /// <summary>
        /// The where clause text depends on the provider passed in.
        /// </summary>
        string GetWhereClause(LorreviaProvider provider);
    }


    public delegate void RecordEditModeChangedEvent(RecordEditMode editMode);

    /// <summary>
    /// Raised after a search has been initiated (search did not necessarily return any results)
    /// </summary>
    /// <param name="selectedKey">For parent/child relationships, the primary key of the selected parent</param>
    /// <returns>True if search should be cancelled</returns>
    public delegate bool RecordSearchAfterSearchEvent(RecordManagerBase recordManager, IRecordView recordView, object selectedKey, object sortColumnValue);
}

