/*
 * Edits one table's records through a RecordManager and serves as its IRecordView: the manager
 * drives loading, adding, saving, deleting and auditing, and calls back into the On... hooks, most
 * of which raise a matching event and pass a handler's veto back. A public constructor builds the
 * manager, then Initialize creates the viewer, hooks AdvancedToControl and inserts the toolbar
 * buttons; OnShown binds controls and adds or loads a record. Toolbar clicks, the bottom buttons
 * and closing all go through the manager, saving pending edits first when UseSaveCancel is off,
 * and OnRecordEditModeChanged keeps the buttons in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Transactions;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Interfaces;
using MelveTor.RecordManagement;
using MelveTor.Security.User;
using MelveTor.Threading;
using MelveTor.Tools;
using MelveTor.Viewer.Base;

using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Base
{
    /// <summary>
    /// A dialog editing the records of one table through a RecordManager: the form counterpart of
    /// RecordControl. It carries its own navigation toolbar (Prev, Next, Search, Index, Add, Delete,
    /// Edit, Audit, Tools) and a Save/Cancel/Close panel at the bottom.
    /// </summary>
    public class RecordForm : BindableForm, IRecordView
    {
        #region Constructors

        /// <summary>
        /// Used by the designer and by subclasses. It leaves recordManager null, so the null checks
        /// in the properties, OnShown and OnClosing fall back to their defaults.
        /// </summary>
        protected RecordForm()
            : this(false)
        {
        }

        /// <summary>
        /// Builds only the toolbar and bottom panel; no manager exists until a public constructor
        /// calls Initialize.
        /// </summary>
        protected RecordForm(bool disableFontScaling)
            : base(disableFontScaling)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards with disableFontScaling false.
        /// </summary>
        public RecordForm(TableInformation tableInfo)
            : this(false, tableInfo)
        {
        }

        /// <summary>
        /// this(disableFontScaling) runs InitializeComponent first, so toolStrip exists before
        /// Initialize inserts the navigation buttons into it.
        /// </summary>
        public RecordForm(bool disableFontScaling, TableInformation tableInfo)
            : this(disableFontScaling)
        {
            Initialize(new RecordManager(this, tableInfo));
        }

        /// <summary>
        /// Always builds with disableFontScaling false; addRecordFieldInfo goes to the manager.
        /// </summary>
        public RecordForm(TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo)
            : this(false)
        {
            Initialize(new RecordManager(this, tableInfo, addRecordFieldInfo));
        }

        /// <summary>
        /// Only records the flag after the normal setup; OnShown reads it and calls DoAdd instead
        /// of loading a record.
        /// </summary>
        public RecordForm(TableInformation tableInfo, bool initialAddMode)
            : this(false, tableInfo)
        {
            _InitialAddMode = initialAddMode;
        }

        /// <summary>
        /// The table view information goes to the manager; font scaling is not disabled.
        /// </summary>
        public RecordForm(TableInformation tableInfo, MelveTor.TableViewInformation.TableViewInformationBase tableViewInfoBase)
            : this(false)
        {
            Initialize(new RecordManager(this, tableInfo, tableViewInfoBase));
        }

        /// <summary>
        /// The order matters: AddNavigationButtons reads recordManager.TableInfo for its tooltips,
        /// so the manager has to be assigned before the buttons are built.
        /// </summary>
        private void Initialize(RecordManager manager)
        {
            // In the designer no manager, viewer or navigation buttons are made, so recordManager
            // and the tsb fields stay null.
            if (ControlTools.DesignMode())
            {
                return;
            }
            recordManager = manager;
            _RecordViewer = GetRecordViewer();
            // The viewer is built from GetRecordViewer, which subclasses can override, and is then
            // switched to record viewing.
            _RecordViewer.SetRecordViewerType(ViewerType.Record);
            // Removed again in OnClosed with a new delegate of the same target and method, which
            // delegate equality matches.
            AdvancedToControl += new AdvancedToControlEvent(recordManager.AdvancedToControl);
            AddNavigationButtons();
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Protected so subclasses reach the manager directly. It is null in design mode and after
        /// the parameterless constructors.
        /// </summary>
        protected RecordManager recordManager;
        private RecordViewerBase _RecordViewer;
        /// <summary>
        /// Created on first read of the DataSet property.
        /// </summary>
        private DataSet _DataSet;
        /// <summary>
        /// Exposed through BindingSourceDictionary; nothing in this class adds to it.
        /// </summary>
        private readonly Dictionary<object, object> _BindingSourceDictionary = new Dictionary<object, object>();
        private BThreadPool _ThreadPool;
        /// <summary>
        /// Set by the constructor taking initialAddMode and read once in OnShown.
        /// </summary>
        private bool _InitialAddMode;
        /// <summary>
        /// Set together with _SingleRecordEditMode by SetSingleRecordMode. OnRecordLoaded uses the
        /// pair to move a freshly loaded record out of View.
        /// </summary>
        private bool _SingleRecordMode;
        private RecordEditMode _SingleRecordEditMode = RecordEditMode.View;
        private bool _UseSaveCancel = false;
        private bool _SupressEditButtonMessage;
        private bool _UserClickedEditButton;
        /// <summary>
        /// Checked by AddNavigationButtons when the toolbar is built, and by DoEdit.
        /// </summary>
        protected bool _ViewRequiresEditButtonToEdit = false;
        private bool _ShowAuditPrintButton = true;
        private GetAuditReportToPrintDelegate _AuditReportToPrintDelegate;
        private bool _ConfirmDeletion = true;
        private bool _UseConfirmationCheckboxWhenDeletingRecord;
        private string _DeleteConfirmationMessage = "Are you sure you want to delete this record?";
        private bool _ConfirmCancelation = true;
        private string _CancelConfirmationMessage = "Are you sure you want to cancel and lose your changes?";
        /// <summary>
        /// True only while the save inside OnClosing runs, so code reached from that save can tell,
        /// through SaveFromClosing, that closing triggered it.
        /// </summary>
        private bool _SaveFromClosing;
        /// <summary>
        /// Set at the start of OnClosing and left true only if that override did not cancel the
        /// close.
        /// </summary>
        protected bool _ViewClosing;

        /// <summary>
        /// Filled by AddNavigationButtons, which matches each built item by name. They stay null in
        /// design mode, and tsbEdit also stays null when no Edit button is built, hence the null
        /// checks in SetVisible and ShowNotice.
        /// </summary>
        protected ToolStripItem tsbPrevious;
        protected ToolStripItem tsbNext;
        protected ToolStripItem tsbSearch;
        protected ToolStripItem tsbIndex;
        protected ToolStripItem tsbAdd;
        protected ToolStripItem tsbDelete;
        protected ToolStripItem tsbEdit;
        protected ToolStripItem tsbAudit;

        #endregion

        #region Events

        /// <summary>
        /// The record events below are raised by the matching IRecordView hooks further down; the
        /// veto events return a bool that is passed back to the manager.
        /// </summary>
        [Browsable(false)] public event RecordEditModeChangedEvent RecordEditModeChanged;
        [Browsable(false)] public event EventHandler RecordLoaded;
        [Browsable(false)] public event EventHandler RecordAdding;
        [Browsable(false)] public event EventHandler RecordAdded;
        [Browsable(false)] public event RecordUpdateEvent RecordUpdating;
        [Browsable(false)] public event RecordUpdateEvent RecordUpdated;
        [Browsable(false)] public event RecordUpdateEvent RecordDeleted;
        [Browsable(false)] public event RecordUpdateEvent RecordDeleting;
        [Browsable(false)] public event RecordUpdateEvent RecordSaving;
        [Browsable(false)] public event EventHandler RecordSaveCommited;
        [Browsable(false)] public event RecordUpdateEvent RecordSaved;
        [Browsable(false)] public event RecordUpdateEvent RecordInserting;
        [Browsable(false)] public event RecordUpdateEvent RecordInserted;
        [Browsable(false)] public event ChildIdentityCreatedEvent ChildIdentityCreated;
        [Browsable(false)] public event ChildIdentityCreatedEvent IdentityCreated;
        [Browsable(false)] public event CancelableRecordEvent RecordCanceling;
        [Browsable(false)] public event EventHandler RecordCanceled;
        [Browsable(false)] public event MelveTor.RecordManagement.DataColumnChangingEventHandler ColumnChanging;
        [Browsable(false)] public event DataColumnChangeEventHandler ColumnChanged;
        [Browsable(false)] public event RecordAuditInsertingEvent RecordAuditInserting;
        [Browsable(false)] public event RecordAuditPreviewEvent RecordAuditPreview;

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RecordManager RecordManager
        {
            get { return recordManager; }
            set { recordManager = value; }
        }

        [Browsable(false)]
        public RecordViewerBase RecordViewer
        {
            get { return _RecordViewer; }
        }

        [Browsable(false)]
        public virtual Type DataSetType
        {
            // Null here, so DataSet falls back to a plain DataSet; the generic RecordForm returns
            // its typed set's type.
            get { return null; }
        }

        public virtual bool IsDataSetNull
        {
            get { return _DataSet == null; }
        }

        /// <summary>
        /// Created on first use from DataSetType; a plain DataSet when no typed one is named.
        /// </summary>
        [Browsable(false)]
        public virtual DataSet DataSet
        {
            get
            {
                if (_DataSet == null)
                {
                    // Activator needs a public parameterless constructor on DataSetType. If the
                    // created object is not a DataSet, the as cast yields null and the plain
                    // DataSet below is used.
                    _DataSet = DataSetType == null ? null : Activator.CreateInstance(DataSetType) as DataSet;
                    if (_DataSet == null)
                    {
                        _DataSet = new DataSet();
                    }
                }
                return _DataSet;
            }
        }

        [Browsable(false)]
        public DataTable RecordTable
        {
            get
            {
                // Null when there is no manager, because RecordTableName is then null, or when the
                // set has no table of that name yet.
                if (DataSet == null || RecordTableName == null || !DataSet.Tables.Contains(RecordTableName))
                {
                    return null;
                }
                return DataSet.Tables[RecordTableName];
            }
        }

        public string RecordTableName
        {
            // Read from the manager's TableInfo on every access rather than cached.
            get { return recordManager == null ? null : recordManager.TableInfo.TableName; }
        }

        public object RecordKey
        {
            get { return recordManager == null ? null : recordManager.TableInfo.KeyValue; }
        }

        [Browsable(false)]
        public RecordEditMode RecordEditMode
        {
            get
            {
                // Design mode and a missing manager both read as View. Callers such as
                // HandleToolBarClick and OnClosing treat View as having nothing to save.
                if (DesignMode || recordManager == null)
                {
                    return RecordEditMode.View;
                }
                return recordManager.RecordEditMode;
            }
            set
            {
                // An unchanged value, design mode or a missing manager returns without touching
                // the manager.
                if (DesignMode || recordManager == null || recordManager.RecordEditMode == value)
                {
                    return;
                }
                recordManager.RecordEditMode = value;
            }
        }

        public Dictionary<object, object> BindingSourceDictionary
        {
            get { return _BindingSourceDictionary; }
        }

        [Browsable(false)]
        public BThreadPool ThreadPool
        {
            get
            {
                if (_ThreadPool == null)
                {
                    // Built on first access, passing this form to the pool.
                    _ThreadPool = new BThreadPool(this);
                }
                return _ThreadPool;
            }
        }

        public bool SingleRecordMode
        {
            get { return _SingleRecordMode; }
        }

        /// <summary>
        /// Read-only view of _SaveFromClosing, which is true only during the save inside OnClosing.
        /// </summary>
        public bool SaveFromClosing
        {
            get { return _SaveFromClosing; }
        }

        [Browsable(false)]
        public bool ViewClosing
        {
            // After a close attempt this stays true only if OnClosing did not cancel it.
            get { return _ViewClosing; }
        }

        /// <summary>
        /// With Save/Cancel the user saves or cancels explicitly; without, Cancel reads "Discard
        /// Changes" and leaving the record or closing the form saves.
        /// </summary>
        [DefaultValue(false)]
        public bool UseSaveCancel
        {
            get { return _UseSaveCancel; }
            set
            {
                if (_UseSaveCancel == value)
                {
                    return;
                }
                // Only visibility, caption and size change here; the enabled state of Save and
                // Cancel follows the next OnRecordEditModeChanged.
                _UseSaveCancel = value;
                buttonSave.Visible = value;
                buttonCancel.Text = value ? "&Cancel" : "Discard Chan&ges";
                // 96 pixels fits the longer "Discard Changes" caption; 75 matches the width of
                // Save and Close.
                buttonCancel.Size = value ? new Size(75, 23) : new Size(96, 23);
            }
        }

        public bool SupressEditButtonMessage
        {
            // Read by ShowMustClickEditButtonError to silence its message box.
            get { return _SupressEditButtonMessage; }
            set { _SupressEditButtonMessage = value; }
        }

        public bool ViewRequiresEditButtonToEdit
        {
            // Only readable here; subclasses change the protected field, and AddNavigationButtons
            // reads it when the toolbar is built.
            get { return _ViewRequiresEditButtonToEdit; }
        }

        public virtual bool UserClickedEditButton
        {
            // Read by DoEdit, which asks the manager to enter edit mode only while this is false.
            get { return _UserClickedEditButton; }
            set { _UserClickedEditButton = value; }
        }

        [Browsable(false)]
        public bool ShowAuditPrintButton
        {
            get { return _ShowAuditPrintButton; }
            set { _ShowAuditPrintButton = value; }
        }

        [Browsable(false)]
        public GetAuditReportToPrintDelegate AuditReportToPrintDelegate
        {
            get { return _AuditReportToPrintDelegate; }
            set { _AuditReportToPrintDelegate = value; }
        }

        public virtual bool ConfirmDeletion
        {
            get { return _ConfirmDeletion; }
            set { _ConfirmDeletion = value; }
        }

        public virtual bool UseConfirmationCheckboxWhenDeletingRecord
        {
            get { return _UseConfirmationCheckboxWhenDeletingRecord; }
            set { _UseConfirmationCheckboxWhenDeletingRecord = value; }
        }

        public virtual string DeleteConfirmationMessage
        {
            get { return _DeleteConfirmationMessage; }
            set { _DeleteConfirmationMessage = value; }
        }

        /// <summary>
        /// Both the flag and the message are passed to the manager by CancelClicked.
        /// </summary>
        public virtual bool ConfirmCancelation
        {
            get { return _ConfirmCancelation; }
            set { _ConfirmCancelation = value; }
        }

        public virtual string CancelConfirmationMessage
        {
            get { return _CancelConfirmationMessage; }
            set { _CancelConfirmationMessage = value; }
        }

        [Browsable(false)]
        public bool AutoSave
        {
            // False in design mode or without a manager. The setter then does nothing, so the
            // value is not kept anywhere.
            get { return !DesignMode && recordManager != null && recordManager.AutoSave; }
            set
            {
                if (!DesignMode && recordManager != null)
                {
                    recordManager.AutoSave = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool UseNavigationPosition
        {
            // Without a manager this reads true, which matches the DefaultValue(true) attribute;
            // the setter then has nothing to store into.
            get { return recordManager == null || recordManager.UseNavigationPosition; }
            set
            {
                if (recordManager != null)
                {
                    recordManager.UseNavigationPosition = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowToolbar
        {
            get { return _ShowToolbar; }
            set
            {
                _ShowToolbar = value;
                // Hiding the strip hides all its buttons at once, but each item keeps its own
                // Visible setting for when the strip is shown again.
                toolStrip.Visible = value;
            }
        }
        private bool _ShowToolbar = true;

        /// <summary>Search and Index.</summary>
        [DefaultValue(true)]
        public bool ShowExtraNavigationButtons
        {
            get { return _ShowExtraNavigationButtons; }
            set
            {
                _ShowExtraNavigationButtons = value;
                // SetVisible skips buttons not yet created, so before AddNavigationButtons runs
                // only the stored flag changes. AddNavigationButtons does not reapply the flag.
                SetVisible(value, tsbSearch, tsbIndex);
            }
        }
        private bool _ShowExtraNavigationButtons = true;

        /// <summary>Add and Delete.</summary>
        [DefaultValue(true)]
        public bool ShowRecordManagementButtons
        {
            get { return _ShowRecordManagementButtons; }
            set
            {
                _ShowRecordManagementButtons = value;
                // Same rule as above: null buttons are skipped, and the flag is not reapplied when
                // the buttons are built.
                SetVisible(value, tsbAdd, tsbDelete);
            }
        }
        private bool _ShowRecordManagementButtons = true;

        [DefaultValue(true)]
        public bool ShowAudit
        {
            get { return _ShowAudit; }
            set
            {
                _ShowAudit = value;
                SetVisible(value, tsbAudit);
            }
        }
        private bool _ShowAudit = true;

        [DefaultValue(false)]
        public bool ShowTools
        {
            get { return tsbTools.Available; }
            // Available is used rather than Visible, because Available reports and sets the item's
            // own setting even while the strip is hidden. An item that is not available takes no
            // space on the strip.
            set { tsbTools.Available = value; }
        }

        [DefaultValue(true)]
        public bool ShowDiscardChangesButton
        {
            get { return _ShowDiscardChangesButton; }
            set
            {
                _ShowDiscardChangesButton = value;
                // Only the visibility changes; the enabled state still comes from
                // OnRecordEditModeChanged.
                buttonCancel.Visible = value;
            }
        }
        private bool _ShowDiscardChangesButton = true;

        public BToolStripDropDownButton ToolsButton
        {
            get { return tsbTools; }
        }

        public BButton SaveButton
        {
            get { return buttonSave; }
        }

        public ToolStripItem GetDeleteButton()
        {
            // May be null in design mode.
            return tsbDelete;
        }

        /// <summary>
        /// These explicit implementations give the interface the form's own Visible and Enabled
        /// values.
        /// </summary>
        bool IRecordView.Visible
        {
            get { return Visible; }
        }

        bool IRecordView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        #endregion

        #region Toolbar

        /// <summary>
        /// The record buttons carry the names RecordControl looks for on its form's toolbar.
        /// </summary>
        private void AddNavigationButtons()
        {
            string recordType = recordManager.TableInfo.RecordTypeName;
            ToolBarButtonBuilder buttonBuilder = new ToolBarButtonBuilder();
            // The fourth argument is the item name that the switch below and HandleToolBarClick
            // compare against, so it must stay in step with their case labels.
            buttonBuilder.AddButton("", "View the previous " + recordType, ToolBarImage.ArrowRoundedUp, "Prev", ToolStripItemDisplayStyle.Image);
            buttonBuilder.AddButton("", "View the next " + recordType, ToolBarImage.ArrowRoundedDown, "Next", ToolStripItemDisplayStyle.Image);
            buttonBuilder.AddButton("&Search", "Search for a " + recordType, ToolBarImage.MagnifyingGlass, "Search", ToolStripItemDisplayStyle.ImageAndText);
            buttonBuilder.AddButton("&Index", "Change the current Sort Index", ToolBarImage.Index, "Index", ToolStripItemDisplayStyle.ImageAndText);
            buttonBuilder.AddSeperator();
            buttonBuilder.AddButton("&Add", "Add a new " + recordType, ToolBarImage.PlusSignAdd, "Add", ToolStripItemDisplayStyle.ImageAndText);
            buttonBuilder.AddButton("&Delete", "Delete this " + recordType, ToolBarImage.MinusSignRemove, "Delete", ToolStripItemDisplayStyle.ImageAndText);
            buttonBuilder.AddSeperator();
            // The Edit button is built only if ViewRequiresEditButtonToEdit is already true at
            // construction time; otherwise tsbEdit stays null.
            if (ViewRequiresEditButtonToEdit)
            {
                buttonBuilder.AddButton("&Edit", "Edit the current " + recordType, ToolBarImage.Edit, "Edit", ToolStripItemDisplayStyle.ImageAndText);
            }
            buttonBuilder.AddButton("A&udit", "View audit information for this " + recordType, ToolBarImage.Reports, "Audit", ToolStripItemDisplayStyle.ImageAndText);

            // Inserting from index 0 upward puts the new buttons, in builder order, before
            // tsbTools. InitializeComponent added tsbTools first, so Tools stays at the end of the
            // strip.
            int index = 0;
            foreach (ToolStripItem item in buttonBuilder.GetButtons())
            {
                toolStrip.Items.Insert(index++, item);
                // Items whose name matches no case, such as the separators, are inserted but not
                // kept in a field.
                switch (item.Name)
                {
                    case "Prev": tsbPrevious = item; break;
                    case "Next": tsbNext = item; break;
                    case "Search": tsbSearch = item; break;
                    case "Index": tsbIndex = item; break;
                    case "Add": tsbAdd = item; break;
                    case "Delete": tsbDelete = item; break;
                    case "Edit": tsbEdit = item; break;
                    case "Audit": tsbAudit = item; break;
                }
            }
        }

        /// <summary>
        /// params lets each caller pass any group of buttons. Null entries are skipped because the
        /// buttons do not exist in design mode or before Initialize.
        /// </summary>
        private static void SetVisible(bool visible, params ToolStripItem[] items)
        {
            foreach (ToolStripItem item in items)
            {
                if (item != null)
                {
                    item.Visible = visible;
                }
            }
        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // A click on the Tools drop-down button itself is ignored; its entries arrive through
            // DropDownItemClicked instead.
            if (e.ClickedItem != tsbTools)
            {
                HandleToolBarClick(sender, e.ClickedItem);
            }
        }

        private void tsbTools_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            OnToolsClick(sender, e);
        }

        /// <summary>Hook for subclasses to fill the Tools drop-down.</summary>
        protected virtual void CreateToolsDropDownButtons()
        {
        }

        /// <summary>
        /// Receives clicks on entries that a subclass added in CreateToolsDropDownButtons.
        /// </summary>
        protected virtual void OnToolsClick(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        public virtual void HandleToolBarClick(object sender, ToolStripItem clickedItem)
        {
            // Without Save/Cancel, a pending add or edit is saved first, and a failed save stops
            // the click. This save runs before the Enabled check, so a click on a disabled item
            // still commits pending changes.
            if (!UseSaveCancel && RecordEditMode != RecordEditMode.View && !DoSave())
            {
                return;
            }
            if (!clickedItem.Enabled)
            {
                return;
            }
            switch (clickedItem.Name)
            {
                case "Edit": DoEdit(); break;
                // Moves go through DoMove, so with Save/Cancel on, an add or edit in progress is
                // refused with a message instead of being left.
                case "Next": DoMove(recordManager.Next); break;
                case "Prev": DoMove(recordManager.Previous); break;
                case "Add": DoAdd(); break;
                case "Delete": DoDelete(); break;
                // The lambda adapts Search(false) to the Func<bool> that DoMove expects.
                case "Search": DoMove(() => recordManager.Search(false)); break;
                // Index is called directly and skips DoMove's save-or-refuse guard.
                case "Index": recordManager.Index(); break;
                // The default ViewAuditInformation asks the manager to show the audit trail.
                case "Audit": ViewAuditInformation(); break;
            }
        }

        /// <summary>
        /// Leaves the current record; unsaved changes must be saved (or, without Save/Cancel, are
        /// saved) first.
        /// </summary>
        private bool DoMove(Func<bool> move)
        {
            // Example: with UseSaveCancel on and the record in Edit, pressing Next shows this
            // error and the record stays put. In View the move runs.
            if (UseSaveCancel && (RecordEditMode == RecordEditMode.Add || RecordEditMode == RecordEditMode.Edit))
            {
                BMessageBox.Show("You must save or cancel your changes before moving on to another record.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Without Save/Cancel, the pending changes are saved instead, and a failed save
            // cancels the move.
            if (!UseSaveCancel && RecordEditMode != RecordEditMode.View && !DoSave())
            {
                return false;
            }
            return move();
        }

        protected virtual bool DoSave()
        {
            // Runs first so the value still being typed in the focused control is written to the
            // record before the manager saves.
            ExitEditingModeIfNecessary();
            return recordManager.Save(true, false);
        }

        protected virtual bool CancelClicked()
        {
            // Whether the user is asked, and with what text, come from ConfirmCancelation and
            // CancelConfirmationMessage.
            return recordManager.Cancel(_ConfirmCancelation, _CancelConfirmationMessage);
        }

        protected virtual bool DoDelete()
        {
            return recordManager.Delete();
        }

        public virtual bool DoAdd()
        {
            return recordManager.Add(false);
        }

        protected virtual void DoEdit()
        {
            // Acts only when editing needs the Edit button and it has not been pressed yet, so a
            // second click does nothing here.
            if (ViewRequiresEditButtonToEdit && !UserClickedEditButton)
            {
                recordManager.HandleEditModeButtonClicked();
            }
        }

        protected virtual void ViewAuditInformation()
        {
            recordManager.ViewAuditInformation();
        }

        /// <summary>
        /// Puts the form in single record mode: no record navigation, and each loaded record goes
        /// straight into <paramref name="editMode"/>.
        /// </summary>
        public void SetSingleRecordMode(bool singleRecordMode, RecordEditMode editMode)
        {
            _SingleRecordMode = singleRecordMode;
            _SingleRecordEditMode = editMode;
            // Hides or shows every navigation, search, index, add and delete button, overriding
            // ShowExtraNavigationButtons and ShowRecordManagementButtons; Edit, Audit and Tools
            // are left alone. Run before Initialize, it only stores the flags, because the buttons
            // are still null.
            SetVisible(!singleRecordMode, tsbPrevious, tsbNext, tsbSearch, tsbIndex, tsbAdd, tsbDelete);
        }

        #endregion

        #region Save / Cancel / Close buttons

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The bool result is discarded here.
            DoSave();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CancelClicked();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Close runs OnClosing, which decides whether pending changes are saved or discarded,
            // or whether the form stays open.
            Close();
        }

        private void btnViewChanges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks the manager to show the changes made to the current record so far.
            recordManager.ViewCurrentChangeInformation();
        }

        protected override void UpdatedHelpVideoLabelLocation()
        {
            // The help link sits 6 pixels right of View Changes when that link shows, and at its
            // left edge otherwise. Example: View Changes at Left 12 and 80 pixels wide puts the
            // help link at X 98.
            llHelpVideo.Location = new Point(btnViewChanges.Visible ? btnViewChanges.Right + 6 : btnViewChanges.Left, llHelpVideo.Location.Y);
        }

        #endregion

        #region Form events

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Nothing loads in the designer or when the manager was never created.
            if (DesignMode || recordManager == null)
            {
                return;
            }
            // Tools entries are created at show time, and the Tools button appears only if a
            // subclass added at least one entry.
            CreateToolsDropDownButtons();
            if (tsbTools.DropDownItems.Count > 0)
            {
                ShowTools = true;
            }
            // Binding and the viewer's OnViewLoaded come before any record is added or loaded, so
            // the first record lands on bound controls.
            SetupBinding();
            RecordViewer.OnViewLoaded();
            // initialAddMode takes precedence over loading. Otherwise a record is loaded
            // asynchronously unless the manager is already in Add or Edit, so a record in progress
            // is not replaced.
            if (_InitialAddMode)
            {
                DoAdd();
            }
            else if (RecordEditMode != RecordEditMode.Add && RecordEditMode != RecordEditMode.Edit)
            {
                recordManager.RecordLoadAsync();
            }
        }

        /// <summary>
        /// Unsaved changes are saved, cancelled or kept (the form stays open) as RecordControl does
        /// when its form closes.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // In design mode, without a manager, or while SystemShuttingDown is set, changes are
            // neither saved nor prompted for.
            if (!DesignMode && recordManager != null && !SystemShuttingDown)
            {
                _ViewClosing = true;
                // Auto-save, or any pending add or edit without Save/Cancel, is saved without
                // asking, and a failed save cancels the close.
                if (recordManager.AutoSave || (recordManager.HasChanges && !UseSaveCancel && RecordEditMode != RecordEditMode.View))
                {
                    // The flag brackets only this save, so SaveFromClosing reads true while it
                    // runs.
                    _SaveFromClosing = true;
                    e.Cancel = !recordManager.Save(false, false);
                    _SaveFromClosing = false;
                }
                else if (recordManager.HasChanges && RecordEditMode == RecordEditMode.Add && !UseSaveCancel)
                {
                    e.Cancel = !recordManager.Cancel(true, string.Empty);
                }
                else if (recordManager.HasChanges && RecordEditMode != RecordEditMode.View)
                {
                    // Reached with Save/Cancel on and changes pending. Yes saves and keeps the
                    // form open if the save fails, No discards the changes without confirmation,
                    // and Cancel keeps the form open.
                    switch (BMessageBox.Show("You have unsaved changes.\nWould you like to save your changes now?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                        case DialogResult.Yes:
                            e.Cancel = !recordManager.Save();
                            break;
                        case DialogResult.No:
                            recordManager.Cancel(false, string.Empty);
                            break;
                    }
                }
                // Stays true only when nothing above cancelled the close. base.OnClosing below can
                // still cancel it afterwards.
                _ViewClosing = !e.Cancel;
            }
            base.OnClosing(e);
        }

        protected internal override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);
            // The uniqueness query runs only when the base accepted the value and it differs from
            // the previous one, so leaving a control unchanged costs no database call.
            if (e.Cancel || recordManager == null || DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
            {
                return;
            }
            if (!CheckUniqueOnCommitControlData(control, recordManager))
            {
                // Setting Cancel reports the refused commit back to the caller of this override.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// For a control whose RequireUnique property is set, checks that its new value is not
        /// already used in its bound column; if it is, shows the control's NotUniqueMessage and
        /// returns false.
        /// </summary>
        public static bool CheckUniqueOnCommitControlData(Control control, RecordManager recordManager)
        {
            // Missing arguments count as unique.
            if (control == null || recordManager == null)
            {
                return true;
            }
            // Reflection lets any control type opt in by having a RequireUnique property; a type
            // without one passes unchecked.
            System.Reflection.PropertyInfo requireUnique = control.GetType().GetProperty("RequireUnique");
            if (requireUnique == null || !DataTools.ToType<bool>(requireUnique.GetValue(control, null)))
            {
                return true;
            }
            // The value is compared as a string. An empty value is not checked, so several records
            // can leave the field blank.
            string value = DataTools.ToType<string>(ControlManager.GetValue(control));
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            // Each data binding of the control is checked against its own table and field, and the
            // first duplicate ends the loop with false.
            foreach (Binding binding in control.DataBindings)
            {
                // Bindings whose source resolves to no DataTable are skipped.
                DataTable table = ControlTools.GetDataTableFromDataSource(binding.DataSource, binding.BindingMemberInfo.BindingMember);
                if (table == null)
                {
                    continue;
                }
                bool unique;
                // Each binding gets its own connection, disposed by the using block. The check is
                // passed a null transaction.
                using (LorreviaConnection connection = recordManager.GetNewDefaultConnection())
                {
                    connection.Open();
                    unique = recordManager.CheckRecordFieldUnique(connection, null, table.TableName, binding.BindingMemberInfo.BindingField, value);
                }
                if (!unique)
                {
                    string message = "This value is already in use.";
                    System.Reflection.PropertyInfo notUniqueMessage = control.GetType().GetProperty("NotUniqueMessage");
                    // Only a NotUniqueMessage property whose value is not the empty string
                    // replaces the default text.
                    if (notUniqueMessage != null && DataTools.ToType<string>(notUniqueMessage.GetValue(control, null)) != string.Empty)
                    {
                        message = DataTools.ToType<string>(notUniqueMessage.GetValue(control, null));
                    }
                    // The error appears as a balloon pointing at the control, not as a modal box.
                    BalloonTip balloon = BalloonTip.GetBallonTip();
                    balloon.Format(control, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    balloon.Show();
                    return false;
                }
            }
            return true;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (recordManager != null)
            {
                // Undoes the subscription made in Initialize; a new delegate with the same target
                // and method removes it because delegates compare by value.
                AdvancedToControl -= new AdvancedToControlEvent(recordManager.AdvancedToControl);
            }
        }

        #endregion

        #region DB links

        protected void AddDBLink(Control formControl, string dbFieldName)
        {
            // The short overloads default the table to RecordTableName and pass no format or parse
            // handlers.
            AddDBLink(formControl, RecordTableName, dbFieldName, null, null);
        }

        protected void AddDBLink(Control formControl, string dbFieldName, int maxLength)
        {
            AddDBLink(formControl, RecordTableName, dbFieldName, maxLength);
        }

        protected void AddDBLink(Control formControl, string dbFieldName, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
        {
            AddDBLink(formControl, RecordTableName, dbFieldName, formatHandler, parseHandler);
        }

        protected void AddDBLink(Control formControl, string tableName, string dbFieldName)
        {
            AddDBLink(formControl, tableName, dbFieldName, null, null);
        }

        protected void AddDBLink(Control formControl, string tableName, string dbFieldName, int maxLength)
        {
            // MaxLength applies only to text boxes; other controls are linked without a limit.
            if (formControl is TextBoxBase)
            {
                (formControl as TextBoxBase).MaxLength = maxLength;
            }
            AddDBLink(formControl, tableName, dbFieldName, null, null);
        }

        protected void AddDBLink(Control formControl, string tableName, string dbFieldName, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
        {
            // The table is looked up by name in DataSet; an unknown name gives ControlTools a null
            // table.
            ControlTools.AddDBLink(formControl, dbFieldName, DataSet.Tables[tableName], formatHandler, parseHandler);
        }

        #endregion

        #region IDetailsLoader: binding sources

        /// <summary>
        /// Checks the bindingsource dictionary to see if the binding source exist for a given table
        /// </summary>
        public bool CheckBindingSourcesForTable(out DataTable tableRet, string tableName, bool removeTable)
        {
            // Forwards to the manager, so RecordManager must already be set.
            return this.RecordManager.CheckBindingSourcesForTable(out tableRet, tableName, removeTable);
        }

        /// <summary>
        /// Sets the default values for a table based on the formats supplied in the schema.
        /// </summary>
        public void SetTableDefaultsFromSchema(DataTable table)
        {
            // Forwards to the manager, so RecordManager must already be set.
            this.RecordManager.SetTableDefaultsFromSchema(table);
        }

        #endregion

        #region IRecordView: record events

        /// <summary>
        /// The empty virtual hooks below do nothing by default and are there for subclasses to
        /// override.
        /// </summary>
        public virtual void SetSelectFields(List<string> selectFields) { }
        public virtual void OnFillDataSet(FillDataSetEventArgs e) { }
        public virtual void OnDataSetFilled(DataSetFilledEventArgs e) { }
        public virtual void OnRecordLoading() { }

        public virtual void OnRecordLoaded()
        {
            // In single record mode a record that arrives in View is moved to the requested mode.
            // Example: after SetSingleRecordMode(true, Edit) each loaded record opens in Edit;
            // asking for View changes nothing.
            if (SingleRecordMode && RecordEditMode == RecordEditMode.View && _SingleRecordEditMode != RecordEditMode.View)
            {
                RecordEditMode = _SingleRecordEditMode;
            }
            // Raised after the mode switch, so handlers see the final mode.
            if (RecordLoaded != null) RecordLoaded(this, EventArgs.Empty);
        }

        public virtual bool OnRecordAdding()
        {
            // Handlers cannot veto the add; this hook always returns true.
            if (RecordAdding != null) RecordAdding(this, EventArgs.Empty);
            return true;
        }

        public virtual void OnRecordAdded()
        {
            if (RecordAdded != null) RecordAdded(this, EventArgs.Empty);
        }

        public virtual bool OnRecordCanceling()
        {
            // With no handler the answer is yes. With handlers, the value from the last one in the
            // multicast list decides, and the same rule holds for every veto hook below.
            return RecordCanceling == null || RecordCanceling(this);
        }

        public virtual void OnRecordCanceled(RecordCancellingEventArgs e)
        {
            // The cancel details are passed on as the event arguments.
            if (RecordCanceled != null) RecordCanceled(this, e);
        }

        public virtual bool OnRecordDeleting(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Handlers receive the connection and transaction the manager is using, so their
            // database work shares its transaction.
            return RecordDeleting == null || RecordDeleting(row, connection, transaction);
        }

        public virtual bool OnRecordDeleted(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordDeleted == null || RecordDeleted(row, connection, transaction);
        }

        public virtual void OnRecordDeleteCommitted() { }
        public virtual void OnRecordDeleteAborted() { }

        public virtual bool OnRecordInserting(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordInserting == null || RecordInserting(row, connection, transaction);
        }

        public virtual bool OnRecordInserted(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordInserted == null || RecordInserted(row, connection, transaction);
        }

        public virtual void OnRecordInsertCommitted() { }
        public virtual void OnRecordInsertAborted() { }

        public virtual bool OnRecordUpdating(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordUpdating == null || RecordUpdating(row, connection, transaction);
        }

        public virtual bool OnRecordUpdated(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordUpdated == null || RecordUpdated(row, connection, transaction);
        }

        public virtual void OnRecordUpdateCommitted() { }
        public virtual void OnRecordUpdateAborted() { }

        /// <summary>
        /// By default the order is the order of the set's own tables, for deletes and for adds
        /// alike; subclasses override these methods to change it. Tables are appended to whatever
        /// listTableOrder already holds.
        /// </summary>
        public virtual void ReorderDataSetForDelete(DataSet dataSetDeleted, ref List<string> listTableOrder)
        {
            foreach (DataTable table in dataSetDeleted.Tables)
            {
                listTableOrder.Add(table.TableName);
            }
        }

        public virtual void ReorderDataSetForAdd(DataSet dataSetAdded, ref List<string> listTableOrder)
        {
            foreach (DataTable table in dataSetAdded.Tables)
            {
                listTableOrder.Add(table.TableName);
            }
        }

        public virtual bool OnIdentityCreated(object identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return IdentityCreated == null || IdentityCreated(identity, row, connection, transaction);
        }

        public virtual bool OnChildIdentityCreated(object identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return ChildIdentityCreated == null || ChildIdentityCreated(identity, row, connection, transaction);
        }

        /// <summary>
        /// The defaults allow the save and do not replace the manager's own save process (false).
        /// </summary>
        public virtual bool OnPreRecordSave() { return true; }
        public virtual bool OnOverrideEntireSaveProcess(LorreviaConnection connection, IDbTransaction transaction, AuditRecord auditRecord) { return false; }
        public virtual bool OnOverrideEntireSaveProcess(LorreviaConnection connection, TransactionScope transactionScope, AuditRecord auditRecord) { return false; }
        public virtual void OnOverrideEntireSaveProcessCommitted() { }

        public virtual bool OnRecordSaving(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordSaving == null || RecordSaving(row, connection, transaction);
        }

        public virtual bool OnRecordSaved(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordSaved == null || RecordSaved(row, connection, transaction);
        }

        public virtual void OnRecordSaveCommitted(RecordSavingEventArgs e)
        {
            // Passes the save arguments on as the event arguments.
            if (RecordSaveCommited != null) RecordSaveCommited(this, e);
        }

        public virtual void OnRecordSaveAborted() { }

        public virtual bool OnRecordAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
        {
            return RecordAuditInserting == null || RecordAuditInserting(auditRecord, connection, transaction);
        }

        public virtual void OnRecordAuditPreview(AuditRecord auditRecord)
        {
            // The audit record is passed to handlers before it is shown.
            if (RecordAuditPreview != null) RecordAuditPreview(auditRecord);
        }

        public virtual bool OnColumnChanging(DataColumnChangeEventArgs e)
        {
            // Returning false from a handler refuses the column change.
            return ColumnChanging == null || ColumnChanging(e);
        }

        public virtual void OnColumnChanged(DataColumnChangeEventArgs e)
        {
            if (ColumnChanged != null) ColumnChanged(this, e);
        }

        /// <summary>
        /// The defaults allow row deletion and any change of edit mode.
        /// </summary>
        public virtual bool OnRowDeleting(DataRow row) { return true; }
        public virtual bool OnRecordEditModeChanging(RecordEditMode proposedMode) { return true; }

        /// <summary>
        /// Save and Cancel work only while a record is added or edited; Close stays available
        /// only in view mode when Save/Cancel is used.
        /// </summary>
        public virtual void OnRecordEditModeChanged(RecordEditMode newMode)
        {
            bool viewing = newMode == RecordEditMode.View;
            buttonSave.Enabled = !viewing;
            buttonCancel.Enabled = !viewing;
            buttonClose.Enabled = viewing || !UseSaveCancel;
            // The View Changes link shows only during an add or edit and only when the manager has
            // auditing enabled.
            btnViewChanges.Visible = recordManager.AuditingEnabled && !viewing;
            // With Save/Cancel the whole toolbar is disabled during an add or edit, so navigation
            // cannot leave the record unsaved.
            toolStrip.Enabled = viewing || !UseSaveCancel;
            // Repositioned because View Changes may have just appeared or disappeared.
            UpdatedHelpVideoLabelLocation();
            // Raised last, after the buttons already reflect the new mode.
            if (RecordEditModeChanged != null) RecordEditModeChanged(newMode);
        }

        #endregion

        #region IRecordView: messages and checks

        public virtual void ShowError(RecordErrorType errorType, ErrorCode error, Exception exception)
        {
            // Only the ErrorCode is shown; errorType and exception are not used by this override.
            MiscTools.DisplayError(error, true, false);
        }

        public virtual void ShowError(RecordErrorType errorType, string message, string title, Exception exception)
        {
            // With an exception the detailed message box is used; otherwise a plain error box.
            if (exception != null)
            {
                BMessageBoxWithDetails.Show(message, title, exception, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public virtual bool AllowRecordDeletion() { return true; }

        public virtual bool PromptAddRecord(out bool immediateInsert)
        {
            // The default shows no prompt and returns false, with immediateInsert false.
            immediateInsert = false;
            return false;
        }

        public void UpdateNavigationPosition(int currentRecordIndex, int recordCount) { }

        public virtual void SignalLastRecordReached()
        {
            // The notice points at the Next button. It falls back to a message box when that
            // button is hidden or missing, as in single record mode.
            ShowNotice(tsbNext, LastRecordReachedMessage());
        }

        public virtual void SignalFirstRecordReached()
        {
            ShowNotice(tsbPrevious, FirstRecordReachedMessage());
        }

        private void ShowNotice(ToolStripItem item, string message)
        {
            // A missing or hidden button leads to the message box at the end instead of a balloon.
            if (item != null && item.Visible)
            {
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                // If a balloon is already showing, this notice is dropped: the return below also
                // skips the message box.
                if (!balloonTip.IsShowing)
                {
                    balloonTip.BalloonShowDuration = 1500;
                    balloonTip.Format(item, BalloonTipType.MessageBalloon, "Notice", message, BalloonAlignment.TopMiddle, BalloonTipIcon.Info);
                    balloonTip.Show();
                }
                return;
            }
            BMessageBox.Show(message, "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public virtual string FirstRecordReachedMessage()
        {
            // Uses the manager's record type name, so recordManager must be set.
            return "You have reached the first " + recordManager.TableInfo.RecordTypeName;
        }

        public virtual string LastRecordReachedMessage()
        {
            return "You have reached the last " + recordManager.TableInfo.RecordTypeName;
        }

        /// <summary>
        /// Commits the edit of the focused control (Escape in a multiline text box, Enter
        /// elsewhere) so its value reaches the record before a save.
        /// </summary>
        public virtual bool ExitEditingModeIfNecessary()
        {
            Control focused = ActiveControl;
            // Walks down nested container controls to the innermost focused control. Example:
            // ActiveControl is a UserControl whose ActiveControl is a TextBox; the loop stops at
            // the TextBox, which is not a ContainerControl.
            for (ContainerControl container = focused as ContainerControl; container != null && container.ActiveControl != null; container = focused as ContainerControl)
            {
                focused = container.ActiveControl;
            }
            // Nothing is done when no control has focus or the parent is not in edit mode, and
            // false reports that nothing was committed.
            if (focused == null || !ControlTools.GetParentEditMode(this))
            {
                return false;
            }
            if (focused is IControlEdit)
            {
                (focused as IControlEdit).ExitEditMode(focused is MaskedTextBox && !(focused as MaskedTextBox).MaskFull);
                return true;
            }
            // A focused button holds no pending value to commit.
            if (focused is BButton)
            {
                return false;
            }
            focused.Focus();
            // Escape is sent to a multiline box, where Enter would add a new line; Enter is sent
            // elsewhere. DoEvents lets the queued keystroke be processed before the caller goes on
            // to save.
            SendKeys.Send(focused is TextBoxBase && (focused as TextBoxBase).Multiline ? "{ESC}" : "{ENTER}");
            Application.DoEvents();
            return true;
        }

        public virtual bool ShouldFocusFirstControlAfterRecordAdded() { return true; }

        public virtual void RefreshControls()
        {
            Refresh();
        }

        public virtual void OnNoRecordLoaded() { }

        public virtual void ShowMustClickEditButtonError()
        {
            if (!SupressEditButtonMessage)
            {
                // The message names the record type from the manager's TableInfo.
                BMessageBox.Show("You must first click the 'Edit' toolbar button before you may edit this " + recordManager.TableInfo.RecordTypeName + ".",
                    "Cannot Edit In View Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public virtual void DisableControlsBasedOnEditButton(DisableControlForEditButtonEventArgs e)
        {
            // Painting is frozen while the read-only state of all controls changes, so the form
            // redraws once.
            FreezePainting(true);
            ControlTools.SetControlsReadOnly(Controls, true);
            FreezePainting(false);
        }

        public virtual void EnableControlsBasedOnEditButton(EnableControlForEditButtonEventArgs e)
        {
            FreezePainting(true);
            ControlTools.SetControlsReadOnly(Controls, false);
            FreezePainting(false);
        }

        public virtual bool ValidateNewRecordValue(object newValue, out bool abortAdd)
        {
            abortAdd = false;
            // A null value or one whose text is empty asks whether to cancel the add. Yes sets
            // abortAdd, and either answer rejects the value.
            if (newValue == null || newValue.ToString().Length == 0)
            {
                abortAdd = DialogResult.Yes == BMessageBox.Show("You have not entered a value for the new " + recordManager.TableInfo.RecordTypeName + ". Cancel add?",
                    "Cancel Add", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                return false;
            }
            return true;
        }

        public bool CanEnterKeyAdvancedToControl(object control)
        {
            // Objects that are not controls are always allowed; controls go to the virtual
            // overload.
            return !(control is Control) || CanEnterKeyAdvancedToControl((Control)control);
        }

        public virtual bool CanEnterKeyAdvancedToControl(Control control) { return true; }
        public virtual bool CheckEditColumnSecurity(string columnName, bool showErrorMessage) { return true; }
        public virtual bool CheckEditModeSecurity(RecordEditMode proposedMode, bool showErrorMessage) { return true; }

        public ErrorCode HasSecurityAccess(SecurityItem securityItem, bool showMessage)
        {
            // Denied access returns a failed ErrorCode carrying the item's NoAccessText;
            // showMessage is passed on to the security check.
            if (!SecurityManager.HasAccess(securityItem, showMessage))
            {
                return new ErrorCode(false, securityItem.NoAccessText);
            }
            return new ErrorCode(true);
        }

        public RecordManagerBase GetRecordManager()
        {
            return recordManager;
        }

        public virtual RecordViewerBase GetRecordViewer()
        {
            // Called once from Initialize; subclasses can override it to supply their own viewer.
            return new RecordViewerBase(this);
        }

        public virtual T GetControl<T>(string controlName)
        {
            return ControlTools.GetControl<T>(this, controlName);
        }

        public virtual string GetAuditReferenceTableName()
        {
            // The audit identity is the table name, the key value and the record type name, read
            // from the manager's TableInfo. Without a manager they are empty or null.
            return recordManager == null ? string.Empty : recordManager.TableInfo.TableName;
        }

        public virtual object GetAuditKeyValue()
        {
            return recordManager == null ? null : recordManager.TableInfo.KeyValue;
        }

        public virtual string GetAuditDisplayName()
        {
            return recordManager == null ? string.Empty : recordManager.TableInfo.RecordTypeName;
        }

        public virtual string GetRecordTypeString(bool forSearch) { return string.Empty; }

        public void ResetOriginalData(bool clearChanges)
        {
            // Needs recordManager to be set.
            recordManager.ResetOriginalData(clearChanges);
        }

        public virtual bool SkipColumnChangingEvent(object sender, DataColumnChangeEventArgs e) { return false; }

        #endregion

        #region Designer

        /// <summary>
        /// Protected so subclasses and their designers can reach the toolbar and the bottom panel.
        /// </summary>
        protected BToolStrip toolStrip;
        protected BToolStripDropDownButton tsbTools;
        protected Panel panelSaveCancel;
        protected BButton buttonSave;
        protected BButton buttonCancel;
        protected BButton buttonClose;
        protected LinkLabel btnViewChanges;

        /// <summary>
        /// tsbTools is the only toolbar item added here, so the later inserts at index 0 land
        /// before it, and it starts hidden until ShowTools shows it. Save starts hidden and
        /// disabled, and Cancel disabled, until UseSaveCancel or the first edit-mode change sets
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new BToolStrip();
            this.tsbTools = new BToolStripDropDownButton();
            this.panelSaveCancel = new Panel();
            this.buttonSave = new BButton();
            this.buttonCancel = new BButton();
            this.buttonClose = new BButton();
            this.btnViewChanges = new LinkLabel();
            this.toolStrip.SuspendLayout();
            this.panelSaveCancel.SuspendLayout();
            this.SuspendLayout();
            this.toolStrip.Dock = DockStyle.Top;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.Add(this.tsbTools);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            this.tsbTools.Image = global::LanbeLia.ToolBarImages.tools_16x16;
            this.tsbTools.ImageTransparentColor = Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Text = "&Tools";
            this.tsbTools.Visible = false;
            this.tsbTools.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsbTools_DropDownItemClicked);
            this.panelSaveCancel.Controls.Add(this.btnViewChanges);
            this.panelSaveCancel.Controls.Add(this.buttonSave);
            this.panelSaveCancel.Controls.Add(this.buttonCancel);
            this.panelSaveCancel.Controls.Add(this.buttonClose);
            this.panelSaveCancel.Dock = DockStyle.Bottom;
            this.panelSaveCancel.Name = "panelSaveCancel";
            this.panelSaveCancel.Size = new Size(400, 35);
            this.btnViewChanges.AutoSize = true;
            this.btnViewChanges.Location = new Point(12, 11);
            this.btnViewChanges.Name = "btnViewChanges";
            this.btnViewChanges.Text = "View Changes";
            this.btnViewChanges.Visible = false;
            this.btnViewChanges.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnViewChanges_LinkClicked);
            this.buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSave.Enabled = false;
            this.buttonSave.Visible = false;
            this.buttonSave.Location = new Point(151, 6);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(75, 23);
            this.buttonSave.Text = "&Save";
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Location = new Point(211, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(96, 23);
            this.buttonCancel.Text = "Discard Chan&ges";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.Location = new Point(313, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.Text = "C&lose";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.panelSaveCancel);
            this.Controls.Add(this.toolStrip);
            this.Name = "RecordForm";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelSaveCancel.ResumeLayout(false);
            this.panelSaveCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
