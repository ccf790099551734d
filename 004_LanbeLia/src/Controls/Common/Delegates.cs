/*
 * Declares the callback types and small enums that the common controls, grids and lookup columns
 * use to let owners hook validation, lookup, editing, deletion and menu steps. Many callbacks take
 * ref or out parameters, so a handler can change a value that the caller then reads, such as a
 * flag, text or the next cell. With several handlers attached, each sees the value the previous
 * one left, and only the last handler's return value comes back. Every enum's default value is its
 * first member.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Internal;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A handler sets e.Cancel to true to tell the caller not to go on with the add.
    /// </summary>
    public delegate void AddClickEvent(object sender, CancelEventArgs e);

    public delegate object BindingObjectRequestedEvent(BBindableControlBase sender);

    /// <summary>
    /// The default value is File.
    /// </summary>
    public enum BrowserType
    {
        File,
        Directory
    }

    /// <summary>
    /// enabled is ref, so a handler can overwrite it; the caller reads whatever value is left after
    /// all handlers run.
    /// </summary>
    public delegate void ButtonEnabledChangingEvent(string name, ref bool enabled);

    public enum CalendarLocation
    {
        AboveDateControl,
        BelowDateControl
    }

    /// <summary>
    /// Returns CompilerResults, whose Errors collection holds any compile errors for the
    /// expression.
    /// </summary>
    public delegate CompilerResults CompileExpression(string expression);

    public delegate void ContextMenuOpeningBeginHandler(TableView sender, ContextMenuStrip contextMenu);

    public delegate void ContextMenuOpeningCompletedHandler(TableView sender, ContextMenuStrip contextMenu, bool showGis);

    public delegate void DataRowCheckStateChanged(DataRow selectedDataRow, bool checkState);

    public delegate void DataRowSelected(DataRow selectedDataRow);

    public delegate void DeleteClickEvent(object sender, DataRow row, int gridRowIndex, CancelEventArgs e);

    public delegate bool DeleteRowCommittedEvent(object sender, DataRow row);

    /// <summary>
    /// Receives a LorreviaConnection and an IDbTransaction along with the row, so a handler can
    /// issue its own commands on them; returns bool.
    /// </summary>
    public delegate bool DeletingRowEvent(object sender, DataRow row, LorreviaConnection connection, IDbTransaction transaction);

    public delegate void EditClickEvent(object sender, DataRow row, int gridRowIndex);

    public delegate void EditFormClosedEvent(BRALANORForm editForm);

    /// <summary>
    /// keyChar is nullable, so a request may carry no typed character.
    /// </summary>
    public delegate BRALANORForm EditFormRequestedEvent(BDataGridViewEdit grid, bool setRow, char? keyChar);

    public enum FileBrowserMode
    {
        Open,
        Save
    }

    public delegate void FileDirectorySelectedEventHandler(FileDirectorySelectedEventArgs e);

    public delegate void FirstLastRecordRequestedHandler(TableView sender, FirstLastEventArgs e);

    /// <summary>
    /// Two forms of the same lookup: this one is keyed by grid row index, and the next takes a
    /// GetColumnControlTypeArgs object.
    /// </summary>
    public delegate DataGridViewBMultiControlColumn.ColumnEditType GetColumnControlType(int gridRowIndex);

    public delegate DataGridViewBMultiControlColumn.ColumnEditType GetColumnControlTypeWithIndex(DataGridViewBMultiControlColumn.GetColumnControlTypeArgs args);

    public delegate bool GetCustomDataSetDelegate(object sender);

    /// <summary>
    /// grantCode is ref: a handler writes the code for the given grid cell and DataRow into it.
    /// </summary>
    public delegate void GetGrantCodeEvent(BDoubleBufferDataGridView grid, int rowIndex, int columnIndex, ref string grantCode, DataRow dataRow);

    public delegate string GetGrantCodeForControlEvent(BGLNumber sender, string boundDataField);

    public delegate DataGridViewColumn GetInitialEditColumnEvent();

    public delegate List<string> GetLookupFieldsDelegate();

    public delegate string GetLookupWhereClauseDelegate();

    public delegate string GetLookupWhereClauseWithSenderDelegate(object sender);

    public delegate DateTime GetPostDateEvent(BGLNumber sender);

    public delegate Bitmap GetStatusBitmapEvent(object fieldValue);

    public delegate void GisCommandExecutedHandler(TableView sender, object commandItemClicked);

    public delegate string GlNumberControlPaddingEventHandler(object sender, EventArgs e);

    /// <summary>
    /// handled is ref, so a handler can tell the caller that it has already dealt with entering
    /// edit mode.
    /// </summary>
    public delegate void HandleEnterEditModeEvent(BDataGridViewEdit grid, int columnIndex, bool keyPressed, char keyChar, ref bool handled);

    public delegate void HandleKeyDownEvent(BDataGridViewEdit grid, KeyEventArgs e, ref bool handled);

    public delegate void InitializeEditingControlEvent(Control control);

    public delegate void MouseClick(DataGridViewCellMouseEventArgs e);

    public delegate void MouseClickWithSender(object sender, DataGridViewCellMouseEventArgs e);

    /// <summary>
    /// nextColumn and nextRow are ref, so a handler can redirect the move; handled is out, so every
    /// handler must assign it before returning.
    /// </summary>
    public delegate void MoveToNextCellDelegate(BDataGridViewEdit grid, object currentValue, int currentColumn, int currentRow, ref int nextColumn, ref int nextRow, out bool handled);

    public delegate void NewRowAddedEvent(BDataGridViewEdit grid, int gridRowIndex);

    public delegate bool OnAllowMoveToLeftTable(DataRow dataRow, bool movingAll);

    public delegate bool OnAllowMoveToRightTable(DataRow dataRow, bool movingAll);

    public delegate void OnColumnControlCreated(DataGridViewColumn column);

    public delegate void OnCustomWorkDone();

    public delegate void OnFirstPagesLoaded();

    public delegate string OnGetSearchDialogHeaderTextDelegate(object sender);

    /// <summary>
    /// resultString, resultRow and filledResults are all ref, so a handler passes its search result
    /// back through them as well as through the bool return.
    /// </summary>
    public delegate bool OnGetSearchResultsDelegate(object sender, ref string resultString, ref DataRow resultRow, ref bool filledResults);

    public delegate bool OnIsValidValueDelegate(object sender, string lookupValue, ref DataRow record, ref bool filledRecord);

    /// <summary>
    /// Adds an out matchCount to the previous signature, which every handler must set.
    /// </summary>
    public delegate bool OnIsValidValueWithCountDelegate(object sender, string lookupValue, ref DataRow record, ref bool filledRecord, out int matchCount);

    public delegate bool OnLookingUpDelegate(object sender);

    public delegate void OnMoveToLeftTable();

    public delegate void OnMoveToRightTable();

    /// <summary>
    /// Returns a SearchResultsReturnType rather than a bool.
    /// </summary>
    public delegate MelveTor.TableViewInformation.SearchResultsReturnType OnPerformCustomLookupDelegate(object sender, TableViewInformationHelper helper);

    public delegate void OnSelectionChanged(bool leftTable, bool multipleSelection, DataRow selectedRow);

    public delegate bool OnSuppressUserPromptDelegate(object sender, string lookupValue);

    /// <summary>
    /// The default value is Normal.
    /// </summary>
    public enum PhotoBoxSizeMode
    {
        Normal,
        StretchImage,
        AutoSize,
        CenterImage,
        ScaleImage
    }

    public delegate void RecordLoadedEventHandler(object sender, DataRow record);

    public delegate bool RowSelectedForGisHandler(TableView sender, DataRow selectedRow);

    public delegate void SelectedRecordIndexChangedEvent(int recordIndex, int totalRecords);

    public delegate void SetFieldExecutingAsync(MelveTor.Data.SetFieldArgs e);

    public delegate void SetHideInactiveWhereClause(bool hide, MelveTor.TableViewInformation.TableViewInformationBase tableViewInformationObject);

    public delegate void ShowBudgetInformationEvent(BGLNumber sender, string glNumber, string grantCode, DateTime postDate);

    public delegate void TableViewToolStripCreatedHandler(TableView sender, ToolStrip toolStrip);

    public delegate void TestExpression(string expression);

    /// <summary>
    /// text is ref, so a handler may replace the pending text before it is applied.
    /// </summary>
    public delegate void TextChangingEvent(object sender, ref string text);

    /// <summary>
    /// newColumn is ref, so a handler can supply a replacement for the grid column built from the
    /// schema column.
    /// </summary>
    public delegate void UpdatingColumnFromSchemaEvent(DataGridViewColumn column, DataColumn schemaColumn, ref DataGridViewColumn newColumn);

    public delegate void ValidateCheckChangingEventHandler(string columnName, object proposedValue, int gridRowIndex, ref bool cancel);

    /// <summary>
    /// cancel and errorMessage are ref outputs; displayErrorMessage is passed in alongside them.
    /// </summary>
    public delegate void ValidateInputEvent(string columnName, DataRow row, object proposedValue, int gridRowIndex, bool displayErrorMessage, ref bool cancel, ref string errorMessage);

    /// <summary>
    /// Takes a single ValidateInputArgs object in place of separate ref parameters.
    /// </summary>
    public delegate void ValidateInputWithAbortEvent(ValidateInputArgs args);

    public delegate bool ValidateRecordLoadedEventHandler(object sender, DataRow record);

    public delegate void InvalidateRowCellForRepaint(int rowIndex, int cellIndex);
}
