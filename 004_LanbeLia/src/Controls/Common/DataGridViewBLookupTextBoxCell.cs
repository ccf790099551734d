using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls.Internal;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using MelveTor.Data;

using LanbeLia.Interfaces;
using LanbeLia.Controls.Base;
using LanbeLia.Security;
using MelveTor.TableViewInformation;
using System.Windows.Forms.VisualStyles;
using System.Threading;

using MelveTor.Security;
using MelveTor;

namespace LanbeLia.Controls.Common
{
    // This class implements a lookup cell
    public class DataGridViewBLookupTextBoxCell : DataGridViewTextBoxCell
    {
        #region Members and Properties

        // The parent column
        protected DataGridViewBLookupTextBoxColumn parent;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewBLookupTextBoxColumn Parent
        {
            get 
            {
                return parent;
            }
        }

        #region Other Objects

        /// <summary>
        /// When true the user can select inactive fields from the dataly.  The default is false.
        /// </summary>
        public bool AllowInactiveFieldSelect
        {
            get
            {
                return parent.AllowInactiveFieldSelect;
            }
        }

        /// <summary>
        /// This is the EventHandler to use when a user was has tabbed or 
        /// left the control.
        /// </summary>
        public EventHandler UserClickedEditRecord
        {
            get
            {
                return parent.UserClickedEditRecord;
            }
        }

        /// <summary>
        /// This tells the control to use the last SortIndex for the search.
        /// </summary>
        public bool UseLastSortIndexForLookup
        {
            get
            {
                return parent.UseLastSortIndexForLookup;
            }
        }

        /// <summary>
        /// This attaches a delegate to determine whether or not the
        /// record selected is a valid selection.  Returning any text
        /// in the string out parameter will result in a message display
        /// and prevent the selection from continuing.  This is required 
        /// if validation is going to take place.  The User will not be able
        /// to leave this field until a valid record is selected.
        /// </summary>
        public ValidateRecordLoadedEventHandler ValidateRecordLoaded
        {
            get
            {
                return parent.ValidateRecordLoaded;
            }
        }

        /// <summary>
        /// This is the EventHandler to fire when a record is loaded.  This is fired
        /// when the value loses focus and is a different value then it was when the
        /// last RecordLoaded or RecordCleared event was raised.  
        /// </summary>
        public RecordLoadedEventHandler RecordLoaded
        {
            get
            {
                return parent.RecordLoaded;
            }
        }

        /// <summary>
        /// This is the EventHandler to call when the record is cleared.  This
        /// is fired when the value loses focus and is different than it was
        /// when the last RecordLoaded or RecordCleared event was raised.
        /// </summary>
        public EventHandler RecordCleared
        {
            get
            {
                return parent.RecordCleared;
            }
        }

        /// <summary>
        /// This holds the request for an edit process to take place.  If this
        /// has been set then an edit action will be taken on the record instead
        /// of showing the searching process.
        /// 
        /// This is used in conjunction the AttachAlterationDelegate.
        /// </summary>
        public MelveTor.TableViewInformation.EditRecordRequest EditRecordRequested
        {
            get
            {
                return parent.EditRecordRequested;
            }
        }

        /// <summary>
        /// This attaches a delegate that is required before the lookup process will
        /// show.  If this method has not been set then the user will be able to
        /// look at all records in the lookup table.  In many cases this is not
        /// the appropriate behavior so remember to set this to return the right
        /// string for the lookup.
        /// 
        /// Required
        /// </summary>
        public GetLookupWhereClauseDelegate GetLookupWhereClause
        {
            get
            {
                return parent.GetLookupWhereClause;
            }
            set
            {
                parent.GetLookupWhereClause = value;
            }
        }

        /// <summary>
        /// This attaches a delegate that it required in order to show the search
        /// dialog when the user is searching for an existing value.  In many cases
        /// this method is not required, but is a nice feature.
        /// 
        /// This method has to be attached everytime the cell is initialized.
        /// 
        /// Recommended for use
        /// </summary>
        public OnGetSearchDialogHeaderTextDelegate OnGetSearchDialogHeaderText
        {
            get
            {
                return parent.OnGetSearchDialogHeaderText;
            }
            set
            {
                parent.OnGetSearchDialogHeaderText = value;
            }
        }

        /// <summary>
        /// This attaches a delegate to give the lookup the ability to include
        /// the proper lookup fields.  By default if this method is not set, it will try to 
        /// choose based on the column names; however, this may not work and should 
        /// always be attached when searching is going to be done.
        /// 
        /// This method has to be attached everytime the cell is initialized.
        /// 
        /// When column fields are defined and this method is attached, then
        /// the column fields will be ignored during a query.  IsPrimaryKey and
        /// DisplayLookupField are still relevant for columns defined but columns
        /// defined will be ignored during the query.
        /// 
        /// Required for use
        /// </summary>
        public GetLookupFieldsDelegate GetLookupFields
        {
            get
            {
                return parent.GetLookupFields;
            }
            set
            {
                parent.GetLookupFields = value;
            }
        }
        

        /// <summary>
        /// Give the user a way to alter the application state before the query begins.
        /// This can also be done when the user tabs from the cell so be sure to 
        /// handle this accordingly.
        /// 
        /// Recommended for use
        /// </summary>
        public OnLookingUpDelegate OnLookingUp
        {
            get
            {
                return parent.OnLookingUp;
            }
            set
            {
                parent.OnLookingUp = value;
            }
        }

        /// <summary>
        /// This method is required when the user can get many results back 
        /// based on the search criteria provided by the user.  The return
        /// from the query must be in a TableViewInformation object.
        /// 
        /// The TableView will have to be setup in advance.  THe TableViewInformation
        /// method does not setup up all columns, only the columns that are defined.
        /// THis means that some columns may not be defined in the TableViewInforamtion
        /// and remain lists of fields in the query.
        /// 
        /// The datatable returned should always provide a row count.
        /// 
        /// Required for use
        /// </summary>
        public OnGetSearchResultsDelegate OnGetSearchResults
        {
            get
            {
                return parent.OnGetSearchResults;
            }
            set
            {
                parent.OnGetSearchResults = value;
            }
        }

        /// <summary>
        /// This method is required to ensure that the value in this cell is
        /// a valid value.  This method returns the count of the rows that were found
        /// in a given query.
        /// 
        /// This method is highly recommended to have even when validation is not
        /// being used.  If row validation is not needed, we recommend setting up
        /// a method to return a count of 1 every time and the control will behave
        /// just the same as if it didn't exist.
        /// 
        /// Required for use
        /// </summary>
        public OnIsValidValueWithCountDelegate OnIsValidValueWithCount
        {
            get
            {
                return parent.OnIsValidValueWithCount;
            }
            set
            {
                parent.OnIsValidValueWithCount = value;
            }
        }

        /// <summary>
        /// This property determines whether or not the user is given the option 
        /// of seeing all the rows that were found when a search finds the proper
        /// row for the given table view.  The defaulted value is false and will 
        /// not show all the records found, but only the record searched.  This
        /// can be changed to true to get that behavior.
        /// </summary>
        public bool ShowSearchResultsIfMultipleRowsMatchValid
        {
            get
            {
                return parent.ShowSearchResultsIfMultipleRowsMatchValid;
            }
            set
            {
                parent.ShowSearchResultsIfMultipleRowsMatchValid = value;
            }
        }
        
        /// <summary>
        /// This method is required to ensure that the value typed into the control
        /// is a valid value.  This method should pass in a reader that allows
        /// the method to use .Read() to actually parse the information.
        /// 
        /// This method is highly recommended to have even when validation is not
        /// being used.  If row validation is not needed, we recommend setting up
        /// a method to return a count of 1 every time and the control will behave
        /// just the same as if it didn't exist.
        /// 
        /// Required for use
        /// </summary>
        public OnIsValidValueDelegate OnIsValidValue
        {
            get
            {
                return parent.OnIsValidValue;
            }
            set
            {
                parent.OnIsValidValue = value;
            }
        }

        /// <summary>
        /// This is used to determine whether or not the user is prompted with a 
        /// dialog when they search for some data and the result is not found.  
        /// The default is to always suppress.  Keep in mind that if the user is 
        /// searching for data and something keeps happening then the control 
        /// will suppress this message.
        /// 
        /// The user still gets the message dialog when the label is clicked and
        /// we have to show the search dialog.
        /// 
        /// Recommend for use
        /// </summary>
        public OnSuppressUserPromptDelegate OnSuppressUserPrompt
        {
            get
            {
                return parent.OnSuppressUserPrompt;
            }
            set
            {
                parent.OnSuppressUserPrompt = value;
            }
        }
        #endregion

        #region Databinding Related Definitions

        /// <summary>
        /// These properties must be set when this control is used.
        /// </summary>
        public virtual string ResultField
        {
            get
            {
                return parent.ResultField;
            }
            set
            {
                parent.ResultField = value;
            }
        }

        public virtual bool DisableLookup
        {
            get
            {
                return parent.DisableLookup;
            }
            set
            {
                parent.DisableLookup = value;
            }
        }

        public virtual string TableName
        {
            get
            {
                return parent.TableName;
            }
            set
            {
                parent.TableName = value;
            }
        }

        public TableViewInformationBase TableViewInformation
        {
            get
            {
                return parent.TableViewInformation;
            }
            set
            {
                parent.TableViewInformation = value;
            }
        }

        public InvalidLookupAction InvalidLookupAction
        {
            get
            {
                return parent.InvalidLookupAction;
            }
            set
            {
                parent.InvalidLookupAction = value;
            }
        }

        public GetConnectionInformationDelegate GetConnectionInformationDelegate
        {
            get
            {
                return parent.GetConnectionInformationDelegate;
            }
            set
            {
                parent.GetConnectionInformationDelegate = value;
            }
        }
        
        /// <summary>
        /// Holds the character that started editing. It is passed to the editor only when
        /// EnteredWithValidKey is set.
        /// </summary>
        public char EntryChar
        {
            get
            {
                return _entryChar;
            }
            set
            {
                if (_entryChar == value)
                {
                    return;
                }

                _entryChar = value;
            }
        }

        
        public bool EnteredWithValidKey
        {
            get
            {
                return _EnteredWithValidKey;
            }
            set
            {
                if (_EnteredWithValidKey == value)
                {
                    return;
                }

                _EnteredWithValidKey = value;
            }
        }


        #endregion

        #region Properties defined to use BTextBox Controls

        // for this column
        // The read-only properties allow for programmatic access
        [DefaultValue(null)]
        public char? PadCharacter
        {
            get
            {
                return parent.PadCharacter;
            }
            set
            {
                parent.PadCharacter = value;
            }
        }

        [DefaultValue(false)]
        public bool PadNumbersOnly
        {
            get
            {
                return parent.PadNumbersOnly;
            }
            set
            {
                parent.PadNumbersOnly = value;
            }
        }

        [DefaultValue(null)]
        public int? PadLength
        {
            get
            {
                return parent.PadLength;
            }
            set
            {
                parent.PadLength = value;
            }
        }

        /// <summary>
        /// Must get the value from the PadCharacter attribute
        /// </summary>
        char _entryChar;

        /// <summary>
        /// This is the initialization method.  Some controls can be more
        /// advanced than the base controls and actually provide full usage
        /// of them.
        /// </summary>
        public InitializeEditingControlEvent InitializeControl
        {
            get
            {
                return parent.InitializeControl;
            }
            set
            {
                parent.InitializeControl = value;
            }
        }
        #endregion
        #endregion

        #region Image for button definition
        bool _EnteredWithLookup;
        const Int32 searchButtonWidth = 24;
        const Int32 searchButtonHeight = 20;
        bool _EnteredWithValidKey;
        #endregion
        
        #region Constructor

        /// <summary>
        /// The column is shared by reference. All lookup settings and delegates read and written
        /// through this cell go to the column, so every cell in it shares them.
        /// </summary>
        public DataGridViewBLookupTextBoxCell(DataGridViewBLookupTextBoxColumn _parent)
        {
            // Find the proper column
            parent = _parent;
        }

        public DataGridViewBLookupTextBoxCell()
            : this(null)
        {
        
        }

        /// <summary>
        /// Each column can choose the type of its editing control through EditControlType.
        /// </summary>
        public override Type EditType
        {
            // Return the type of the editing contol
            get
            {
                // A cell built with the parameterless constructor has no parent column, so the
                // plain BLookupTextBox editor is used.
                if (this.parent == null)
                {
                    return typeof(BLookupTextBox);
                }

                return this.parent.EditControlType;
            }
        }

        #endregion

        #region GetFormattedValue

        // This section provides the formatting of information
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter,
                        DataGridViewDataErrorContexts context)
        {
            // Call the base method that is declared virtual
            return GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public object GetFormattedValueWrapper(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter,
                        DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }


        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // IF the object is a string and the value is empty and the type
            // field is set to any of the numeric types then return 0
            if (formattedValue is String && String.IsNullOrEmpty(formattedValue.ToType<string>()))
            {
                if ((ValueType == typeof(Int32)) || (ValueType == typeof(Int64)) || 
                   (ValueType == typeof(decimal)) || (ValueType == typeof(double)))
                {
                    return "0";
                }
            }

            // Else return the default implementation
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
        #endregion

        #region Detached Editing Control
        public override void DetachEditingControl()
        {
            DataGridView dgv = this.DataGridView;
            bool continueDetach = true;
            BEditAndLookupBase ctrl = dgv.EditingControl as BEditAndLookupBase;
            if (ctrl != null)
            {
                // Guards against re-entry. The flag is set before the edit mode is turned off,
                // because that change can make the grid call DetachEditingControl again for the
                // same control.
                if (ctrl.DetachingControl)
                {
                    return;
                }

                ctrl.DetachingControl = true;


                // Skipped when the current cell sits on the new row, so leaving the new row does
                // not restore the cell or fire the record events.
                if (dgv.CurrentCell == null || dgv.NewRowIndex != dgv.CurrentCell.RowIndex)
                {

                    DataGridView g = dgv;
                    DataGridViewCell cell = dgv.CurrentCell;
                    if (ctrl.EditMode)
                    {


                        // Work that touches the grid's current cell is posted to the UI thread's
                        // synchronization context, so it runs after the grid has finished its own
                        // detach and focus change. Doing it inline would change CurrentCell while
                        // the grid is still moving away from this cell.
                        System.Threading.SynchronizationContext.Current.Post((state) =>
                        {
                            DataGridViewCell currentCell = null;
                            if (g != null)
                            {
                                currentCell = g.CurrentCell;

                                if (cell != null)
                                {
                                    if (cell.DataGridView == g)
                                    {
                                        try
                                        {
                                            bool dirty = false;
                                            // If the grid is on a dirty new row, it is marked not
                                            // dirty before moving the current cell back. This lets
                                            // the move happen without the grid committing or
                                            // rejecting the new row. The dirty state is then
                                            // recorded on BDataGridViewEdit through CellWasDirty.
                                            if (g.CurrentCell.RowIndex == g.NewRowIndex)
                                            {
                                                if (g.IsCurrentRowDirty)
                                                {
                                                    g.NotifyCurrentCellDirty(false);
                                                    dirty = true;
                                                }
                                            }

                                            // Moves back to the cell that was being edited, so the
                                            // record events fire with that cell current. The cell
                                            // that was current when the posted work ran is
                                            // restored afterwards.
                                            g.CurrentCell = cell;

                                            if (dirty)
                                            {
                                    
                                                if (g is BDataGridViewEdit)
                                                {
                                                    (g as BDataGridViewEdit).CellWasDirty = true;

                                                }
                                            
                                            }
                                        }

                                        catch (Exception)
                                        {

                                            // Can be a problem when the next sort is done because the "New Row" cell cannot be selected 
                                            // which was the wrong cell before the sort.
                                        }

                                    }
                                }
                            }

                            // Raises RecordLoaded or RecordCleared only after the edited cell is
                            // current again, so handlers see that row's values.
                            ctrl.FireRecordLoadedOrCleared();

                            // Set so the click that caused the focus change is not also handled as
                            // a click on the restored cell.
                            if (g is BDataGridViewEdit)
                            {
                                ((BDataGridViewEdit)g).DiscardNextMouseClick = true;
                            }

                            if (currentCell != null)
                            {
                                if (currentCell.DataGridView == g)
                                {
                                    g.CurrentCell = currentCell;
                                }
                            }

                            if (g != null)
                            {
                                g.Invalidate();
                            }

                            // Removes the column's handlers from the shared editing control only
                            // after the record events have fired. Removing them before would
                            // silence those events.
                            CleanupEvents(ctrl);


                        }, null);

                    }

                    // LeaveInEditMode is held true only while EditMode is switched off, and is
                    // cleared straight after.
                    ctrl.LeaveInEditMode = true;
                    ctrl.EditMode = false;
                    ctrl.LeaveInEditMode = false;

                    if (this.DataGridView != null && this.DataGridView.CurrentCell != null)
                    {
                        if (!ctrl.EditMode)
                        {
                            continueDetach = true;
                        }
                        else
                        {
                            this.DataGridView.CurrentCell.Value = UserInterface.ControlManager.GetValue(ctrl);
                        }
                    }
                }
                // When the grid no longer holds an editing control, the base detach is skipped.
                if (ctrl.EditingControlDataGridView.EditingControl == null)
                {
                    continueDetach = false;
                }
            }

            if (continueDetach)
            {
                try
                {
                    // Painting of the hosting BRALANORUserControl is frozen during the base
                    // detach. The finally block always unfreezes it, even if the base detach
                    // throws.
                    if (this.DataGridView != null && this.DataGridView.Parent != null && this.DataGridView.Parent is Controls.Base.BRALANORUserControl)
                    {
                        (this.DataGridView.Parent as Controls.Base.BRALANORUserControl).FreezePainting(true);
                    }
                    base.DetachEditingControl();
                }
                finally
                {
                    if (this.DataGridView != null && this.DataGridView.Parent != null && this.DataGridView.Parent is Controls.Base.BRALANORUserControl)
                    {
                        (this.DataGridView.Parent as Controls.Base.BRALANORUserControl).FreezePainting(false);
                    }
                }

            }

            // Both entry flags are reset on every detach, so the next edit session starts without
            // a pending entry character or lookup request.
            _EnteredWithLookup = false;
            _EnteredWithValidKey = false;

            if (ctrl != null)
            {
                if (this.DataGridView != null && this.DataGridView.CurrentCell != null)
                {
                    this.DataGridView.Invalidate(this.DataGridView.GetCellDisplayRectangle(this.DataGridView.CurrentCell.ColumnIndex,
                         this.DataGridView.CurrentCell.RowIndex, true));
                }
                // The editing control is reused by other cells, so its text is cleared and the
                // re-entry guard is released last.
                ctrl.Text = String.Empty;
                ctrl.DetachingControl = false;
            }
        }
        #endregion
        #region Initialize Editing Control
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // If the editing control already holds text, initialization is skipped, so text typed
            // while entering edit mode is not overwritten by the cell value.
            if (this.DataGridView.EditingControl != null)
            {
                if (!String.IsNullOrEmpty(this.DataGridView.EditingControl.Text))
                {
                    return;
                }
            }

            // Modify the behavior of the DataGridViewCell so that the proper value
            // is reflected within the control

            // Find the editing control
            BEditAndLookupBase ctrl = this.DataGridView.EditingControl as BEditAndLookupBase;

            // A control still detaching will only finish after it loses focus. Re-initializing it
            // now would overwrite state the pending detach still needs.
            if (ctrl != null && ctrl.DetachingControl)
            {
                // The control will be detached only after LoseFocus so don't let 
                // the user edit this control until that happens.
                return;
            }

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Runs after the base initialization so that the cell value, the column settings and
            // the entry character are applied last.
            InitializeEditingControlHelper(ctrl, this.Value,
                _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
        }

        /// <summary>
        /// Undoes what InitializeEditingControlHelper attached, so a shared editing control does
        /// not keep firing another column's handlers. The argument must be a BEditAndLookupBase.
        /// </summary>
        public virtual void CleanupEvents(Control control)
        {
            BEditAndLookupBase ctrl = control as BEditAndLookupBase;
            ctrl.UserClickedEditRecord -= this.UserClickedEditRecord;
            ctrl.ValidateRecordLoaded -= this.ValidateRecordLoaded;
            ctrl.RecordLoaded -= this.RecordLoaded;
            ctrl.RecordCleared -= this.RecordCleared;
            ctrl.EditRecordRequested -= this.EditRecordRequested;
            ctrl.OnGetSearchResults -= this.OnGetSearchResults;
            ctrl.OnIsValidValue -= this.OnIsValidValue;
            ctrl.OnIsValidValueWithCount -= this.OnIsValidValueWithCount;
            ctrl.OnLookingUp -= this.OnLookingUp;
            ctrl.OnSuppressUserPrompt -= this.OnSuppressUserPrompt;
            ctrl.GetConnectionInformationDelegate = ctrl.DefaultGetConnectionInformationDelegate;
            ctrl.ShowSearchResultsIfMultipleRowsMatchValid = false;
        }

        /// <summary>
        /// Copies the column's settings and handlers onto the shared editing control each time it
        /// is initialized. Anything not reassigned here keeps the previous cell's value.
        /// </summary>
        public virtual void InitializeEditingControlHelper(Control control, object value,
            bool enteredWithValidKey, bool enteredWithLookup, char entryChar)
        {
            BEditAndLookupBase ctrl = control as BEditAndLookupBase;
            if (ctrl == null)
            {
                return;
            }

            // Set the editing control properties
            if (value == null || value == DBNull.Value)
            {
                ctrl.Text = String.Empty;
            }
            else
            {
                ctrl.Text = value.ToString();

            }


            // Use the DataGridHelper to ensure that the DataGrid controls all have
            // proper MaxLengths on them.  Otherwise, the control may not
            // even be working properly and tell the user that they cannot
            // save their information
            DataGridHelpers.SetMaxLengthOnControl(ctrl);

            // Must pass down the ResultField, TableName, and DisplayLookupField to the controls
            // so that they get reflected properly in the underlying objects
            ctrl.ResultField = this.ResultField;
            ctrl.TableName = this.TableName;
            if (this.TableViewInformation != null)
            {
                ctrl.TableViewInformation = this.TableViewInformation;
            }
            ctrl.DisableLookup = this.DisableLookup;
            ctrl.InvalidLookupAction = InvalidLookupAction;
            ctrl.AllowInactiveFieldSelect = this.AllowInactiveFieldSelect;
            ctrl.UseLastSortIndexForLookup = this.UseLastSortIndexForLookup;
            // Each handler is removed before it is added, so repeated initialization of the shared
            // editing control never attaches the same handler twice.
            ctrl.UserClickedEditRecord -= this.UserClickedEditRecord;
            ctrl.UserClickedEditRecord += this.UserClickedEditRecord;
            ctrl.RecordLoaded -= this.RecordLoaded;
            ctrl.RecordLoaded += this.RecordLoaded;
            ctrl.ValidateRecordLoaded -= this.ValidateRecordLoaded;
            ctrl.ValidateRecordLoaded += this.ValidateRecordLoaded;
            ctrl.RecordCleared -= this.RecordCleared;
            ctrl.RecordCleared += this.RecordCleared;

            // Plain delegate properties are assigned, not combined, so each cell replaces whatever
            // the previous cell left on the shared control.
            ctrl.OnLookingUp = this.OnLookingUp;
            ctrl.OnGetSearchResults = this.OnGetSearchResults;
            ctrl.OnIsValidValue = this.OnIsValidValue;
            ctrl.OnIsValidValueWithCount = this.OnIsValidValueWithCount;
            ctrl.OnSuppressUserPrompt = this.OnSuppressUserPrompt;

            ctrl.ShowSearchResultsIfMultipleRowsMatchValid = this.ShowSearchResultsIfMultipleRowsMatchValid;

            ctrl.EditRecordRequested -= this.EditRecordRequested;
            ctrl.EditRecordRequested += this.EditRecordRequested;
            ctrl.GetLookupWhereClause = this.GetLookupWhereClause;
            ctrl.OnGetSearchDialogHeaderText = this.OnGetSearchDialogHeaderText;

            // The control is resized to a throwaway size and then restored to its bounds. This
            // makes the bounds actually change, so the control lays out its inner parts again even
            // when the cell size is the same.
            Rectangle location = ctrl.Bounds;
            ctrl.SetBounds(0, 0, searchButtonHeight, 1);
            ctrl.SetBounds(location.X, location.Y, location.Width, location.Height);
            
            // Without a column delegate the control keeps its current connection delegate.
            // CleanupEvents resets it to the default one.
            if (this.GetConnectionInformationDelegate != null)
            {
                ctrl.GetConnectionInformationDelegate = this.GetConnectionInformationDelegate;
            }

            // If the Initialize Control method is set then use it.
            if (InitializeControl != null)
            {
                InitializeControl(ctrl);
            }

            // For each of the types, assign the PadCharacter and the PadLength and MaxLength
            if (ctrl.EditControl is BTextBox)
            {
                BTextBox atb = ctrl.EditControl as BTextBox;
                atb.PadCharacter = PadCharacter;
                atb.PadLength = PadLength;
                // The column's MaxInputLength applies only when the text box has no limit or a
                // larger limit than the column's, and only when the column limit is positive. For
                // example, MaxLength 0 with MaxInputLength 10 becomes 10, while MaxLength 5 stays
                // 5.
                if ((atb.MaxLength <= 0) || (atb.MaxLength > MaxInputLength))
                {
                    if (MaxInputLength > 0)
                    {
                        atb.MaxLength = MaxInputLength;
                    }

                }

                atb.PadNumbersOnly = PadNumbersOnly;
            }
            else if (ctrl.EditControl is BMultiMaskedTextBox)
            {
                BMultiMaskedTextBox amtb = ctrl.EditControl as BMultiMaskedTextBox;
                amtb.PadCharacter = PadCharacter;
                amtb.PadLength = PadLength;
                if ((amtb.MaxLength <= 0) || (amtb.MaxLength > MaxInputLength))
                {
                    if (MaxInputLength > 0)
                    {
                        amtb.MaxLength = MaxInputLength;
                    }

                }

                amtb.PadNumbersOnly = PadNumbersOnly;
            }
            // Only a printable entry key starts edit mode with that character. A control character
            // leaves the control with just the cell value.
            if (enteredWithValidKey && (!Char.IsControl(entryChar)))
            {
                ctrl.ValidGridKeyPress = true;
                ctrl.EnterEditMode(entryChar);
            }
        }
        #endregion
        #region KeyEntersEditMode

        // Method determines whether or not the key affects the editing control
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // First find out if this is a valid key press based on the keyboard manager
            // else just return the original processing
            if (KeyPressManager.IsCharacterKey(e.KeyCode))
            {
                // Numeric keypad keys get special handling here. For example, Keys.NumPad0 has
                // KeyValue 96, and 96 - 48 = 48, the code of '0'. So keypad keys 96..105 become
                // characters '0'..'9'.
                if ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9))
                {
                    int ctrlVal = e.KeyValue;
                    ctrlVal -= 48;
                    this.EntryChar = ctrlVal.ToType<char>();
                    _EnteredWithValidKey = true;
                }
                else if (e.Control && e.KeyCode == Keys.F)
                {
                    _EnteredWithLookup = true;
                }
                else if (!e.Control)
                {
                    // Now find out what the entry key was
                    char entryChar = KeyPressManager.GetCharFromKeyEvent(e);

                    // Now we test for control characters.  If this is a control character then we 
                    // must find out if we can use the value for edit mode
                    if (!Char.IsControl(entryChar))
                    {
                        // Yay...we've got a valid entry character. Now set the flags so that the
                        // editor will know about this and get all InitializeEditingControl to 
                        // recognize the special needs of the new entry character.
                        this.EntryChar = entryChar;
                        _EnteredWithValidKey = true;
                    }
                    else
                    {
                        // A control character clears both entry flags, so no stale character is
                        // typed into the editor.
                        _EnteredWithLookup = false;
                        _EnteredWithValidKey = false;
                    }
                }
                else
                {
                    _EnteredWithLookup = false;
                    _EnteredWithValidKey = false;
                }
            }

            // Control key pressed X clears the cell but we do not process this key so that the column handles the editing
            return base.KeyEntersEditMode(e);
        }
        #endregion
        #region Clone

        /// <summary>
        /// The base clone does not copy the parent column field, so it is copied here. Otherwise a
        /// cloned cell would have no column and would fall back to BLookupTextBox in EditType.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBLookupTextBoxCell a = (DataGridViewBLookupTextBoxCell)base.Clone();
            a.parent = this.parent;
            return a;
        }
        #endregion
        #region Paint

        // Paint method
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts, this.DataGridView, this.Selected);
        }

        [Obsolete("This method has been depreciated.  Please use the version with columnIndex")]
        public void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts,
            DataGridView dataGridView, bool selected)
        {
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts, dataGridView, selected);
        }

        /// <summary>
        /// Paints the background, border, text and, on editable grids, the search button.
        /// dataGridView must not be null, because its rows and Enabled flag are read.
        /// </summary>
        public void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, int columnIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts,
            DataGridView dataGridView, bool selected)
        {
            
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground;
                // The selection color is used only when the grid has focus or selects full rows. A
                // selected cell in an unfocused, cell-select grid is painted with the normal
                // background.
                if ((selected || dataGridView.Rows[rowIndex].Selected) &&
                    (dataGridView.Focused || dataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect))
                {
                    Color c = cellStyle.SelectionBackColor;
                    cellBackground = new SolidBrush(c);
                }
                else
                {
                    // When the user has no access to the grid's security item, the background uses
                    // the secured color in place of the style color.
                    if (dataGridView is ISecuredItem && dataGridView is ISecuredItem && !SecurityManager.HasAccess((dataGridView as ISecuredItem).SecurityItem))
                    {
                        cellBackground = new SolidBrush(BControlColors.SecuredControlBackColor);
                    }
                    else
                    {

                        cellBackground = new SolidBrush(cellStyle.BackColor);

                        
                    }
                }

                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // Find the display string
            string strValue = String.Empty;
            // The formatted value is preferred, and the raw value is used only when the formatted
            // one is null or DBNull. When both are missing the text is empty.
            if (formattedValue != null && formattedValue != DBNull.Value)
            {
                strValue = formattedValue.ToString();
            }else if (value != null && value != DBNull.Value)
            {
                strValue = value.ToString();
            }

            // Text and the button are both content foreground. Without that part, only the
            // background and border are drawn.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
            {
                // Nothing more to paint here
                return;
            }

            bool readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, rowIndex, columnIndex);

            // Else, draw the text
            bool drawButton = false;

            Rectangle textRectangle = cellBounds;
            
            // The button is drawn only on an editable BDataGridViewEdit grid, when lookup is
            // enabled and the cell is not read-only. The text area is then narrowed by 24 pixels
            // so the text does not run under the button.
            if ((dataGridView != null) && (dataGridView is BDataGridViewEdit) && (!DisableLookup) && !readOnly)
            {
                drawButton = true;
                textRectangle = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width - searchButtonWidth, cellBounds.Height);
            }

            DataGridHelpers.DrawText(CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, readOnly,
                    textRectangle, rowIndex, columnIndex, cellStyle, ref strValue);

            // Draw the first image
            // OK...First find out if we need to draw the image...i.e. is this the selected row
            // Draw image if the datagridview is editable
            if (drawButton)
            {
                Rectangle buttonArea = cellBounds;
                Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
                // The button sits at the right edge inside the borders and is shifted one pixel
                // left. For example, a 100-wide inner area starting at X=1 gives a 24-wide button
                // at X = 0 + 76 = 76, with a fixed height of 20.
                buttonArea.X += buttonAdjustment.X - 1;
                buttonArea.Y += buttonAdjustment.Y;
                buttonArea.Height -= buttonAdjustment.Height;
                buttonArea.Width -= buttonAdjustment.Width;
                int cellWidth = buttonArea.Width;
                buttonArea.Width = searchButtonWidth;

                buttonArea.X = buttonArea.X + (cellWidth - buttonArea.Width);
                buttonArea.Height = searchButtonHeight;

                DrawDefaultButtonWithButtonState(graphics, rowIndex, buttonArea, dataGridView, readOnly);
                DrawImageOnButton(graphics, Resource.srch_14x14, ref clipBounds, ref cellBounds, cellStyle, advancedBorderStyle, ref buttonArea, dataGridView,
                    readOnly);
            }
        }

        /// <summary>
        /// Holds the row index under the mouse in the button zone, or -1 when there is none.
        /// </summary>
        private Int32 mouseOver = -1;

        // When the user presses down on the mouse button...this is the ability to 
        // change the drawn button.  This gets reset to normal by the MouseUp.
        private Int32 mouseButtonDown = -1;

        // Check to see if the mouse is over this control
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            OnMouseMoveWrapper(e, this.DataGridView);
        }

        /// <summary>
        /// Public so other grids can forward mouse moves. The hot state applies only on
        /// BDataGridViewEdit grids that have a parent column.
        /// </summary>
        public void OnMouseMoveWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {
            mouseOver = -1;
            if (dataGridView != null && (dataGridView is BDataGridViewEdit))
            {
                Int32 cellWidth = dataGridView.Columns[e.ColumnIndex].Width;
                // The hit zone is the last 25 pixels of the column width (24 + 1), measured from
                // the cell's left edge, which matches the painted button.
                if ((Parent != null) && (e.X >= (cellWidth - searchButtonWidth - 1)))
                {
                    // This is the image button.  Set the MouseOver
                    mouseOver = e.RowIndex;
                }
            }
            base.OnMouseMove(e);
            // The cell is repainted on every move so the hot state shows or clears right away.
            dataGridView.Invalidate(dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true));
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            OnMouseLeaveWrapper(rowIndex, this.OwningColumn.Index, this.DataGridView);
        }

        public void OnMouseLeaveWrapper(int rowIndex, int columnIndex, DataGridView dataGridView)
        {
            // Leaving the cell also drops the pressed state, so a button pressed and dragged out
            // does not stay drawn as pressed.
            mouseOver = -1;
            mouseButtonDown = -1;
            dataGridView.Invalidate(dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true));
            base.OnMouseLeave(rowIndex);
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {

            OnMouseDownWrapper(e, this.DataGridView);

        }

        public void OnMouseDownWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {
            if (e.Button == MouseButtons.Left && dataGridView != null && (dataGridView is BDataGridViewEdit))
            {
                Int32 cellWidth = dataGridView.Columns[e.ColumnIndex].Width;
                if ((Parent != null) && (e.X >= (cellWidth - searchButtonWidth - 1)))
                {
                    // This is the image button.  Set the MouseOver
                    bool readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, e.RowIndex, e.ColumnIndex);
                    if (!readOnly)
                    {
                        // Records which row's button is pressed. The lookup opens only if the
                        // release happens on the same row, inside the button zone.
                        mouseButtonDown = e.RowIndex;
                    }
                }
            }


            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            OnMouseUpWrapper(e, this.DataGridView);
        }

        public void OnMouseUpWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {

            // The base handler runs first. The lookup is then entered through the grid, not the
            // cell.
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && dataGridView != null && (dataGridView is BDataGridViewEdit))
            {
                // Determine if the mouse was raised within the boundaries o the mouse
                if (mouseButtonDown == e.RowIndex)
                {
                    // No lookup is started from the new row.
                    if (dataGridView.CurrentCell == null || dataGridView.NewRowIndex != dataGridView.CurrentCell.RowIndex)
                    {
                        Int32 cellWidth = dataGridView.Columns[e.ColumnIndex].Width;
                        if ((Parent != null) && (e.X >= (cellWidth - searchButtonWidth - 1)))
                        {
                            // This is the image button.  Set the MouseOver
                            bool readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, e.RowIndex, e.ColumnIndex);
                            if (!readOnly)
                            {
                                (dataGridView as BDataGridViewEdit).EnterInLookupMode();
                            }

                        }
                    }
                }
            }
            // Always reset, even when the release falls outside the button, so the pressed look
            // never sticks.
            mouseButtonDown = -1;
        }

        void DrawColorOverButton(Graphics graphics, Rectangle buttonArea, Color buttonColor)
        {
            using (SolidBrush b = new SolidBrush(buttonColor))
            {
                // Put the proper cutouts around the image...we want it to look like a button
                Int32 padding = 4;
                // Inset by 4 pixels on each side, so a 24 by 20 button gets a 16 by 12 color area,
                // outlined one pixel outside in a lighter shade.
                Rectangle colorBounds = new Rectangle(buttonArea.X + padding,
                    buttonArea.Y + padding,
                    buttonArea.Width - (padding * 2),
                    buttonArea.Height - (padding * 2));
                graphics.FillRectangle(b, colorBounds);

                using (Pen p = new Pen(ControlPaint.LightLight(buttonColor)))
                {
                    graphics.DrawRectangle(p,
                        colorBounds.X - 1,
                        colorBounds.Y - 1,
                        colorBounds.Width + 1,
                        colorBounds.Height + 1);
                }
            }
        }

        void DrawImageOnButton(Graphics graphics, Image image,
            ref Rectangle clipBounds, ref Rectangle cellBounds, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, ref Rectangle buttonArea,
            DataGridView dataGridView, bool readOnly)
        {
            Rectangle tempCellBounds = Rectangle.Empty;
            Rectangle itemSize = new Rectangle();
            Rectangle itemBounds = new Rectangle(0, 0, cellBounds.Width, cellBounds.Height);
            Rectangle cb = new Rectangle(0, 0, clipBounds.Width, clipBounds.Height);
            tempCellBounds = itemBounds;
            Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);
            tempCellBounds.X += borderWidths.X;
            tempCellBounds.Y += borderWidths.Y;
            tempCellBounds.Height -= borderWidths.Height;
            tempCellBounds.Width -= borderWidths.Width;
            // The visible part of the image is limited to the cell's inner size. The image itself
            // is centered on the button using its full size.
            itemSize.Width = Math.Min(image.Width, tempCellBounds.Width);
            itemSize.Height = Math.Min(image.Height, tempCellBounds.Height);
            itemSize.X = tempCellBounds.X + ((tempCellBounds.Width - itemSize.Width) / 2);
            itemSize.Y = tempCellBounds.Y + ((tempCellBounds.Height - itemSize.Height) / 2);

            Rectangle imgLocation = new Rectangle(buttonArea.X, buttonArea.Y, image.Width, image.Height);
            imgLocation.X = (buttonArea.Width / 2) + buttonArea.X - (image.Width / 2);
            imgLocation.Y = (buttonArea.Height / 2) + buttonArea.Y - (image.Height / 2);
            // A read-only cell or a disabled grid gets the grayed image on the button's back
            // color.
            if (!readOnly && dataGridView.Enabled)
            {
                graphics.DrawImage(image, imgLocation, new Rectangle(0, 0, itemSize.Width, itemSize.Height), GraphicsUnit.Pixel);
            }
            else
            {
                ControlPaint.DrawImageDisabled(graphics, image, imgLocation.X, imgLocation.Y, BControlColors.ButtonBackColor);
            }
        }

        void DrawDefaultButtonWithButtonState(Graphics graphics, Int32 rowIndex, Rectangle buttonArea, DataGridView dataGridView, bool readOnly)
        {
            // Case down to see what way i can draw the button
            PushButtonState pushButtonState;
            // Disabled wins over pressed, pressed over hot, and hot over normal. The state is
            // tracked per row index, so only the button on the matching row changes.
            if (readOnly || (dataGridView != null && !dataGridView.Enabled))
            {
                pushButtonState = PushButtonState.Disabled;
            }
            else if (mouseButtonDown == rowIndex)
            {
                pushButtonState = PushButtonState.Pressed;
            }
            else if (mouseOver == rowIndex)
            {
                pushButtonState = PushButtonState.Hot;
            }
            else
            {
                pushButtonState = PushButtonState.Normal;
            }

            // Paint the button onto the form based on the state that the button is currently in
            ButtonRenderer.DrawButton(graphics, buttonArea, pushButtonState);
        }

        #endregion
    }
}
