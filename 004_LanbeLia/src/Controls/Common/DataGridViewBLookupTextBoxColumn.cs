/*
 * A DataGridView text-box column that holds the lookup settings for the cells of a grid column:
 * the table name or table view information, the result field, the padding rules, the editing
 * control type, and a set of delegate-typed callbacks. The constructor installs a
 * DataGridViewBLookupTextBoxCell template and gives it a reference to this column. Clone copies
 * every one of these settings onto the new column. Most properties are plain stores that skip
 * equal values. Setting TableViewInformation also overwrites TableName, and EditControlType
 * ignores some assignments.
 */
namespace LanbeLia.Controls.Common
{
    using System.ComponentModel;
    using MelveTor.TableViewInformation;
    using MelveTor.Data;
    using System;
    using System.Windows.Forms;
    using LanbeLia.Interfaces;

    public class DataGridViewBLookupTextBoxColumn
        : DataGridViewTextBoxColumn, IDataGridViewBLookupColumn
    {
        #region Public events

        /// <summary>
        /// Stored as a single delegate rather than a C# event, so assigning replaces any earlier
        /// handler instead of adding to it. The same holds for every handler-typed property in this
        /// class.
        /// </summary>
        private ValidateRecordLoadedEventHandler _ValidateRecordLoaded;

        [Category("_Lookup"), DefaultValue(null),
        Description("Occurs when a record has been loaded and you want to verify that it is a valid value that was selected.")]
        public ValidateRecordLoadedEventHandler ValidateRecordLoaded
        {
            get { return _ValidateRecordLoaded; }
            set
            {
                // Delegate equality compares the target and the method, so assigning an equivalent
                // delegate again leaves the field untouched.
                if (_ValidateRecordLoaded == value)
                    return;
                _ValidateRecordLoaded = value;
            }
        }

        /// <summary>
        /// The field initializer matches the DefaultValue(false) attribute, so the designer treats
        /// an untouched column as default and writes no code for it.
        /// </summary>
        private bool _UseLastSortIndexForLookup = false;

        [Category("_Lookup"), DefaultValue(false),
        Description("This will make the lookup results use the last remembered sort index for the first column in the results (This should rarely be used).")]
        public bool UseLastSortIndexForLookup
        {
            get { return _UseLastSortIndexForLookup; }
            set
            {
                if (_UseLastSortIndexForLookup == value)
                    return;
                _UseLastSortIndexForLookup = value;
            }
        }

        private EventHandler _UserClickedEditRecord;

        [Category("_Lookup"), DefaultValue(null),
        Description("Occurs if a user clicked the 'Edit Records' button while using the lookup.")]
        public EventHandler UserClickedEditRecord
        {
            get { return _UserClickedEditRecord; }
            set
            {
                if (_UserClickedEditRecord == value)
                    return;
                _UserClickedEditRecord = value;
            }
        }



        private RecordLoadedEventHandler _RecordLoaded;

        [Category("_Lookup"), DefaultValue(null),
        Description("Occurs when a valid value is entered into the edit control by the user or the LookupButton.")]
        public RecordLoadedEventHandler RecordLoaded
        {
            get { return _RecordLoaded; }
            set
            {
                if (_RecordLoaded == value)
                    return;
                _RecordLoaded = value;
            }
        }

        private EventHandler _RecordCleared;

        [Category("_Lookup"), DefaultValue(null),
        Description("Occurs when the LookupButton clears an invalid value out of the edit control.")]
        public EventHandler RecordCleared
        {
            get { return _RecordCleared; }
            set
            {
                if (_RecordCleared == value)
                    return;
                _RecordCleared = value;
            }
        }

        /// <summary>
        /// Backing field for EditRecordRequested. Clone copies it through the public property, so
        /// the setter's equality check runs on the new column.
        /// </summary>
        EditRecordRequest _EditRecordRequested;
        [Category("_Lookup"), DefaultValue(null),
        Description("Occurs when the user clicks the 'edit' button on the results window.")]
        public EditRecordRequest EditRecordRequested
        {
            get { return _EditRecordRequested; }
            set
            {
                if (_EditRecordRequested == value)
                    return;
                _EditRecordRequested = value;
            }
        }

        #endregion

        /// <summary>
        /// Browsable(false) together with Hidden serialization keeps this delegate out of the
        /// property grid and out of generated designer code. It therefore has to be assigned in
        /// code at run time, as do the other hidden delegate properties below.
        /// </summary>
        [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetConnectionInformationDelegate GetConnectionInformationDelegate
        {
            get { return _GetConnectionInformationDelegate; }
            set
            {
                if (_GetConnectionInformationDelegate == value)
                    return;
                _GetConnectionInformationDelegate = value;
            }
        }
        GetConnectionInformationDelegate _GetConnectionInformationDelegate;

        [Category("_Lookup"),
        DefaultValue("")]
        [Description("The name of the field to use as the result.")]
        public virtual string ResultField
        {
            get { return this._ResultField; }
            set
            {
                if (_ResultField == value)
                    return;
                _ResultField = value;
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, which matches the DefaultValue("") attribute
        /// above.
        /// </summary>
        private string _ResultField = string.Empty;

        [Category("_Lookup"), DefaultValue(""),
        Description("The name of the table in the TableViewInformationManager used to perform the lookup")]
        public virtual string TableName
        {
            get { return this._TableName; }
            set
            {
                if (_TableName == value)
                    return;
                _TableName = value;
            }
        }
        private string _TableName = string.Empty;


        /// <summary>
        /// The TableViewInformationBase instance this column uses. When it is set to a non-null
        /// value, it also supplies TableName.
        /// </summary>
        MelveTor.TableViewInformation.TableViewInformationBase _TableViewInformation;

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue(null)]
        public MelveTor.TableViewInformation.TableViewInformationBase TableViewInformation
        {
            get { return _TableViewInformation; }
            // Setting the same instance again returns before TableName is touched, so a TableName
            // changed by hand after the first assignment survives the repeat.
            set { if (_TableViewInformation == value) return; _TableViewInformation = value;
                // A non-null value overwrites TableName with its own TableName. For example, if
                // TableName was "A" and the assigned info reports "B", TableName becomes "B".
                // Assigning null clears only the info and leaves the last TableName in place. A
                // later direct TableName assignment can make the two disagree.
                if (_TableViewInformation != null) _TableName = _TableViewInformation.TableName;
            }
        }

        bool _DisableLookup = false;
        [Category("_Lookup"), DefaultValue(false),
        Description("Don't show a lookup button or perform any lookups.")]
        public virtual bool DisableLookup
        {
            get { return _DisableLookup; }
            set
            {
                if (_DisableLookup == value)
                    return;
                _DisableLookup = value;
            }
        }

        /// <summary>
        /// Initialized to StrictAutoLookup so the field agrees with the DefaultValue attribute on
        /// the property. If one of them changes without the other, the designer will serialize or
        /// omit the value wrongly.
        /// </summary>
        private InvalidLookupAction _InvalidLookupAction = InvalidLookupAction.StrictAutoLookup;
        [Category("_Lookup"), DefaultValue(InvalidLookupAction.StrictAutoLookup),
        Description("The action to take if an invalid value is entered into the GL Number control.")]
        public InvalidLookupAction InvalidLookupAction
        {
            get { return _InvalidLookupAction; }
            set 
            { 
                if (_InvalidLookupAction == value) 
                    return;
                _InvalidLookupAction = value; 
            }
        }

        /// <summary>
        /// Hidden, runtime-only delegate whose type name marks it as the supplier of a lookup where
        /// clause. Clone shares the same delegate instance with the copy.
        /// </summary>
        GetLookupWhereClauseDelegate _GetLookupWhereClause;

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupWhereClauseDelegate GetLookupWhereClause
        {
            get
            {
                return this._GetLookupWhereClause;
            }
            set
            {
                if (_GetLookupWhereClause == value)
                    return;
                _GetLookupWhereClause = value;
            }
        }

        OnGetSearchDialogHeaderTextDelegate _OnGetSearchDialogHeaderText;
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnGetSearchDialogHeaderTextDelegate OnGetSearchDialogHeaderText
        {
            get
            {
                return this._OnGetSearchDialogHeaderText;
            }
            set
            {
                if (_OnGetSearchDialogHeaderText == value)
                    return;
                _OnGetSearchDialogHeaderText = value;
            }
        }

        GetLookupFieldsDelegate _GetLookupFields;
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupFieldsDelegate GetLookupFields
        {
            get
            {
                return this._GetLookupFields;
            }
            set
            {
                if (_GetLookupFields == value)
                    return;

                _GetLookupFields = value;
            }
        }


        #region I<Lookup>Control implementation

        /// <summary>
        /// Callback properties from here to InitializeControl make up the lookup-control contract
        /// this column exposes. Each is a plain store with an equality short-circuit, and Clone
        /// hands each one to the copied column unchanged.
        /// </summary>
        OnLookingUpDelegate _OnLookingUp;
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnLookingUpDelegate OnLookingUp
        {
            get
            {
                return this._OnLookingUp;
            }
            set
            {
                if (_OnLookingUp == value)
                    return;
                _OnLookingUp = value;
            }
        }

        OnGetSearchResultsDelegate _OnGetSearchResults;
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnGetSearchResultsDelegate OnGetSearchResults
        {
            get
            {
                return this._OnGetSearchResults;
            }
            set
            {
                if (_OnGetSearchResults == value)
                    return;
                _OnGetSearchResults = value;
            }
        }

        OnIsValidValueDelegate _OnIsValidValue;
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnIsValidValueDelegate OnIsValidValue
        {
            get
            {
                return this._OnIsValidValue;
            }
            set
            {
                if (_OnIsValidValue == value)
                    return;
                _OnIsValidValue = value;
            }
        }

        OnIsValidValueWithCountDelegate _OnIsValidValueWithCount;
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnIsValidValueWithCountDelegate OnIsValidValueWithCount
        {
            get
            {
                return this._OnIsValidValueWithCount;
            }
            set
            {
                if (_OnIsValidValueWithCount == value)
                    return;
                _OnIsValidValueWithCount = value;
            }
        }

        /// <summary>
        /// Uses the implicit default false, which agrees with its DefaultValue attribute.
        /// </summary>
        bool _ShowSearchResultsIfMultipleRowsMatchValid;
        [Category("_Lookup"), DefaultValue(false),
        Description("If a single lookup value maps to multiple valid rows - show search results when true otherwise use first row.")]
        public bool ShowSearchResultsIfMultipleRowsMatchValid
        {
            get
            {
                return this._ShowSearchResultsIfMultipleRowsMatchValid;
            }
            set
            {
                if (_ShowSearchResultsIfMultipleRowsMatchValid == value)
                    return;
                _ShowSearchResultsIfMultipleRowsMatchValid = value;
            }
        }

        OnSuppressUserPromptDelegate _OnSuppressUserPrompt;
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnSuppressUserPromptDelegate OnSuppressUserPrompt
        {
            get
            {
                return this._OnSuppressUserPrompt;
            }
            set
            {
                if (_OnSuppressUserPrompt == value)
                    return;
                _OnSuppressUserPrompt = value;
            }
        }


        /// <summary>
        /// Has a Category but no Description, so the property grid shows it without help text.
        /// </summary>
        bool _AllowInactiveFieldSelect = false;
        [Category("_Lookup"), DefaultValue(false)]
        public bool AllowInactiveFieldSelect
        {
            get { return _AllowInactiveFieldSelect; }
            set
            {
                if (_AllowInactiveFieldSelect == value)
                    return;
                _AllowInactiveFieldSelect = value;
            }
        }

        /// <summary>
        /// The DefaultValue attribute names the same type as the field initializer below, so the
        /// designer does not serialize the default choice.
        /// </summary>
        [DefaultValue(typeof(LanbeLia.Controls.Common.BLookupTextBox))]
        public Type EditControlType
        {
            get { return _EditControlType; }
            set 
            {
                // Reference equality on Type objects is enough here, because each type has one
                // Type instance in a given load context.
                if (_EditControlType == value)
                    return;

                // Any assignment made while ControlTools.DesignMode() reports true is dropped. A
                // value set in the designer therefore never reaches the field, which keeps its
                // current value (BLookupTextBox unless changed at run time).
                if (LanbeLia.UserInterface.ControlTools.DesignMode())
                    return;

                // IsSubclassOf is false for the base type itself, so assigning
                // typeof(BEditAndLookupBase) directly is ignored just like an unrelated type such
                // as TextBox. Only strict descendants are stored, and a rejected assignment fails
                // silently, leaving the previous type in place.
                if (!value.IsSubclassOf(typeof(LanbeLia.Controls.Internal.BEditAndLookupBase)))
                    return;

                _EditControlType = value;
            }
        }
        /// <summary>
        /// Default editing control type, used until a valid runtime assignment replaces it.
        /// </summary>
        private Type _EditControlType = typeof(LanbeLia.Controls.Common.BLookupTextBox);

        /// <summary>
        /// Delegate of type InitializeEditingControlEvent. Unlike the hidden callbacks it stays
        /// browsable, with DefaultValue(null).
        /// </summary>
        InitializeEditingControlEvent _InitializeControl;
        [DefaultValue(null)]
        public InitializeEditingControlEvent InitializeControl
        {
            get
            {
                return this._InitializeControl;
            }
            set
            {
                if (_InitializeControl == value)
                    return;
                _InitializeControl = value;
            }
        }


        #endregion

            
        #region Properties
        /// <summary>
        /// A null PadCharacter means no padding, as the Description states. Unlike the other
        /// setters, this one assigns without an equality check, which only costs a redundant store.
        /// </summary>
        [Category("Behavior"), DefaultValue(null),
   Description("Indicates the character to use when left-padding the entered text. (Leave blank for no padding)")]
        public virtual char? PadCharacter
        {
            get { return this._PadCharacter; }
            set { this._PadCharacter = value; }
        }
        char? _PadCharacter = null;

        [Category("Behavior"), DefaultValue(false),
        Description("When TRUE only apply the PadCharacter to numbers")]
        public virtual bool PadNumbersOnly
        {
            get { return this._PadNumbersOnly; }
            set
            {
                // Assigns only when the value differs, the same effect as the early-return pattern
                // used elsewhere in this class.
                if (_PadNumbersOnly != value)
                {
                    _PadNumbersOnly = value;
                }
            }
        }
        bool _PadNumbersOnly = false;

        /// <summary>
        /// Nullable so that "not set" (null) can be told apart from an explicit length such as 0.
        /// </summary>
        [Category("Behavior"),
        DefaultValue(null),
        Description("When PadCharacter is set, the max length to pad")]
        public virtual int? PadLength
        {
            get
            {
                return this._PadLength;
            }
            set
            {
                if (_PadLength == value)
                    return;
                _PadLength = value;
            }
        }
        /// <summary>
        /// Null by default, matching the DefaultValue(null) attribute on PadLength.
        /// </summary>
        int? _PadLength = null;

        #endregion

        public DataGridViewBLookupTextBoxColumn()
        {
            // Each cell cloned from this template starts from a DataGridViewBLookupTextBoxCell
            // built with a reference to this column instance.
            this.CellTemplate = new DataGridViewBLookupTextBoxCell(this);
        }

        /// <summary>
        /// Clone copies only the members listed here, so a new property has to be added here if
        /// clones must share it.
        /// </summary>
        public override object Clone()
        {
            // base.Clone creates an instance of the runtime type and copies only
            // DataGridViewTextBoxColumn state. Every field below must therefore be copied by hand,
            // or the copy would fall back to its initializers.
            DataGridViewBLookupTextBoxColumn newobj = (DataGridViewBLookupTextBoxColumn)base.Clone();

            // Most assignments write backing fields directly, which skips the setters' checks and
            // side effects. In particular, writing _TableViewInformation here does not overwrite
            // _TableName, so the copy keeps the exact pair the source had.
            newobj._DisableLookup = this._DisableLookup;
            newobj._TableName = this._TableName;
            newobj._InvalidLookupAction = this._InvalidLookupAction;
            newobj._ResultField = this._ResultField;
            newobj._TableViewInformation = this._TableViewInformation;
            // These few go through the public setters instead. On a freshly created object the
            // equality check only short-circuits when the source value is still the default, so
            // the result is the same as a direct field copy.
            newobj.UserClickedEditRecord = this.UserClickedEditRecord;
            newobj.UseLastSortIndexForLookup = this.UseLastSortIndexForLookup;
            newobj.RecordLoaded = this.RecordLoaded;
            newobj.ValidateRecordLoaded = this.ValidateRecordLoaded;
            newobj.RecordCleared = this.RecordCleared;
            newobj.EditRecordRequested = this.EditRecordRequested;
            newobj.AllowInactiveFieldSelect = this.AllowInactiveFieldSelect;
            newobj._OnGetSearchDialogHeaderText = this._OnGetSearchDialogHeaderText;
            newobj._GetLookupWhereClause = this._GetLookupWhereClause;
            newobj._PadCharacter = this._PadCharacter;
            newobj._PadNumbersOnly = this._PadNumbersOnly;
            newobj._PadLength = this._PadLength;
            // Copied directly so that the design-mode and subclass checks in the EditControlType
            // setter cannot reject the source's already-accepted type.
            newobj._EditControlType = this._EditControlType;
            newobj._InitializeControl = this._InitializeControl;
            // Delegates are immutable, so the copy shares the same invocation targets. Anything
            // those targets hold is shared between the original and the clone.
            newobj._GetConnectionInformationDelegate = this._GetConnectionInformationDelegate;
            newobj._GetLookupFields = this._GetLookupFields;
            newobj._OnLookingUp = this._OnLookingUp;
            newobj._OnGetSearchResults = this._OnGetSearchResults;
            newobj._OnIsValidValue = this._OnIsValidValue;
            newobj._OnIsValidValueWithCount = this._OnIsValidValueWithCount;
            newobj._OnSuppressUserPrompt = this._OnSuppressUserPrompt;
            newobj._ShowSearchResultsIfMultipleRowsMatchValid = this._ShowSearchResultsIfMultipleRowsMatchValid;
                
            // Returned as object per the DataGridViewColumn.Clone signature. Callers cast it back
            // to DataGridViewBLookupTextBoxColumn to reach the lookup settings.
            return newobj;
        }
    }
}
