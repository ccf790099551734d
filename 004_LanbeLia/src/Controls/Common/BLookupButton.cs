/*
 * Links a text box to a table of values: it checks what the user typed against that table and
 * opens a search dialog so a row can be picked into the box. Setting ResultControl wires Ctrl+F in
 * the box to a click, mirrors the box's Enabled and ReadOnly state onto the button, and attaches
 * the button to the owning BRALANORForm's CommitControlData event. When the form commits the box,
 * the value passes through ValidateValue, PerformValidation and IsValidValue, and
 * InvalidLookupAction decides whether an unknown value is accepted, flagged, prompted for or
 * looked up. A click or Ctrl+F runs DoLookup, or DoDataSetLookup for an in-memory table, which
 * writes the chosen field into the box and raises RecordLoaded or RecordCleared. The flags
 * loadingRecord, clearInvalidResults, inLookup, isDirty and hitControlF are shared by these paths
 * so that writing into the box does not set off another validation, and so that a cancelled Ctrl+F
 * lookup is validated again on the next commit.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Interfaces;
using LanbeLia.Properties;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Security.User;
using MelveTor.Tools;
using MelveTor.TableViewInformation;

#endregion

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A lookup value can come from three sources: a database table resolved through TableName and
    /// TableViewInformation, a DataTable supplied by the GetCustomDataSet callback, or a row
    /// returned by GetDataRowOverride during validation.
    /// </summary>
    public class BLookupButton : BButton
    {
        #region Events

        /// <summary>
        /// Raised by OnRecordLoaded only after ValidateRecordLoaded has accepted the row. This
        /// happens when PerformValidation finds the typed value, or when DoLookup or
        /// DoDataSetLookup applies a selected row.
        /// </summary>
        [Category("Lookup")]
        [Description("Occurs when a valid value is entered into the ResultControl by the user or the LookupButton.")]
        public event RecordLoadedEventHandler RecordLoaded;

        /// <summary>
        /// Invoked as a delegate whose bool result is read directly, so with several subscribers
        /// only the last one's return value decides. A false result makes OnRecordLoaded put the
        /// previous text back and skip RecordLoaded.
        /// </summary>
        [Category("Lookup")]
        [Description("Occurs when a record has been loaded and you want to verify that it is a valid value that was selected.")]
        public event ValidateRecordLoadedEventHandler ValidateRecordLoaded;

        /// <summary>
        /// Raised when a valid but empty value is committed, when a lookup ends with no selected
        /// row, and when ClearInvalidResultControl blanks an invalid value.
        /// </summary>
        [Category("Lookup")]
        [Description("Occurs when the LookupButton clears an invalid value out of the ResultControl.")]
        public event EventHandler RecordCleared;

        /// <summary>
        /// ValidateValue calls each subscriber in turn with the same event args. Any subscriber
        /// that sets ShouldClearValue turns the validation result to false.
        /// </summary>
        [Category("Lookup")]
        [Description("Occurs when the validation of the record fails. Handle this in order to do additional work to help correct the mistake.")]
        public event EventHandler<RecordValidationFailedEventArgs> RecordValidationFailed;

        /// <summary>
        /// DoLookup forwards these subscribers to the TableViewInformationHelper it creates. When
        /// there are none, the helper uses the handler held by TableViewInformation instead.
        /// </summary>
        [Category("Lookup")]
        [Description("Occurs when the user clicks the 'edit' button on the results window.")]
        public event EditRecordRequest EditRecordRequested;

        #endregion
        #region Fields

        /// <summary>
        /// Applies only when UseCustomDataTable is false. In that case IsValidValue also requires
        /// OnIsValidValue to set its isValid argument to true.
        /// </summary>
        private bool _PerformAdditionalCustomValidation;
        /// <summary>
        /// Receives the button, the typed text, the row found (by ref, so it can be replaced) and
        /// an isValid flag (by ref). Returning false rejects the value outright.
        /// </summary>
        private OnIsValidValueDelegate _OnIsValidValue;
        /// <summary>
        /// Expected to be filled by the GetCustomDataSet callback. It is then filtered with
        /// DataTable.Select during validation and shown in DataSetSearchDialog during a lookup.
        /// </summary>
        private DataTable _CustomResultsDataTable;
        private bool _UseCustomDataTable;
        private IEnumerable<string> _CustomDataTableHiddenColumns;
        private bool _UseLastSortIndexForLookup;
        private TextBoxBase _ResultControl;
        /// <summary>
        /// Defaults to asking the user whether to search when a committed value is not found.
        /// </summary>
        private InvalidLookupAction _InvalidLookupAction = InvalidLookupAction.PromptLookup;
        /// <summary>
        /// When true, a successful IsValidValue overwrites the box text with the value exactly as
        /// stored. For example, "abc" typed becomes "ABC" if the row holds "ABC".
        /// </summary>
        private bool _CorrectCase = true;
        /// <summary>
        /// Kept in step with _TableViewInformation by the TableName and TableViewInformation
        /// setters.
        /// </summary>
        private string _TableName;
        private TableViewInformationBase _TableViewInformation;
        /// <summary>
        /// A 14x14 icon that OnPaint draws centred, and that Dispose releases.
        /// </summary>
        private Image searchImage = Resource.srch_14x14;
        private string _ResultField;
        /// <summary>
        /// Replaced at runtime by the resolver built in the constructor. A null result makes
        /// PerformValidation accept any value.
        /// </summary>
        private GetConnectionInformationDelegate _GetConnectionInformationDelegate;
        private GetLookupWhereClauseDelegate _GetLookupWhereClause;
        private OnLookingUpDelegate _OnLookingUp;
        private OnPerformCustomLookupDelegate _OnPerformCustomLookup;
        private GetCustomDataSetDelegate _GetCustomDataSet;
        private GetLookupFieldsDelegate _GetLookupFields;
        /// <summary>
        /// Set to true once a BRALANORForm has been found, and never reset in this class. Until
        /// then, OnInvalidated retries the subscription on every invalidation.
        /// </summary>
        private bool subscribedToParentChange;
        /// <summary>
        /// True while ClearInvalidResultControl blanks the box. The commit handler and nested clear
        /// calls return early while it is set.
        /// </summary>
        private bool clearInvalidResults;
        /// <summary>
        /// True while a lookup writes the chosen value into the box, so the commit handler ignores
        /// that programmatic change.
        /// </summary>
        private bool loadingRecord;
        /// <summary>
        /// Guards DoLookup against re-entry, and stops the commit handler from validating while a
        /// lookup dialog is open.
        /// </summary>
        private bool inLookup;
        /// <summary>
        /// Set when a Ctrl+F lookup is cancelled. It forces the next commit to validate even if the
        /// text has not changed, and it is cleared after that validation.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Set by Ctrl+F in the box and cleared by OnClick after DoLookup returns. While set, it
        /// changes the security check, cancel handling and focus advance.
        /// </summary>
        internal bool hitControlF;
        /// <summary>
        /// Makes OnCreateControl apply the GUI scale factor only once, even if the handle is
        /// created again.
        /// </summary>
        private bool alreadyResized;
        /// <summary>
        /// The form whose CommitControlData event was last subscribed to, remembered so that
        /// Dispose can detach from it.
        /// </summary>
        private BRALANORForm formSubscribedTo;

        #endregion
        #region Properties

        /// <summary>
        /// Like most setters here, it only stores the value. Nothing reacts to a change until the
        /// next validation reads it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PerformAdditionalCustomValidation
        {
            get { return _PerformAdditionalCustomValidation; }
            set
            {
                if (_PerformAdditionalCustomValidation == value)
                    return;
                _PerformAdditionalCustomValidation = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual OnIsValidValueDelegate OnIsValidValue
        {
            get { return _OnIsValidValue; }
            set
            {
                if (_OnIsValidValue == value)
                    return;
                _OnIsValidValue = value;
            }
        }

        /// <summary>
        /// Not read directly by the lookup. Validation and DoLookup first call GetCustomDataSet,
        /// which must leave a non-null table here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable CustomResultsDataTable
        {
            get { return _CustomResultsDataTable; }
            set
            {
                if (_CustomResultsDataTable == value)
                    return;
                _CustomResultsDataTable = value;
            }
        }

        /// <summary>
        /// Switches IsValidValue, PerformValidation and DoLookup from database queries to searching
        /// _CustomResultsDataTable. It also lets DoLookup run without a TableViewInformation.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseCustomDataTable
        {
            get { return _UseCustomDataTable; }
            set
            {
                if (_UseCustomDataTable == value)
                    return;
                _UseCustomDataTable = value;
            }
        }

        /// <summary>
        /// Passed to DataSetSearchDialog for custom-table lookups, and not used by the database
        /// path.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<string> CustomDataTableHiddenColumns
        {
            get { return _CustomDataTableHiddenColumns; }
            set
            {
                if (_CustomDataTableHiddenColumns == value)
                    return;
                _CustomDataTableHiddenColumns = value;
            }
        }

        public override string Text
        {
            // Always reports empty text, whatever the setter has stored in the base control.
            get { return string.Empty; }
            set { base.Text = value; }
        }

        [Category("Lookup")]
        [Description("This will make the lookup results use the last remembered sort index for the first column in the results (This should rarely be used).")]
        [DefaultValue(false)]
        public bool UseLastSortIndexForLookup
        {
            // Read by DoLookup only when TableInformationDictionary has an entry for TableName.
            get { return _UseLastSortIndexForLookup; }
            set
            {
                if (_UseLastSortIndexForLookup == value)
                    return;
                _UseLastSortIndexForLookup = value;
            }
        }

        [Category("Lookup")]
        [Description("The control to place the result of the lookup into")]
        public TextBoxBase ResultControl
        {
            get { return _ResultControl; }
            // The old box loses its key, enabled, read-only and commit hooks before the new box
            // gets them, so events from a replaced box never reach this button.
            set
            {
                if (_ResultControl == value)
                    return;
                if (_ResultControl != null)
                {
                    _ResultControl.KeyDown -= control_KeyDown;
                    _ResultControl.EnabledChanged -= _ResultControl_EnabledChanged;
                    _ResultControl.ReadOnlyChanged -= _ResultControl_ReadOnlyChanged;
                    SubscribeToCommitControlData(false);
                }
                _ResultControl = value;
                if (_ResultControl != null)
                {
                    // Each handler is removed before it is added, so it is attached at most once.
                    _ResultControl.KeyDown -= control_KeyDown;
                    _ResultControl.KeyDown += control_KeyDown;
                    Enabled = _ResultControl.Enabled;
                    _ResultControl.EnabledChanged -= _ResultControl_EnabledChanged;
                    _ResultControl.EnabledChanged += _ResultControl_EnabledChanged;
                    _ResultControl.ReadOnlyChanged -= _ResultControl_ReadOnlyChanged;
                    _ResultControl.ReadOnlyChanged += _ResultControl_ReadOnlyChanged;
                    // ReadOnly is copied after Enabled. Later changes to the box's Enabled are
                    // combined with this ReadOnly value in _ResultControl_EnabledChanged.
                    ReadOnly = _ResultControl.ReadOnly;
                    SubscribeToCommitControlData(true);
                    // Inside a BToggleTextBox, the button's Visible is linked to the box's
                    // Visible, so the button shows and hides with the box.
                    if (_ResultControl.Parent != null && _ResultControl.Parent is BToggleTextBox)
                    {
                        ControlTools.AddObjectLink(this, "Visible", "Visible", _ResultControl);
                    }
                }
            }
        }

        [Category("Lookup")]
        [Description("The name of the table in the TableViewInformationManager used to perform the lookup")]
        public string TableName
        {
            get { return _TableName; }
            // A non-null name reloads _TableViewInformation from the manager. Setting null keeps
            // the previously loaded view information.
            set
            {
                if (_TableName == value)
                    return;
                _TableName = value;
                if (_TableName != null)
                {
                    _TableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(_TableName);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TableViewInformationBase TableViewInformation
        {
            get { return _TableViewInformation; }
            // Copies the table name across without asking the manager again, so TableName and
            // TableViewInformation stay consistent.
            set
            {
                if (_TableViewInformation == value)
                    return;
                _TableViewInformation = value;
                if (_TableViewInformation != null)
                { 
                    _TableName = _TableViewInformation.TableName;
                }
            }
        }

        [Category("Lookup")]
        [Description("The name of the field to use as the result.")]
        public string ResultField
        {
            get { return _ResultField; }
            set
            {
                if (_ResultField == value)
                    return;
                _ResultField = value;
            }
        }

        [Category("Lookup")]
        [Description("The action to take if an invalid value is entered into the ResultControl.")]
        public InvalidLookupAction InvalidLookupAction
        {
            get { return _InvalidLookupAction; }
            // Read by PerformValidation and PromptLookup. The Strict variants make a failed or
            // declined lookup reject the commit, and they make a lookup with no selection clear
            // the box.
            set
            {
                if (_InvalidLookupAction == value)
                    return;
                _InvalidLookupAction = value;
            }
        }

        [Category("Lookup")]
        [Description("Indicates whether to update the value in ResultControl to match the string casing found in the Database.")]
        public bool CorrectCase
        {
            get { return _CorrectCase; }
            set
            {
                if (_CorrectCase == value)
                    return;
                _CorrectCase = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetConnectionInformationDelegate GetConnectionInformationDelegate
        {
            get { return _GetConnectionInformationDelegate; }
            // A null result makes PerformValidation accept any value. It also makes IsValidValue
            // fail for database lookups.
            set
            {
                if (_GetConnectionInformationDelegate == value)
                    return;
                _GetConnectionInformationDelegate = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupWhereClauseDelegate GetLookupWhereClause
        {
            get { return _GetLookupWhereClause; }
            // An extra filter used in three ways. PerformValidation ANDs it to the key condition,
            // IsValidValue adds it as an IN subquery, and DoLookup uses it in place of the view's
            // WhereClause while the dialog is open.
            set
            {
                if (_GetLookupWhereClause == value)
                    return;
                _GetLookupWhereClause = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnLookingUpDelegate OnLookingUp
        {
            get { return _OnLookingUp; }
            // Called at the start of a database or custom-table lookup. Returning false cancels
            // the lookup before any dialog is shown.
            set
            {
                if (_OnLookingUp == value)
                    return;
                _OnLookingUp = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnPerformCustomLookupDelegate OnPerformCustomLookup
        {
            get { return _OnPerformCustomLookup; }
            // Replaces the built-in search call. It receives the helper with the edit handlers
            // already attached, and its result is handled like the built-in one.
            set
            {
                if (_OnPerformCustomLookup == value)
                    return;
                _OnPerformCustomLookup = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetCustomDataSetDelegate GetCustomDataSet
        {
            get { return _GetCustomDataSet; }
            // Must return true and leave a non-null CustomResultsDataTable. Otherwise validation
            // and lookup both fail.
            set
            {
                if (_GetCustomDataSet == value)
                    return;
                _GetCustomDataSet = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupFieldsDelegate GetLookupFields
        {
            get { return _GetLookupFields; }
            // The returned names become the only fields shown in the results. DoLookup saves the
            // show state first and restores it on every exit it reaches after this point.
            set
            {
                if (_GetLookupFields == value)
                    return;
                _GetLookupFields = value;
            }
        }

        /// <summary>
        /// Used only by PerformValidation, and only when UseCustomDataTable is false. IsValidValue
        /// still queries the database.
        /// </summary>
        public Func<string, DataRow> GetDataRowOverride { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The designer gets only the paint styles and the default size. The connection resolver is
        /// installed only at runtime.
        /// </summary>
        public BLookupButton()
        {
            // Set Styles
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            TabStop = false;
            // Set default size
            Size = new Size(24, 21);

            // Exit if in design mode
            if (ControlTools.DesignMode()) return;

            // Resolution order: the view information's own delegate, then its
            // ConnectionInformation, then the TableInformationDictionary entry for TableName, and
            // finally the application's default database settings.
            _GetConnectionInformationDelegate =
                () =>
                {
                    if (TableViewInformation != null)
                    {
                        if (TableViewInformation.ConnectionInformationDelegate != null)
                            return TableViewInformation.ConnectionInformationDelegate();
                        if (TableViewInformation.ConnectionInformation != null)
                            return TableViewInformation.ConnectionInformation;
                    }

                    if (!string.IsNullOrEmpty(TableName) && ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
                        return ApplicationGlobal.TableInformationDictionary[TableName].ConnectionInformation;

                    return ApplicationGlobal.DatabaseSettings.ConnectionInformation;
                };
        }

        #endregion

        #region Overrides

        /// <summary>
        /// FindForm returns null until the button is placed on a form. Retrying here lets a button
        /// created before it was parented still reach its form's commit event.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            if (!subscribedToParentChange)
                SubscribeToCommitControlData(true);
            base.OnInvalidated(e);
        }

        /// <summary>
        /// Centres the 14-pixel icon by integer division. For the default 24x21 size this gives x =
        /// 12 - 7 = 5 and y = 10 - 7 = 3.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {

            base.OnPaint(pe);

            var xPosition = Width / 2 - 7;
            var yPosition = Height / 2 - 7;

            // A disabled or read-only button draws the icon greyed, which matches OnClick ignoring
            // clicks while read-only.
            if (Enabled && !ReadOnly)
                pe.Graphics.DrawImage(searchImage, xPosition, yPosition, 14, 14);
            else
                ControlPaint.DrawImageDisabled(pe.Graphics, searchImage, xPosition, yPosition, SystemColors.Control);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the form's commit event before disposing, so a disposed button is no
            // longer called during commits.
            UnSubscribeFromCommitControlData();
            if (searchImage != null)
            {
                searchImage.Dispose();
                searchImage = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (DesignMode)
                return;
            ControlTools.RecordAction(this, "EnabledChanged NEW VALUE = " + Enabled);
        }

        /// <summary>
        /// Read-only buttons ignore clicks. Clearing hitControlF after DoLookup keeps the Ctrl+F
        /// state tied to the lookup it started.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (DesignMode)
                return;
            if (ReadOnly)
                return;
            base.OnClick(e);
            DoLookup();
            hitControlF = false;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (DesignMode)
                return;
            // Scales the size only when the font is at its default size. For example, with a scale
            // factor of 1.25, 24x21 becomes 30x26, because 26.25 is truncated.
            if (!alreadyResized && Font.Size == ControlTools.defaultFontSize)
            {
                var width = (int)(Width * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                var height = (int)(Height * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                Size = new Size(width, height);
                alreadyResized = true;
            }
            // Subscribing again here covers buttons whose form was not yet available when
            // ResultControl was set.
            SubscribeToCommitControlData(true);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!ControlTools.DesignMode())
            {
                // A hidden button detaches from the form's commit event, so the value is not
                // validated while the button is invisible. Showing the button attaches it again.
                if (Visible)
                    SubscribeToCommitControlData(true);
                else
                    SubscribeToCommitControlData(false);
            }
            base.OnVisibleChanged(e);
        }

        #endregion

        #region Events

        /// <summary>
        /// Attached to the box's KeyDown. Ctrl+F marks the key as handled and goes through OnClick,
        /// so the read-only check and DoLookup apply just as they do for a mouse click.
        /// </summary>
        public void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                e.Handled = true;
                hitControlF = true;
                // simulate a click
                InvokeOnClick(this, new EventArgs());
            }
        }

        private void _ResultControl_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Keeps the button read-only whenever the box is. OnClick and OnPaint both check this
            // value.
            ReadOnly = _ResultControl.ReadOnly;
        }

        private void _ResultControl_EnabledChanged(object sender, EventArgs e)
        {
            // A read-only box leaves the button disabled even when the box itself is enabled.
            Enabled = _ResultControl.Enabled && !ReadOnly;
            PaintControl();
        }

        #endregion
        #region Helper Functions

        private void SubscribeToCommitControlData(bool subscribe)
        {
            // The handler is always removed first and then added back only when subscribing, so it
            // is attached at most once. When no BRALANORForm is found, nothing changes.
            var parentForm = FindForm();
            if (parentForm != null && parentForm is BRALANORForm)
            {
                formSubscribedTo = parentForm as BRALANORForm;
                subscribedToParentChange = true;
                formSubscribedTo.CommitControlData -= BLookupButton_CommitControlData;
                if (subscribe)
                    formSubscribedTo.CommitControlData += BLookupButton_CommitControlData;
            }
        }

        private void UnSubscribeFromCommitControlData()
        {
            // Only the form recorded by the last successful subscription is detached.
            if (formSubscribedTo != null)
                formSubscribedTo.CommitControlData -= BLookupButton_CommitControlData;
        }

        /// <summary>
        /// Handler for the form's commit of any control. Setting e.Cancel to true reports that the
        /// lookup value was rejected.
        /// </summary>
        private void BLookupButton_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if (loadingRecord || clearInvalidResults)
                return;
            // The form raises the event for every control, so only commits of this button's box
            // are checked.
            if (control != ResultControl)
                return;
            // Should not validate when the form is closing
            var recordControl = RecordView;
            if (recordControl != null && recordControl.ViewClosing)
                return;
            // Validates only when the value changed or a cancelled Ctrl+F lookup left isDirty set.
            // For example, committing "ABC" over "ABC" with isDirty false does nothing.
            if (!ControlManager.GetValue(control).Equals(previousValue) || isDirty)
            {
                if (!inLookup)
                {
                    var controlValue = StringTools.GetString(ControlManager.GetValue(control));
                    // Whitespace-only text is blanked, so IsValidValue treats it as an empty,
                    // valid value.
                    if (controlValue.Trim() == string.Empty)
                        ControlManager.SetValue(control, string.Empty);
                    // The previous value is passed along so that OnRecordLoaded can restore it if
                    // ValidateRecordLoaded rejects the row.
                    e.Cancel = !ValidateValue(previousValue.ToType<string>());
                    isDirty = false;
                }
            }
        }

        /// <summary>
        /// Returns the result of PerformValidation, unless the value still fails IsValidValue and a
        /// RecordValidationFailed subscriber asks to clear it. The second IsValidValue call repeats
        /// the lookup and can correct the casing again.
        /// </summary>
        public bool ValidateValue(string previousValue)
        {
            var isValid = PerformValidation(previousValue);
            if (!IsValidValue() && RecordValidationFailed != null && ResultControl != null)
            {
                var value = ControlManager.GetValue(ResultControl);
                var eventArgs = new RecordValidationFailedEventArgs(value.ToString(), previousValue);
                // Each subscriber is invoked separately so that ShouldClearValue can be checked
                // after every one of them.
                foreach (Delegate eventDelegate in RecordValidationFailed.GetInvocationList())
                {
                    eventDelegate.DynamicInvoke(this, eventArgs);
                    if (eventArgs.ShouldClearValue)
                        isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// A true result accepts the commit. The value is checked first, and a valid, non-empty
        /// value then has its row loaded so that RecordLoaded can fire.
        /// </summary>
        private bool PerformValidation(string previousValue)
        {
            // No database connection defined
            if (GetConnectionInformationDelegate() == null)
                return true;

            if (!IsValidValue())
            {
                // Nothing and Notify accept the unknown value, and Notify shows a balloon unless
                // one is already visible. The Prompt variants ask first, while the Auto variants
                // open the search at once. Only the Strict variants can return false.
                switch (InvalidLookupAction)
                {
                    case InvalidLookupAction.Nothing:
                        return true;
                    case InvalidLookupAction.Notify:
                        {
                            var tip = BalloonTip.GetBallonTip(); 
                            if (!tip.IsShowing)
                            {
                                var message = string.Format("'{0}' not found. Click this button to look it up.", ResultControl.Text);
                                tip.Format(this, BalloonTipType.MessageBalloon, "Not Found", message, BalloonAlignment.BottomRight, BalloonTipIcon.Info); 
                                tip.Show(); 
                            } 
                            return true;
                        }

                    case InvalidLookupAction.PromptLookup:
                    case InvalidLookupAction.StrictPromptLookup:
                        return PromptLookup();
                    case InvalidLookupAction.AutoLookup:
                    case InvalidLookupAction.StrictAutoLookup:
                        // For AutoLookup, a failed or cancelled search still accepts the typed
                        // value.
                        if (!DoLookup() && InvalidLookupAction == InvalidLookupAction.StrictAutoLookup)
                            return false;
                        return true;
                    default:
                        return true;
                }
            }

            // An empty value reaches this point as valid, and it is reported as a cleared record.
            if (ResultControl.Text == string.Empty)
                OnRecordCleared(EventArgs.Empty);
            else
            {
                // Load the record, because it exists
                DataRow rowInDatabase;
                if (UseCustomDataTable)
                {
                    if (GetCustomDataSet == null)
                        return false;
                    if (!GetCustomDataSet(this))
                        return false;
                    if (_CustomResultsDataTable == null)
                        return false;

                    // Single quotes are doubled for the DataTable filter syntax. For example,
                    // O'Neil in a field named Name gives the filter [Name] ='O''Neil'.
                    var rows = _CustomResultsDataTable.Select("[" + ResultField + "] ='" + ResultControl.Text.Replace("'", "''") + "'");
                    rowInDatabase = rows.Length > 0 ? rows[0] : null;
                }
                else if (GetDataRowOverride != null)
                {
                    // The override receives the raw text and decides the row. A null result simply
                    // skips RecordLoaded.
                    rowInDatabase = GetDataRowOverride(ResultControl.Text);
                }
                else
                {
                    var provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(_GetConnectionInformationDelegate().DBType);
                    // The column and value are delimited by the provider for the connection's
                    // database type. An extra clause makes the condition "(<key condition>) AND
                    // (<extra clause>)".
                    var whereClause = string.Format("{0} = {1}", provider.DelimitColumn(TableName, _ResultField),
                                                    provider.DelimitValue(ResultControl.Text));
                    if (GetLookupWhereClause != null)
                    {
                        if (!string.IsNullOrEmpty(GetLookupWhereClause()))
                            whereClause = string.Format("({0}) AND ({1})", whereClause, GetLookupWhereClause());
                    }
                    rowInDatabase = DataTools.GetDataRow(_GetConnectionInformationDelegate(), _TableName, whereClause);
                }

                // If no row comes back, the commit is still accepted but no RecordLoaded is
                // raised.
                if (rowInDatabase != null)
                    OnRecordLoaded(rowInDatabase, previousValue);
            }
            return true;
        }

        /// <summary>
        /// Returns true for an empty box, for a masked box with nothing entered, and when no
        /// TableName is set. Otherwise the value must match a row that passes the custom check and
        /// is not marked inactive. A match may rewrite the box text through CorrectCase.
        /// </summary>
        public virtual bool IsValidValue()
        {
            // No result - cool
            if (ResultControl.Text == string.Empty)
                return true;

            DataRow rowInDatabase;
            if (ResultControl is BMaskedTextBox)
            {
                var resultControl = ResultControl as BMaskedTextBox;
                if (resultControl.MaskedTextProvider == null)
                    return true;
                // LastAssignedPosition is -1 when no character has been entered in the mask, so a
                // mask-only box counts as empty.
                if (resultControl.MaskedTextProvider.LastAssignedPosition < 0)
                    return true;
            }
            if (string.IsNullOrEmpty(TableName))
                return true;

            if (UseCustomDataTable)
            {
                if (GetCustomDataSet == null)
                    return false;
                if (!GetCustomDataSet(this))
                    return false;
                if (_CustomResultsDataTable == null)
                    return false;
                var value = ResultControl.Text;
                value = value.Replace("'", "''");
                DataRow[] resultRows =
                    _CustomResultsDataTable.Select("[" + ResultField + "] ='" + value + "'");
                rowInDatabase = resultRows.Length > 0 ? resultRows[0] : null;
            }
            else
            {
                // With no connection information there is nothing to query, so the value is
                // rejected.
                var connectionInformation = GetConnectionInformationDelegate();
                if (connectionInformation == null)
                    return false;
                var provider = LorreviaProviderFactory.GetProvider(connectionInformation.DBType);
                string where = string.Format("{0} = {1}", provider.DelimitColumn(TableName, ResultField),
                                                  provider.DelimitValue(ResultControl.Text));
                var expression = string.Empty;
                if (GetLookupWhereClause != null)
                    expression = GetLookupWhereClause();
                // The extra clause is applied as a subquery on the same column. This gives "<key
                // condition> AND <column> IN (SELECT <column> FROM <table> WHERE <clause>)".
                if (!string.IsNullOrEmpty(expression))
                    where += string.Format(" AND {0} IN (SELECT {0} FROM {1} WHERE {2})",
                                           provider.DelimitColumn(TableName, ResultField), TableName, expression);
                rowInDatabase = DataTools.GetDataRow(connectionInformation, TableName, where);
            }

            // check for the case when a row does not exist in a one-to-one situation
            if (!UseCustomDataTable && PerformAdditionalCustomValidation)
            {
                // isValid starts false, so the delegate must set it to true. The delegate may also
                // supply a row through ref, but a null row is still rejected below.
                var isValid = false;
                if (OnIsValidValue != null && !OnIsValidValue(this, ResultControl.Text, ref rowInDatabase, ref isValid))
                    return false;
                if (!isValid)
                    return false;
            }

            // the lookup field you are looking for does not exist
            if (rowInDatabase == null)
                return false;

            // see if this row is hidden
            var inactiveFieldName = string.Empty;
            // Rows whose configured inactive column is true are rejected, just like missing rows.
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
                inactiveFieldName = ApplicationGlobal.TableInformationDictionary[TableName].InactiveFieldName;
            if (!string.IsNullOrEmpty(inactiveFieldName))
            {
                if (rowInDatabase.Table.Columns.Contains(inactiveFieldName) && rowInDatabase[inactiveFieldName].ToType<bool>())
                    return false;
            }

            // Correct the case to match what it is in the database
            if (CorrectCase && !ResultControl.Text.Equals(rowInDatabase[ResultField].ToString()))
                ResultControl.Text = rowInDatabase[ResultField].ToString();
            return true;
        }

        /// <summary>
        /// Blanks the box only if its value is invalid. The clearInvalidResults flag stops the
        /// commit handler and nested calls from validating the blanked text.
        /// </summary>
        private void ClearInvalidResultControl()
        {
            //prevents infinite boo boo when validating an invalid result control in 
            //the lookup button link control events.
            if (IsValidValue()) return;

            if (clearInvalidResults)
                return;

            // Should not validate when the form is closing
            var recordControl = RecordView;
            if (recordControl != null && recordControl.ViewClosing)
                return;

            clearInvalidResults = true;
            // Controls that expose an EditMode property are put in edit mode while the text is
            // written and taken out of it afterwards. This same pattern is used wherever the box
            // text is set during a lookup.
            Type tt = _ResultControl.GetType();
            PropertyInfo piEditMode = tt.GetProperty("EditMode");
            if (piEditMode != null)
                piEditMode.SetValue(_ResultControl, true, null);
            _ResultControl.Text = string.Empty;
            if (piEditMode != null)
                piEditMode.SetValue(_ResultControl, false, null);
            OnRecordCleared(EventArgs.Empty);
            clearInvalidResults = false;
        }

        /// <summary>
        /// Asks the user whether to search. With Yes, a failed search is accepted unless a Strict
        /// action is set; with No, only the Strict actions reject the value.
        /// </summary>
        public virtual bool PromptLookup()
        {
            var message = string.Format("'{0}' not found. Would you like to look it up?", ResultControl.Text);
            var result = BMessageBox.Show(message, ResultControl.Text + " Not Found", MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                if (!DoLookup() && (InvalidLookupAction == InvalidLookupAction.StrictAutoLookup || InvalidLookupAction == InvalidLookupAction.StrictPromptLookup))
                    return false;
            }
            else if (InvalidLookupAction == InvalidLookupAction.StrictAutoLookup || InvalidLookupAction == InvalidLookupAction.StrictPromptLookup)
                return false;
            return true;
        }

        /// <summary>
        /// Returns true after a selection has been applied, or at once if a lookup is already
        /// running. Security refusal, missing table information, an OnLookingUp veto, cancelling,
        /// no selection or view edit restrictions all return false.
        /// </summary>
        public bool DoLookup()
        {
            //Check to see if the control's (if the button as a security requirement) security means that the user can do anything to it.
            if (!CheckSecurity(ResultControl))
                return false;
            
            // A database lookup needs both TableName and TableViewInformation. A custom-table
            // lookup needs only TableName.
            if (TableName == null || (_TableViewInformation == null && !UseCustomDataTable))
                return false;

            // A nested call, for example from validation during a lookup, returns true without
            // opening a second dialog.
            if (inLookup)
                return true;

            inLookup = true;
            try
            {
                var oldValue = string.Empty;
                if (ResultControl != null)
                    oldValue = ResultControl.Text;
                TableInformation table = null;
                if (OnLookingUp != null && !OnLookingUp(this))
                {
                    inLookup = false;
                    return false;
                }

                var oldWhereClause = string.Empty;
                var fieldsToHide = new List<string>();
                TableViewInformationHelper tableViewInformationHelper;
                // The custom-table branch returns from inside the try block, so the finally block
                // still clears inLookup.
                if (UseCustomDataTable)
                {
                    if (GetCustomDataSet == null)
                        return false;
                    if (!GetCustomDataSet(this))
                        return false;
                    if (_CustomResultsDataTable == null)
                        return false;
                    return DoDataSetLookup();
                }
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
                    table = ApplicationGlobal.TableInformationDictionary[TableName];

                tableViewInformationHelper = new TableViewInformationHelper(_TableViewInformation);
                // The button's own EditRecordRequested subscribers take precedence. The view
                // information's handler is used only when the button has none.
                if (EditRecordRequested != null)
                {
                    // Resets any edit record requested delegate so that we don't repeatedly add the same one.
                    tableViewInformationHelper.EditRecordRequested -= EditRecordRequested;
                    tableViewInformationHelper.EditRecordRequested += EditRecordRequested;
                }
                else if(TableViewInformation.EditRecordRequested != null)
                {
                    // Resets any edit record requested delegate so that we don't repeatedly add the same one.
                    tableViewInformationHelper.EditRecordRequested -= TableViewInformation.EditRecordRequested;
                    tableViewInformationHelper.EditRecordRequested += TableViewInformation.EditRecordRequested;
                }
                // From here on, every exit restores this where clause and, if fields were
                // narrowed, the saved show state.
                oldWhereClause = TableViewInformation.WhereClause;
                if (GetLookupWhereClause != null)
                {
                    // The lookup clause replaces the view's clause rather than adding to it. An
                    // inactive-row filter is then appended when the inactive field is an index
                    // column and the user's per-table setting does not turn hiding off.
                    TableViewInformation.WhereClause = GetLookupWhereClause();
                    if (!String.IsNullOrEmpty(TableViewInformation.InactiveFieldName) &&
                        TableViewInformation.TableInformation.IndexColumns.ContainsKey(TableViewInformation.InactiveFieldName))
                    {
                        var hideInactiveRows = true;
                        // When the user has no setting for this table, inactive rows are hidden by
                        // default.
                        if (ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable.ContainsKey(TableViewInformation.TableName))
                            hideInactiveRows = ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[TableViewInformation.TableName].ToType<bool>();

                        if (hideInactiveRows)
                        {
                            var provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
                            // For example, a clause "Region = 1" becomes "( Region = 1) AND "
                            // followed by the view's inactive clause.
                            if (!string.IsNullOrEmpty(_TableViewInformation.WhereClause))
                                _TableViewInformation.WhereClause = "( " + _TableViewInformation.WhereClause + ") AND ";
                            _TableViewInformation.WhereClause += _TableViewInformation.GetInactiveWhereClause();
                        }
                    }
                }

                if (GetLookupFields != null)
                {
                    fieldsToHide = GetLookupFields();
                    if (fieldsToHide.Count > 0)
                    {
                        // The current show flags are saved before all fields are hidden, so that
                        // RestoreShowFieldState can bring them back after the dialog.
                        _TableViewInformation.SaveShowFieldState();
                        _TableViewInformation.ToggleAllShowFields(false);
                        foreach (var fieldToShow in fieldsToHide)
                            _TableViewInformation.ToggleFieldShowState(fieldToShow, true);
                    }
                }

                SearchResultsReturnType tableViewInformationResults;
                if (OnPerformCustomLookup != null)
                    tableViewInformationResults = OnPerformCustomLookup(this, tableViewInformationHelper);
                else
                {

                    tableViewInformationHelper.AllowIndexChange = true;
                    // Without TableInformation, the search starts from ResultField and the typed
                    // text. With UseLastSortIndexForLookup, it starts from the table's remembered
                    // sort field and value, with automatic reset turned off during the call.
                    // Otherwise GetRecordKey decides whether a record key is passed.
                    if (table == null)
                        tableViewInformationResults = tableViewInformationHelper.DoLookup(ResultField, ResultControl.Text);
                    else if (ResultControl == null)
                    {
                        if (UseLastSortIndexForLookup)
                        {
                            table.ResetSortValueAfterLookup = false;
                            tableViewInformationResults = tableViewInformationHelper.DoLookup(table.SortField, table.SortValue, ResultField, string.Empty);
                            table.ResetSortValueAfterLookup = true;
                        }
                        else
                            tableViewInformationResults = tableViewInformationHelper.DoLookup(ResultField, string.Empty);
                    }
                    else
                    {
                        if (UseLastSortIndexForLookup)
                        {
                            table.ResetSortValueAfterLookup = false;
                            tableViewInformationResults = tableViewInformationHelper.DoLookup(table.SortField, table.SortValue, ResultField, ResultControl.Text);
                            table.ResetSortValueAfterLookup = true;
                        }
                        else
                        {
                            var recordKey = GetRecordKey();
                            if (recordKey == null)
                                tableViewInformationResults = tableViewInformationHelper.DoLookup(ResultField, ResultControl.Text);
                            else
                                tableViewInformationResults = tableViewInformationHelper.DoLookup(ResultField, ResultControl.Text, recordKey);
                        }
                    }
                }

                // When a Ctrl+F lookup is cancelled, the box is left in edit mode and isDirty is
                // set, so the next commit validates the text even if it has not changed.
                if (tableViewInformationResults.UserCancelledSearch)
                {
                    // Hit the F keyboard shortcut for lookup
                    if (hitControlF)
                    {
                        if (_ResultControl != null)
                        {
                            Type tt = _ResultControl.GetType();
                            PropertyInfo piEditMode = tt.GetProperty("EditMode");
                            if (piEditMode != null)
                                piEditMode.SetValue(_ResultControl, true, null);
                        }
                        isDirty = true;
                    }
                    TableViewInformation.WhereClause = oldWhereClause;
                    if (fieldsToHide.Count > 0)
                        _TableViewInformation.RestoreShowFieldState();
                    return false;
                }
                // With no selection, the Strict actions also clear an invalid value from the box.
                if (!tableViewInformationResults.RecordSelected)
                {
                    if (InvalidLookupAction == InvalidLookupAction.StrictAutoLookup || InvalidLookupAction == InvalidLookupAction.StrictPromptLookup)
                        ClearInvalidResultControl();
                    TableViewInformation.WhereClause = oldWhereClause;
                    if (fieldsToHide.Count > 0)
                        _TableViewInformation.RestoreShowFieldState();
                    return false;
                }

                var view = RecordView;
                // A view in Edit mode discards the selection when it needs its Edit button and
                // that was not clicked, or when Add edit-mode security fails.
                if (view != null && view.RecordEditMode == RecordEditMode.Edit)
                {
                    if (view.ViewRequiresEditButtonToEdit && !view.UserClickedEditButton)
                    {
                        TableViewInformation.WhereClause = oldWhereClause;
                        if (fieldsToHide.Count > 0)
                            _TableViewInformation.RestoreShowFieldState();
                        return false;
                    }
                    if (!view.CheckEditModeSecurity(RecordEditMode.Add, true))
                    {
                        TableViewInformation.WhereClause = oldWhereClause;
                        if (fieldsToHide.Count > 0)
                            _TableViewInformation.RestoreShowFieldState();
                        return false;
                    }
                }
                // Setting the box text below can raise the form's commit. loadingRecord makes that
                // handler ignore it.
                loadingRecord = true;
                if (_ResultControl != null)
                {
                    Type tt = _ResultControl.GetType();
                    PropertyInfo piEditMode = tt.GetProperty("EditMode");
                    if (piEditMode != null)
                        piEditMode.SetValue(_ResultControl, true, null);
                    if (tableViewInformationResults.SelectedRow != null)
                    {
                        // The text is truncated to the box's MaxLength. For example, "ABCDEFG"
                        // with a MaxLength of 5 becomes "ABCDE".
                        var mText = tableViewInformationResults.SelectedRow[_ResultField].ToString();
                        if (mText.Length > _ResultControl.MaxLength)
                        {
                            mText = mText.Substring(0, _ResultControl.MaxLength);
                        }
                        _ResultControl.Text = mText;
                    }
                    else
                        _ResultControl.Text = string.Empty;
                    if (piEditMode != null)
                    {
                        // BTextBox's IgnorePadding is forced to true while edit mode ends, and
                        // then its earlier value is restored.
                        var bIgnorePadding = false;
                        if (_ResultControl is BTextBox)
                        {
                            bIgnorePadding = (_ResultControl as BTextBox).IgnorePadding;
                            (_ResultControl as BTextBox).IgnorePadding = true;
                        }
                        piEditMode.SetValue(_ResultControl, false, null);
                        if (_ResultControl is BTextBox)
                            (_ResultControl as BTextBox).IgnorePadding = bIgnorePadding;
                    }
                }
                loadingRecord = false;
                // The old text travels with RecordLoaded so that a rejecting validator can put it
                // back. A null selected row means the field was cleared.
                if (tableViewInformationResults.SelectedRow != null)
                    OnRecordLoaded(tableViewInformationResults.SelectedRow, oldValue);
                else
                    OnRecordCleared(EventArgs.Empty);
                TableViewInformation.WhereClause = oldWhereClause;
                if (fieldsToHide.Count > 0)
                    _TableViewInformation.RestoreShowFieldState();
            }
            finally
            {
                // Always cleared, even after an early return or an exception, so later lookups are
                // not blocked.
                inLookup = false;
            }
            return true;
        }

        /// <summary>
        /// Returns null here. A subclass that returns a key makes DoLookup use the search overload
        /// that takes a record key.
        /// </summary>
        public virtual object GetRecordKey()
        {
            return null;
        }

        /// <summary>
        /// Runs the custom-table search in DataSetSearchDialog and maps its outcome onto a
        /// SearchResultsReturnType, so that the cancel, no-selection, edit-mode and apply steps
        /// match DoLookup. No where clause or field state needs restoring on this path.
        /// </summary>
        private bool DoDataSetLookup()
        {
            using (var dataRowSearchDialog = new DataSetSearchDialog(_CustomResultsDataTable, ResultControl.Text, ResultField, _CustomDataTableHiddenColumns))
            {
                dataRowSearchDialog.ShowDialog();
                // The dialog is hidden and pending messages are processed before the results are
                // acted on.
                dataRowSearchDialog.Visible = false;
                Application.DoEvents();
                var tableViewInformationResults = new SearchResultsReturnType();
                tableViewInformationResults.UserCancelledSearch = dataRowSearchDialog.DialogResult == DialogResult.Cancel;
                // A selected row lacking the ResultField column ends the lookup with false, and
                // the box is left unchanged.
                if (dataRowSearchDialog.DialogResult == DialogResult.OK && dataRowSearchDialog.SelectedDataRow != null)
                {
                    tableViewInformationResults.SelectedRow = dataRowSearchDialog.SelectedDataRow;
                    tableViewInformationResults.RecordSelected = true;
                    if (dataRowSearchDialog.SelectedDataRow.Table.Columns.Contains(_ResultField))
                        tableViewInformationResults.SortColumnValue = dataRowSearchDialog.SelectedDataRow[_ResultField];
                    else
                        return false;
                }
                else if (dataRowSearchDialog.DialogResult == DialogResult.OK && dataRowSearchDialog.SelectedDataRow == null)
                {
                    tableViewInformationResults.SelectedRow = null;
                    tableViewInformationResults.RecordSelected = true;
                    tableViewInformationResults.SelectedKey = null;
                    tableViewInformationResults.SortColumnValue = null;
                    tableViewInformationResults.UserClearedField = true;
                }

                if (tableViewInformationResults.UserCancelledSearch)
                {
                    // Hit the F keyboard shortcut for lookup
                    if (hitControlF)
                    {
                        if (_ResultControl != null)
                        {
                            Type tt = _ResultControl.GetType();
                            PropertyInfo piEditMode = tt.GetProperty("EditMode");
                            if (piEditMode != null)
                                piEditMode.SetValue(_ResultControl, true, null);
                        }
                        isDirty = true;
                    }
                    return false;
                }
                if (!tableViewInformationResults.RecordSelected)
                {
                    if (InvalidLookupAction == InvalidLookupAction.StrictAutoLookup || InvalidLookupAction == InvalidLookupAction.StrictPromptLookup)
                        ClearInvalidResultControl();
                    return false;
                }

                var view = RecordView;
                if (view != null && view.RecordEditMode == RecordEditMode.Edit)
                {
                    if (view.ViewRequiresEditButtonToEdit && !view.UserClickedEditButton)
                        return false;
                    if (!view.CheckEditModeSecurity(RecordEditMode.Add, true))
                        return false;
                }

                // The old text is read after the dialog closes, just before the box is
                // overwritten.
                var oldValue = string.Empty;
                if (ResultControl != null)
                    oldValue = ResultControl.Text;
                loadingRecord = true;
                if (_ResultControl != null)
                {
                    Type tt = _ResultControl.GetType();
                    PropertyInfo piEditMode = tt.GetProperty("EditMode");
                    if (piEditMode != null)
                        piEditMode.SetValue(_ResultControl, true, null);
                    if (tableViewInformationResults.SelectedRow != null)
                    {
                        var mText =
                            tableViewInformationResults.SelectedRow[_ResultField].ToString();
                        if (mText.Length > _ResultControl.MaxLength)
                        {
                            mText = mText.Substring(0, _ResultControl.MaxLength);
                        }

                        _ResultControl.Text = mText;
                    }

                    else
                        _ResultControl.Text = string.Empty;
                    if (piEditMode != null)
                        piEditMode.SetValue(_ResultControl, false, null);
                }
                loadingRecord = false;
                if (tableViewInformationResults.SelectedRow != null)
                {
                    OnRecordLoaded(tableViewInformationResults.SelectedRow, oldValue);

                }
                else
                    OnRecordCleared(EventArgs.Empty);
            }
            return true;
        }


        /// <summary>
        /// Runs the validation against the results displayed. Must pass in false so that it uses the InvalidLookupAction for the button
        /// </summary>
        public virtual void ForceValidation()
        {
            // Uses the button's own InvalidLookupAction.
            ForceValidation(false);
        }

        /// <summary>
        /// Runs the validation against the results displayed with the option to override and ignore the rule for the button which was previously specified
        /// </summary>
        /// <param name="ignoreInvalid">If set to false the validation will use the setting on the lookup button. If set to true the validation will ignore the setting and continue to the next field</param>
        public void ForceValidation(bool ignoreInvalid)
        {
            // When ignoreInvalid is true, the action is switched to Nothing only for this call and
            // then put back. The current text serves as the previous value.
            var oldInvalidLookupAction = InvalidLookupAction;
            if (ignoreInvalid)
                InvalidLookupAction = InvalidLookupAction.Nothing;
            var oldValue = string.Empty;
            if (ResultControl != null)
                oldValue = ResultControl.Text;
            ValidateValue(oldValue);
            if (ignoreInvalid)
                InvalidLookupAction = oldInvalidLookupAction;
        }

        /// <summary>
        /// A null control, or one that is not an ISecuredItem, passes. Otherwise SecurityManager
        /// decides, and it is also told whether the lookup was not started by Ctrl+F.
        /// </summary>
        public bool CheckSecurity(Control control)
        {
            if (control == null)
                return true;
            if (!(control is ISecuredItem))
                return true;

            var securityItem = (control as ISecuredItem).SecurityItem;
            return SecurityManager.HasAccess(securityItem, !hitControlF);
        }
        #endregion
        #region Custom Events

        /// <summary>
        /// A false result from ValidateRecordLoaded restores previousValue into the box and skips
        /// RecordLoaded. Focus moves on only when the button had focus or Ctrl+F started the
        /// lookup.
        /// </summary>
        protected virtual void OnRecordLoaded(DataRow record, string previousValue)
        {
            // Call the delegate before calling the event, since the data might have to be further refined by the delegates.
            if (ValidateRecordLoaded != null && !ValidateRecordLoaded(this, record) && ResultControl != null)
            {
                ResultControl.Text = previousValue;
                return;
            }
            if (RecordLoaded != null)
                RecordLoaded(this, record);

            //Advance Focus if the button was clicked
            if (Focused || hitControlF)
                ControlTools.AdvanceFocus(this);
        }

        protected virtual void OnRecordCleared(EventArgs e)
        {
            // Raised directly, with no check of the box contents.
            if (RecordCleared != null) RecordCleared(this, e);
        }

        protected virtual void OnRecordValidationFailed(RecordValidationFailedEventArgs e)
        {
            if (RecordValidationFailed != null) RecordValidationFailed(this, e);
        }

        #endregion
    }
}
