/*
 * Contract for a grid lookup column: the table and result field it looks up, its
 * InvalidLookupAction policy, and a set of settable callbacks. The callbacks supply the where
 * clause, search dialog header text, lookup fields, search results, value validation and prompt
 * suppression. They also report a record being loaded, cleared, validated or requested for
 * editing. DisableLookup and AllowInactiveFieldSelect are plain flags.
 */
using System;
using LanbeLia.Controls.Common;

namespace LanbeLia.Interfaces
{
    public interface IDataGridViewBLookupColumn
    {
        ValidateRecordLoadedEventHandler ValidateRecordLoaded { get; set; }
        EventHandler UserClickedEditRecord { get; set; }
        RecordLoadedEventHandler RecordLoaded { get; set; }
        EventHandler RecordCleared { get; set; }
        MelveTor.TableViewInformation.EditRecordRequest EditRecordRequested { get; set; }
        MelveTor.Data.GetConnectionInformationDelegate GetConnectionInformationDelegate { get; set; }
        string ResultField { get; set; }
        string TableName { get; set; }
        bool DisableLookup { get; set; }
        InvalidLookupAction InvalidLookupAction { get; set; }
        GetLookupWhereClauseDelegate GetLookupWhereClause { get; set; }
        OnGetSearchDialogHeaderTextDelegate OnGetSearchDialogHeaderText { get; set; }
        GetLookupFieldsDelegate GetLookupFields { get; set; }
        OnLookingUpDelegate OnLookingUp { get; set; }
        OnGetSearchResultsDelegate OnGetSearchResults { get; set; }
        OnIsValidValueDelegate OnIsValidValue { get; set; }
        OnSuppressUserPromptDelegate OnSuppressUserPrompt { get; set; }
        bool AllowInactiveFieldSelect { get; set; }
    }
}
