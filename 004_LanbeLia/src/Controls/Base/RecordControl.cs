using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Transactions;
using System.Threading;
using System.Text;

using MelveTor;
using MelveTor.Tools;
using MelveTor.Data;
using MelveTor.RecordManagement;
using MelveTor.Viewer.Base;
using MelveTor.Data.SqlClient;
using MelveTor.Interfaces;
using MelveTor.Security.User;
using MelveTor.Data.Auditing;
using MelveTor.Threading;

using LanbeLia;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using LanbeLia.Settings;
using LanbeLia.Security;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Internal;
using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Base
{
/// <summary>
/// A base control for usage with data table(s) which uses a RecordManager object to handle navigation between records 
/// </summary>
public class RecordControl : BindableControl, IRecordView, MelveTor.Interfaces.IBindableView, LanbeLia.Interfaces.IMainControl,
    MelveTor.Interfaces.IDetailsLoader, MelveTor.Interfaces.IDisplayMessage, LanbeLia.Interfaces.IHelpVideoControl
{


    /// <summary>
    /// Default constructor for RecordControl
    /// </summary>   
    protected RecordControl()
    {
        //
        //Required for Windows Form Designer support
        //
        InitializeComponent();
        this.Visible = false;
    }

    /// <summary>
    /// Constructor for RecordControl which takes a TableInformation object
    /// </summary>  
    /// <param name="tableInfo">A TableInformation object representing the table to be used with the control</param>
    public RecordControl(MelveTor.Data.TableInformation tableInfo)
        : this()
    {
        Initialize(tableInfo, null, null);
    }

    /// <summary>
    /// Constructor for RecordControl which takes a TableInformation object and AddRecordFieldInformation object containing
    /// pre-defined distinguishing values for the table.
    /// </summary>  
    /// <param name="tableInfo">A TableInformation object representing the table to be used with the control</param>
    /// <param name="addRecordFieldInfo">An AddRecordFieldInformation object containing distinguishing values for the table</param>
    public RecordControl(MelveTor.Data.TableInformation tableInfo, MelveTor.RecordManagement.AddRecordFieldInformation addRecordFieldInfo)
        : this()
    {
        Initialize(tableInfo, addRecordFieldInfo, null);
    }

    /// <summary>
    /// Constructor for RecordControl which takes a TableInformation object and an explicit name for the control.  The 
    /// explicit name is meant to supercede the programmatically derived name typically assigned by the control.
    /// </summary>  
    /// <param name="tableInfo">A TableInformation object representing the table to be used with the control</param>
    /// <param name="controlName">An explicit name for the control</param>
    public RecordControl(MelveTor.Data.TableInformation tableInfo, string controlName)
        : this()
    {
        Initialize(tableInfo, null, controlName);
    }

    /// <summary>
    /// Constructor for RecordControl which takes a TableInformation object, an AddRecordFieldInformation object containing
    /// pre-defined distinguishing values for the table, and an explicit name for the control.  The 
    /// explicit name is meant to supercede the programmatically derived name typically assigned by the control.
    /// </summary>  
    /// <param name="tableInfo">A TableInformation object representing the table to be used with the control</param>
    /// <param name="addRecordFieldInfo">An AddRecordFieldInformation object containing distinguishing values for the table</param>
    /// <param name="controlName">An explicit name for the control</param>
    public RecordControl(MelveTor.Data.TableInformation tableInfo, MelveTor.RecordManagement.AddRecordFieldInformation addRecordFieldInfo, string controlName)
        : this()
    {
        Initialize(tableInfo, addRecordFieldInfo, controlName);
    }

    /// <summary>
    /// The initializer for the various constructor variants
    /// </summary>
    /// <param name="tableInfo">A TableInformation object representing the table to be used with the control</param>
    /// <param name="addRecordFieldInfo">An AddRecordFieldInformation object containing distinguishing values for the table</param>
    /// <param name="controlName">An explicit name for the control</param>
    private void Initialize(TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo, string controlName)
    {
        // In the designer no RecordManager or viewer is created, so members that use RecordManager
        // must not be called there.
        if (ControlTools.DesignMode())
        {
            return;
        }
        if (addRecordFieldInfo == null)
        {
            RecordManager = new RecordManager(this, tableInfo);
        }
        else
        {
            RecordManager = new RecordManager(this, tableInfo, addRecordFieldInfo);
        }

        // RecordManager.UseNavigationPosition is turned off for every record control.
        RecordManager.UseNavigationPosition = false;
        if (!string.IsNullOrEmpty(controlName))
        {
            this._ControlName = controlName;
        }

        // The status panel is made to match ShowInfoInSaveCancelGroupPanel here because its setter
        // returns early when the value is unchanged, so it would not run for the default.
        stateInfoControl.Visible = ShowInfoInSaveCancelGroupPanel;

        _RecordViewer = GetRecordViewer();
        RecordViewer.SetRecordViewerType(ViewerType.Record);
    }

    /// <summary>
    /// Determine whether to allow the escape key to be used to move back from the Record Control to its
    /// corresponding Table view.
    /// </summary>
    /// <remarks>
    /// The Advanced To Control infrastructure, which is controlled by the BRALANORForm object, requires that the
    /// Visibility property be one of the last properties set by a client form.  So this method, which is called
    /// from OnVisibleChanged will be called after that point so that the Advanced To Control will have already 
    /// been established whenever we call DetermineIfEscapeKeyToTableViewIsAllowed.
    /// </remarks>
    private void  DetermineIfEscapeKeyToTableViewIsAllowed()
    {
        if (MainFormControl != null)
        {
            LanbeLia.UserInterface.NavigationStackManager.NavigationItem currentNavigationItem =
                LanbeLia.UserInterface.NavigationStackManager.PeekCurrent();

            // The escape shortcut is offered only when the navigation item on top is a table or
            // GIS view, and its display name is one of the tables mapped to this control.
            if (MainFormControl.Startup.RecordControlToTableViewDictionary.ContainsKey(ControlName))
            {
                List<string> tableNames = MainFormControl.Startup.RecordControlToTableViewDictionary[ControlName];
                if (currentNavigationItem != null)
                {
                    if (currentNavigationItem.ItemType == LanbeLia.UserInterface.NavigationItemType.TableView ||
                        currentNavigationItem.ItemType == LanbeLia.UserInterface.NavigationItemType.GISView)
                    {
                        if (tableNames.Contains(currentNavigationItem.DisplayString))
                        {
                            _AllowEscapeToTableView = true;
                            _TableViewToEscapeTo = currentNavigationItem.DisplayString;

                            // When the info panel is shown, the escape hint goes into the status
                            // text in RecordEditModeViewSet, not into this label.
                            if (!ShowInfoInSaveCancelGroupPanel)
                            {
                                if (currentNavigationItem.ItemType == LanbeLia.UserInterface.NavigationItemType.TableView)
                                {
                                    this.lbEscapeToTableReminder.Text = "(Press Escape to return to the " + currentNavigationItem.DisplayString + " table.)";
                                }
                                else if (currentNavigationItem.ItemType == LanbeLia.UserInterface.NavigationItemType.GISView)
                                {
                                    this.lbEscapeToTableReminder.Text = "(Press Escape to return to the GIS View.)";
                                }

                                this.lbEscapeToTableReminder.Visible = true;
                                UpdatedHelpVideoLabelLocation();
                            }
                        }
                    }
                }
            }
        }
    }

    [Browsable(false)]
    [DefaultValue(true)]
    public bool ReloadCurrentBeforePageUpAndDown
    {
        get { return _ReloadCurrentBeforePageUpAndDown; }
        set
        {
            if (_ReloadCurrentBeforePageUpAndDown == value)
            {
                return;
            }
            _ReloadCurrentBeforePageUpAndDown = value;
        }
    }
    private bool _ReloadCurrentBeforePageUpAndDown = true;


    [Browsable(false)]
    public bool ShowAuditPrintButton
    {
        get { return _ShowAuditPrintButton; }
        set
        {
            if (_ShowAuditPrintButton == value)
            {
                return;
            }
            _ShowAuditPrintButton = value;
        }
    }
    private bool _ShowAuditPrintButton = true;

    [Browsable(false)]
    public GetAuditReportToPrintDelegate AuditReportToPrintDelegate
    {
        get { return _AuditReportToPrintDelegate; }
        set
        {
            if (_AuditReportToPrintDelegate == value)
            {
                return;
            }
            _AuditReportToPrintDelegate = value;
        }
    }
    private GetAuditReportToPrintDelegate _AuditReportToPrintDelegate;

    /// <summary>
    /// Indicates whether the record control uses Save/Cancel buttons to allow the user a confirmation mechanism when saving or
    /// abandoning pending save content, respectively.
    /// </summary>
    [DefaultValue(false)]
    public bool UseSaveCancel
    {
        get
        {
            return _UseSaveCancel;
        }
        set
        {
            if (_UseSaveCancel == value)
            {
                return;
            }
            // The Cancel button is relabelled and resized to fit: a short "Cancel" next to Save,
            // or the longer "Discard Changes" when it is the only button.
            _UseSaveCancel = value;

            //We don't want to display the save button if we don't want to save/cancel
            SaveButton.Visible = _UseSaveCancel;

            //The cancel button should change it's display depending on whether the save button is showing
            if (_UseSaveCancel)
            {
                this.buttonCancel.Text = "&Cancel";
                this.buttonCancel.Size = new Size(75, 23);
            }
            else
            {
                this.buttonCancel.Text = "Discard Chan&ges";
                this.buttonCancel.Size = new Size(96, 23);
            }
        }
    }
    private bool _UseSaveCancel = false;

    /// <summary>
    /// Determines whether a messagebox opens to notify the user that they must click the edit button
    /// to edit a record.
    /// </summary>
    public bool SupressEditButtonMessage
    {
        get
        {
            return _SupressEditButtonMessage;
        }
        set
        {
            if (_SupressEditButtonMessage == value)
            {
                return;
            }
            _SupressEditButtonMessage = value;
        }
    }
    private bool _SupressEditButtonMessage = false;

    /// <summary>
    /// Returns whether the view requires the edit button to be clicked before a record may be edited.
    /// </summary>
    public bool ViewRequiresEditButtonToEdit
    {
        get
        {
            return _ViewRequiresEditButtonToEdit;
        }
    }

    /// <summary>
    /// Indicates whether the user clicked the edit toolbar button.
    /// </summary>
    public virtual bool UserClickedEditButton
    {
        get
        {
            return _UserClickedEditButton;
        }
        set
        {
            if (_UserClickedEditButton == value)
            {
                return;
            }
            _UserClickedEditButton = value;
        }
    }
    protected bool _ViewRequiresEditButtonToEdit = false;
    private bool _UserClickedEditButton = false;
    public BButton SaveButton
    {
        get
        {
            return buttonSave;
        }
    }

    public Panel SaveCancelPanel
    {
        get
        {
            return panelSaveCancel;
        }
    }

    public bool AllowEscapeToTableView
    {
        get { return _AllowEscapeToTableView; }
    }
    protected bool _AllowEscapeToTableView = false;
    public string TableViewToEscapeTo
    {
        get { return _TableViewToEscapeTo; }
    }
    private string _TableViewToEscapeTo = string.Empty;

    /// <summary>
    /// Last control that had focus before a click on something else often misinterprets the focus control
    /// </summary>
    public virtual System.Windows.Forms.Control LastFocusedControl
    {
        get { return _LastFocusedControl; }
        set
        {
            if (_LastFocusedControl == value)
            {
                return;
            }
            _LastFocusedControl = value;
        }
    }
    private System.Windows.Forms.Control _LastFocusedControl = null;

    /// <summary>
    /// Indicates whether this action is to proceed on a record control which may create a new view which will be
    /// used to present an item in a section of the user interface from which we do not want to add navigational items.
    /// </summary>
    public bool SuspendAddingNavigationItem
    {
        get
        {
            return _SuspendAddingNavigationItem;
        }
        set
        {
            if (_SuspendAddingNavigationItem == value)
            {
                return;
            }
            _SuspendAddingNavigationItem = value;
        }
    }
    private bool _SuspendAddingNavigationItem = false;


    /// <summary>
    /// For DataSet.DataTables which are fashioned from a UDTG, override DataSetType with the type of the UDTG
    /// </summary>
    [Browsable(false)]
    public virtual Type DataSetType
    {
        get
        {
            return null;
        }
    }

    //RecordControl views can override GetInformationControl and return the appropriate control.
    public bool UseInformationControl
    {
        get { return this._UseInformationControl; }
        set
        {
            if (this._UseInformationControl == value)
            {
                return;
            }
            this._UseInformationControl = value;
        }
    }
    [Category("Record"), Description("Indicates whether to use the Information Control.")]
    private bool _UseInformationControl = false;

    [Category("Record")]
    [Description("Indicates whether a new record is immediately inserted into the database when added.")]
    public bool ImmediateInsert 
    {
        get { return this._ImmediateInsert; }
        set
        {
            if (this._ImmediateInsert == value)
            {
                return;
            }
            this._ImmediateInsert = value;
        }
    }
    private bool _ImmediateInsert = false;

    public bool AllowDeletion
    {
        get { return this._AllowDeletion; }
        set
        {
            if (this._AllowDeletion == value)
            {
                return;
            }
            this._AllowDeletion = value;
        }
    }
    [Category("Record")]
    [Description("Indicates whether the deletion of records is possible.")]
    private bool _AllowDeletion = true;

    public bool ShowInfoInSaveCancelGroupPanel
    {
        get { return _ShowInfoInSaveCancelGroupPanel; }
        set
        {
            if (this._ShowInfoInSaveCancelGroupPanel == value)
            {
                return;
            }
            this._ShowInfoInSaveCancelGroupPanel = value;
            stateInfoControl.Visible = value;
        }
    }
    [Category("Appearance"), Description("Indicates whether to show an info control in the task list.")]
    private bool _ShowInfoInSaveCancelGroupPanel = true;

    public bool HideSaveCancelGroupPanel
    {
        get { return _HideSaveCancelGroupPanel; }
        set
        {
            if (this._HideSaveCancelGroupPanel == value)
            {
                return;
            }
            this._HideSaveCancelGroupPanel = value;
            panelSaveCancel.Visible = !value;
        }
    }
    [Category("Appearance"), Description("Hide the Save/Cancel group panel and buttons.  If the panel is hidden, the programmer must provide another way for the user to save or cancel changes, or use AutoSave")]
    private bool _HideSaveCancelGroupPanel = false;

    private ImageList imageList1;
    [Browsable(false)]
    public BThreadPool ThreadPool
    {
        get
        {
            // This null check can only matter if _ThreadPool is cleared, because the field
            // initializer already creates a pool without an owner.
            if (_ThreadPool == null)
            {
                _ThreadPool = new BThreadPool(this);
            }
            return _ThreadPool;
        }
    }
    private BThreadPool _ThreadPool = new BThreadPool();

    [Browsable(false)]
    public MainForm MainForm
    {
        get
        {
            Control parent;
            for (parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is MainForm)
                {
                    return parent as MainForm;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The name of the control.
    /// </summary>
    [Browsable(false)]
    public virtual string ControlName
    {
        get
        {
            return _ControlName;
        }
        protected set
        {
            _ControlName = value;
        }
    }
    private string _ControlName;

    /// <summary>
    /// The record manager handling the records of this control.
    /// </summary>
    [DefaultValue(null)]
    public RecordManager RecordManager
    {
        get
        {
            return recordManager;
        }
        set
        {
            recordManager = value;
        }
    }
    protected RecordManager recordManager;

    public List<IMainControl> SubControls
    {
        get
        {
            return _SubControls;
        }
    }
    private List<IMainControl> _SubControls = new List<IMainControl>();

    protected ToolStripItem tsbAdd;
    protected ToolStripItem tsbNext;
    protected ToolStripItem tsbPrevious;
    protected ToolStripItem tsbDelete;
    protected ToolStripItem tsbEdit;
    protected ToolStripItem tsbSearch;
    protected ToolStripItem tsbAudit;

    public bool wasPageUpOrDownAction;

    #region Data Members

    /// <summary>
    /// Fetch the table which we are bound to.
    /// It may not be fetching the same table that we should be bound to.
    /// </summary>
    [Browsable(false)]
    public DataTable RecordTable
    {
        get
        {
            // RecordTable is null when the DataSet has no table named after RecordManager's table,
            // such as before the first fill.
            if (DataSet == null || !DataSet.Tables.Contains(RecordTableName))
            {
                return null;
            }
            else
            {
                return DataSet.Tables[RecordTableName];
            }
        }
    }

    [Browsable(false)]
    public RecordEditMode RecordEditMode
    {
        get
        {
            if (this.DesignMode)
            {
                return RecordEditMode.View;
            }

            return this.RecordManager.RecordEditMode;
        }
        set
        {
            if (this.DesignMode)
            {
                return;
            }
            if (this.RecordManager.RecordEditMode == value)
            {
                return;
            }
            this.RecordManager.RecordEditMode = value;
        }
    }

    /// <summary>
    /// Indicated whether the view has a data set
    /// </summary>
    /// <returns>true if the view data seta is null, falses otherwise</returns>
    public virtual bool IsDataSetNull
    {
        get
        {
            return _DataSet == null;
        }
    }

    /// <summary>
    /// Gets the DataSet, creating it when it does not exist yet
    /// </summary>
    /// <returns>A DataSet</returns>
    public virtual DataSet DataSet
    {
        get
        {
            // The DataSet is created on first access. When DataSetType gives something other than
            // a DataSet, a plain DataSet is used instead.
            if (_DataSet == null)
            {
                if (DataSetType == null)
                {
                    _DataSet = new DataSet();
                }
                else
                {
                    object set = Activator.CreateInstance(DataSetType);
                    if (set is DataSet)
                    {
                        _DataSet = (DataSet)set;
                    }
                    else
                    {
                        _DataSet = new DataSet();
                    }
                }
            }
            return _DataSet;
        }
    }
    private DataSet _DataSet;

    /// <summary>
    /// Gets or sets the autoSave field.  If set to true each change will be sent right away when it occurs.
    /// If set to False, a Save method call or MainForm.Save call will need to be made in order to save changes.
    /// </summary>
    /// <returns>A bool</returns>
    /// <remarks>
    /// Note that setting this value directly sets the RecordManager autosave flag to the same value.
    /// </remarks>
    [Browsable(false)]
    public bool AutoSave
    {
        get
        {
            if (this.DesignMode)
            {
                return false;
            }
            return RecordManager.AutoSave;
        }
        set
        {
            if (this.DesignMode)
            {
                return;
            }
            RecordManager.AutoSave = value;
        }
    }

    #endregion

    /// <summary>
    /// Dictionary of all the tables we have binding sources for.
    /// </summary>
    public Dictionary<object, object> BindingSourceDictionary
    {
        get
        {
            return _BindingSourceDictionary;
        }
    }
    private Dictionary<object, object> _BindingSourceDictionary = new Dictionary<object, object>();

    /// <summary>
    /// Gets whether this object is in single record mode or not.
    /// </summary>
    public bool SingleRecordMode
    {
        get { return false; }
    }

    /// <summary>
    /// Gets whether the save process is from the control closing.
    /// </summary>
    public bool SaveFromClosing
    {
        get { return _SaveFromClosing; }
    }

    #region Data Access
    /// <summary>
    /// Set the fields that will be selected with UDTGs set to a specific mode.
    /// </summary>
    /// <param name="selectFields">List of field names</param>
    public virtual void SetSelectFields(List<string> selectFields)
    {
    }

    /// <summary>
    /// Returns whether the RecordControl is currently closing
    /// </summary>
    [Browsable(false)]
    public bool ViewClosing
    {
        get { return _ViewClosing; }
    }

    /// <summary>
    /// Indicates whether the user is prompted to confirm deletion of a record.
    /// </summary>
    public virtual bool ConfirmDeletion
    {
        get { return _ConfirmDeletion; }
        set
        {
            if (_ConfirmDeletion == value)
            {
                return;
            }
            _ConfirmDeletion = value;
        }
    }
    [Category("Record")]
    [Description("Indicates whether the user is prompted to confirm deletion of a record.")]
    private bool _ConfirmDeletion = true;

    /// <summary>
    /// Indicates whether the user is prompted with a checkbox yes/no dialog to confirm deletion of a record.
    /// </summary>
    public virtual bool UseConfirmationCheckboxWhenDeletingRecord
    {
        get { return _UseConfirmationCheckboxWhenDeletingRecord; }
        set
        {
            if (_UseConfirmationCheckboxWhenDeletingRecord == value)
            {
                return;
            }
            _UseConfirmationCheckboxWhenDeletingRecord = value;
        }
    }
    [Category("Record")]
    [Description("Indicates whether the user is prompted with a checkbox yes/no dialog to confirm deletion of a record.")]
    private bool _UseConfirmationCheckboxWhenDeletingRecord;

    [Category("Record")]
    [Description("The message displayed to the user when deleting a record and ConfirmDeletion=true.")]
    public virtual string DeleteConfirmationMessage
    {
        get { return _DeleteConfirmationMessage; }
        set
        {
            if (_DeleteConfirmationMessage == value)
            {
                return;
            }
            _DeleteConfirmationMessage = value;
        }
    }
    private string _DeleteConfirmationMessage = "Are you sure you want to delete this record?";

    /// <summary>
    /// Indicates whether the user is prompted to confirm cancelation of record editing.
    /// </summary>
    public virtual bool ConfirmCancelation
    {
        get { return _ConfirmCancelation; }
        set
        {
            if (_ConfirmCancelation == value)
            {
                return;
            }
            _ConfirmCancelation = value;
        }
    }
    [Category("Record")]
    [Description("Indicates whether the user is prompted to confirm cancelation of record editing.")]
    private bool _ConfirmCancelation = true;

    [Category("Record")]
    [Description("The message displayed to the user when canceling the editing of a record and ConfirmCanceation=true.")]
    public virtual string CancelConfirmationMessage
    {
        get { return _CancelConfirmationMessage; }
        set
        {
            if (_CancelConfirmationMessage == value)
            {
                return;
            }
            _CancelConfirmationMessage = value;
        }
    }
    private string _CancelConfirmationMessage = "Are you sure you want to cancel and lose your changes?";

    /// <summary>
    /// The viewer associated with this control.
    /// </summary>
    public RecordViewerBase RecordViewer
    {
        get { return _RecordViewer; }
    }
    private RecordViewerBase _RecordViewer;

    /// <summary>
    /// Occurs just before the fill set happens when loading records
    /// </summary>
    /// <param name="e">The arguments for this method</param>
    public virtual void OnFillDataSet(FillDataSetEventArgs e)
    {
    }
    /// <summary>
    /// Occurs after the dataset was filled.  Use this method to set additional information
    /// about the command, or to make updates to the data filled after the fact.
    /// </summary>
    /// <param name="e">The arguments for this method</param>
    public virtual void OnDataSetFilled(DataSetFilledEventArgs e)
    {

    }

    #endregion

    #region Event Handling
    /// <summary>
    /// Called right before records are loaded
    /// </summary>
    public virtual void OnRecordLoading()
    {
        if (RecordLoading != null)
        {
            RecordLoading(this, new EventArgs());
        }
    }

    /// <summary>
    /// Called right after records are loaded
    /// </summary>
    public virtual void OnRecordLoaded()
    {
        // Enabling and the navigation item depend on the DataSet having at least one table.
        // RecordLoaded is raised even when it has none.
        if (DataSet != null && DataSet.Tables.Count > 0)
        {
            SetEnabling(true);

            // No navigation item is pushed in Add mode, because the new row has no stored key to
            // navigate back to.
            if (RecordEditMode != RecordEditMode.Add)
            {
                if (!SuspendAddingNavigationItem)
                {
                    // The presence check uses RecordTableName, but the lookup below uses
                    // RecordTable.TableName. The two have to stay the same name, or the lookup
                    // could fail.
                    if (ApplicationGlobal.TableInformationDictionary.ContainsKey(RecordTableName))
                    {
                        TableInformation tableInfo = ApplicationGlobal.TableInformationDictionary[RecordTable.TableName];
                        LanbeLia.UserInterface.NavigationStackManager.AddItem(GetNavigationItemText(), GetNavigationItemNodeText(), RecordTable.TableName, tableInfo.KeyValue);
                    }
                }
            }
        }

        if (RecordLoaded != null)
        {
            RecordLoaded(this, new EventArgs());
        }
    }

    /// <summary>
    /// Called before a record is added.  
    /// </summary>
    /// <returns></returns>
    public virtual bool OnRecordAdding()
    {
        SetEnabling(true);

        if (RecordAdding != null)
        {
            RecordAdding(this, new EventArgs());
        }
        return true;
    }

    /// <summary>
    /// Called right after a record is added
    /// </summary>
    public virtual void OnRecordAdded()
    {
        if (RecordAdded != null)
        {
            RecordAdded(this, new EventArgs());
        }
    }

    /// <summary>
    /// Called when a record is being canceled
    /// </summary>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordCanceling()
    {
        if (RecordCanceling != null)
        {
            return RecordCanceling(this);
        }
        return true;
    }

    /// <summary>
    /// Called right after a record is canceled
    /// </summary>
    /// <param name="e">The arguments for this method</param>
    public virtual void OnRecordCanceled(RecordCancellingEventArgs e)
    {
        if (RecordCanceled != null)
        {
            RecordCanceled(this, e);
        }
    }

    /// <summary>
    /// Called when a record is being deleted
    /// </summary>
    /// <param name="row">The DataRow being deleted</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordDeleting(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordDeleting != null)
        {
            return RecordDeleting(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right after a record is deleted
    /// </summary>
    /// <param name="row">The DataRow being deleted</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordDeleted(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordDeleted != null)
        {
            return RecordDeleted(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right after a delete has been committed
    /// </summary>
    public virtual void OnRecordDeleteCommitted()
    {
    }

    /// <summary>
    /// Called when a delete has been aborted / rolled-back
    /// </summary>
    public virtual void OnRecordDeleteAborted()
    {
    }

    /// <summary>
    /// Called when a record is being inserted
    /// </summary>
    /// <param name="row">The DataRow being inserted</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordInserting(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordInserting != null)
        {
            return RecordInserting(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right after a record is inserted
    /// </summary>
    /// <param name="row">The DataRow being inserted</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordInserted(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordInserted != null)
        {
            return RecordInserted(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right after a insert has been committed
    /// </summary>
    public virtual void OnRecordInsertCommitted()
    {
    }

    /// <summary>
    /// Called when a insert has been aborted / rolled-back
    /// </summary>
    public virtual void OnRecordInsertAborted()
    {
    }

    /// <summary>
    /// Called when a record is being updated
    /// </summary>
    /// <param name="row">The DataRow being updated</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The IDbTransaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordUpdating(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordUpdating != null)
        {
            return RecordUpdating(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right after a record is updated
    /// </summary>
    /// <param name="row">The DataRow being updated</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordUpdated(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordUpdated != null)
        {
            return RecordUpdated(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right after an update has been committed
    /// </summary>
    public virtual void OnRecordUpdateCommitted()
    {
    }

    /// <summary>
    /// Called when an update has been aborted / rolled-back
    /// </summary>
    public virtual void OnRecordUpdateAborted()
    {
    }

    /// <summary>
    /// Called right after an identity has been created
    /// </summary>
    /// <param name="identity">The new identity that was created</param>
    /// <param name="row">The DataRow</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnIdentityCreated(object identity, DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (IdentityCreated != null)
        {
            return IdentityCreated(identity, row, connection, transaction);
        }
        return true;
    }

    public virtual bool OnChildIdentityCreated(object identity, DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
    {
        if (ChildIdentityCreated != null)
        {
            return ChildIdentityCreated(identity, row, connection, transaction);
        }
        return true;
    }

    public virtual void ReorderDataSetForAdd(DataSet dataSetAdded, ref List<string> listTableOrder)
    {
        foreach (DataTable table in dataSetAdded.Tables)
        {
            listTableOrder.Add(table.TableName);
        }
    }

    public virtual void ReorderDataSetForDelete(DataSet dataSetDeleted, ref List<string> listTableOrder)
    {
        foreach (DataTable table in dataSetDeleted.Tables)
        {
            listTableOrder.Add(table.TableName);
        }
    }

    /// <summary>
    /// Called when a record is being saved
    /// </summary>
    /// <param name="row">The DataRow being saved</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordSaving(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordSaving != null)
        {
            return RecordSaving(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right before a record is saved but after the BeginTransaction
    /// </summary>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnPreRecordSave()
    {
        return true;
    }

    public virtual bool OnOverrideEntireSaveProcess(LorreviaConnection connection, IDbTransaction transaction, MelveTor.Data.Auditing.AuditRecord auditRecord)
    {
        return false;
    }

    public virtual bool OnOverrideEntireSaveProcess(LorreviaConnection connection, TransactionScope transactionScope, AuditRecord auditRecord)
    {
        return false;
    }

    public virtual void OnOverrideEntireSaveProcessCommitted()
    {
    }

    /// <summary>
    /// Called right after a record is saved
    /// </summary>
    /// <param name="row">The DataRow being saved</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordSaved(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordSaved != null)
        {
            return RecordSaved(row, connection, transaction);
        }
        return true;
    }

    /// <summary>
    /// Called right after a save has been committed
    /// </summary>
    /// <param name="e">The arguments for this method</param>
    public virtual void OnRecordSaveCommitted(RecordSavingEventArgs e)
    {
        if (RecordSaveCommited != null)
        {
            RecordSaveCommited(this, e);
        }
    }

    /// <summary>
    /// Called when a save has been aborted / rolled-back
    /// </summary>
    public virtual void OnRecordSaveAborted()
    {
    }
    /// <summary>
    /// Called when an audit record is being inserted in for a record
    /// </summary>
    /// <param name="auditRecord">The AuditRecord being inserted</param>
    /// <param name="connection">The connection being used</param>
    /// <param name="transaction">The transaction object</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRecordAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
    {
        if (RecordAuditInserting != null)
        {
            return RecordAuditInserting(auditRecord, connection, transaction);
        }
        return true;
    }

    public virtual void OnRecordAuditPreview(AuditRecord auditRecord)
    {
        if (RecordAuditPreview != null)
        {
            RecordAuditPreview(auditRecord);
        }
    }

    /// <summary>
    /// Called before a column value is changed
    /// </summary>
    /// <param name="e">The arguments for this method</param>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnColumnChanging(DataColumnChangeEventArgs e)
    {
        if (ColumnChanging != null)
        {
            return ColumnChanging(e);
        }
        return true;
    }

    /// <summary>
    /// Called after a column value is changed
    /// </summary>
    /// <param name="e">The arguments for this method</param>
    public virtual void OnColumnChanged(DataColumnChangeEventArgs e)
    {
        if (ColumnChanged != null)
        {
            ColumnChanged(this, e);
        }
    }

    #region Events

    /// <summary>
    /// Occurs when the EditMode property for this view is successfully changed.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordEditModeChangedEvent RecordEditModeChanged;
    /// <summary>
    /// Occurs when a record is loading but isn't loaded yet.
    /// </summary>
    [Browsable(false)]
    public event EventHandler RecordLoading;
    /// <summary>
    /// Occurs when a record is loaded.
    /// </summary>
    [Browsable(false)]
    public event EventHandler RecordLoaded;
    /// <summary>
    /// Occurs after a new record fields are blank and the record control is about to enter edit mode.
    /// </summary>
    [Browsable(false)]
    public event EventHandler RecordAdding;
    /// <summary>
    /// Occurs after a new row is inserted in add mode.
    /// </summary>
    [Browsable(false)]
    public event EventHandler RecordAdded;
    /// <summary>
    /// Occurs before column value is changed.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.RecordManagement.DataColumnChangingEventHandler ColumnChanging;
    /// <summary>
    /// Occurs after a column value is changed.
    /// </summary>
    [Browsable(false)]
    public event DataColumnChangeEventHandler ColumnChanged;
    /// <summary>
    /// Occurs before a record is send to the db to be audited. 
    /// This method is fired before RecordSave.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordAuditInsertingEvent RecordAuditInserting;
    /// <summary>
    /// Occurs before a record is send to be audited. This method is fired before RecordInsert.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordAuditPreviewEvent RecordAuditPreview;
    /// <summary>
    /// Occurs before a record is send to the db to be saved. This method is fired before RecordInsert.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordUpdating;
    /// <summary>
    /// Occurs after a record is saved. This method is fired after RecordInsert, Note that RecordInsert is fired before the record is saved.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordUpdated;
    /// <summary>
    /// Occurs after a record is send to the db to be deleted. This method is fired after RecordDelete
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordDeleted;
    /// <summary>
    /// Occurs before a record is deleted. This method is fired before RecordDelete
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordDeleting;
    /// <summary>
    /// Occurs before a record is send to the db to be saved. This method is fired before RecordInsert.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordSaving;
    /// <summary>
    /// Occurs after the record save has commited.  Occurs at the end of the RecordSave method.
    /// </summary>
    [Browsable(false)]
    public event EventHandler RecordSaveCommited;
    /// <summary>
    /// Occurs after a record is saved. This method is fired after RecordInsert, Note that RecordInsert is fired before the record is saved.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordSaved;
    /// <summary>
    /// Occurs while a record is being canceled.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.CancelableRecordEvent RecordCanceling;
    /// <summary>
    /// Occurs after a record is canceled.
    /// </summary>
    [Browsable(false)]
    public event EventHandler RecordCanceled;
    /// <summary>
    /// Occurs after a record is inserted but before Updating.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordInserting;
    /// <summary>
    /// Occurs after a record is inserted.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.RecordUpdateEvent RecordInserted;
    [Browsable(false)]
    public event MelveTor.Data.ChildIdentityCreatedEvent ChildIdentityCreated;
    /// <summary>
    /// Occurs after an identity has been created for a table.
    /// </summary>
    [Browsable(false)]
    public event MelveTor.Data.ChildIdentityCreatedEvent IdentityCreated;
    #endregion  //Events

    #endregion  //Event Handling

    #region Record View Event Handling

    /// <summary>
    /// Called before a row is deleted.
    /// </summary>
    /// <returns>Returns true or false bool</returns>
    public virtual bool OnRowDeleting(DataRow row)
    {
        return true;
    }

    /// <summary>
    /// Called when the edit mode is changing
    /// </summary>
    /// <param name="proposedMode">The proposed EditMode</param>
    /// <returns>Returns true of false bool</returns>
    public virtual bool OnRecordEditModeChanging(RecordEditMode proposedMode)
    {
        return true;
    }

    /// <summary>
    /// OnRecordEditModeChanged is fired when the EditMode of the view changes.  This is called when the mode has changed.
    /// </summary>
    /// <param name="newMode">The new EditMode</param>
    public virtual void OnRecordEditModeChanged(RecordEditMode newMode)
    {
        // Modes outside Add, View and Edit return early. The buttons, main form state and
        // RecordEditModeChanged are then left untouched.
        switch (newMode)
        {
            case RecordEditMode.Add:
                RecordEditModeAddSet();
                break;
            case RecordEditMode.View:
                RecordEditModeViewSet();
                break;
            case RecordEditMode.Edit:
                RecordEditModeEditSet();
                break;
            default:
                return;
        }

        // Save and Cancel are enabled only outside View mode, so there is nothing to save or
        // discard while only viewing.
        buttonCancel.Enabled = newMode != RecordEditMode.View;
        buttonSave.Enabled = newMode != RecordEditMode.View;
        // The change-viewer link is shown only when auditing is on and there can be pending
        // changes.
        btnViewChanges.Visible = RecordManager.AuditingEnabled && (newMode != RecordEditMode.View);

        #region Disable / Enabled MainForm Controls based on the mode due to Save/Cancel or not

        if (MainFormControl != null)
        {
            // With Save/Cancel on, the tree, menu, toolbar, quick search and user control are
            // locked until the edit is saved or cancelled. This keeps the user from leaving a
            // record in the middle of an edit.
            if (UseSaveCancel)
            {
                MainFormControl.TreeEnabled = (newMode == RecordEditMode.View);
                DisableToolbarWhenNotViewing(newMode);
                MainFormControl.MenuEnabled = (newMode == RecordEditMode.View);
                MainFormControl.QuickSearchEnabled = (newMode == RecordEditMode.View);
                MainFormControl.UserControlEnabled = (newMode == RecordEditMode.View);

                if (MainFormControl.TreeUserControl != null)
                {
                    MainFormControl.TreeUserControl.Enabled = newMode == RecordEditMode.View;
                }
            }
            else
            {
                // Without Save/Cancel, the main form stays usable because navigation saves
                // automatically. Only the tree user control still follows the mode.
                MainFormControl.TreeEnabled = true;
                DisableToolbarWhenNotViewing(RecordEditMode.View);
                MainFormControl.MenuEnabled = true;
                MainFormControl.QuickSearchEnabled = true;
                MainFormControl.UserControlEnabled = true;

                if (MainFormControl.TreeUserControl != null)
                {
                    MainFormControl.TreeUserControl.Enabled = (newMode == RecordEditMode.View);
                }
            }

        }
        #endregion

        if (RecordEditModeChanged != null)
        {
            RecordEditModeChanged(newMode);
        }
    }
    #endregion Record View Event Handling

    #region Record View Members

    public virtual void DisableToolbarWhenNotViewing(RecordEditMode newMode)
    {
        MainFormControl.ToolBarEnabled = (newMode == RecordEditMode.View);
    }

    /// <summary>
    /// Displays an error message to the user.  Occurs if General data is wrong.
    /// </summary>
    /// <param name="errorType">The RecordErrorType of the error</param>
    /// <param name="error">The ErrorCode of the error</param>
    /// <param name="exception">The errors exception if applicable</param>
    public virtual void ShowError(RecordErrorType errorType, ErrorCode error, Exception exception)
    {
        MiscTools.DisplayError(error, true, false);
    }

    /// <summary>
    /// Displays an error message to the user.  Occurs if General data is wrong.
    /// </summary>
    /// <param name="errorType">The RecordErrorType of the error</param>
    /// <param name="message">The message to display to the user.</param>
    /// <param name="title">The title of the error</param>
    /// <param name="exception">The errors exception if applicable</param>
    public virtual void ShowError(RecordErrorType errorType, string message, string title, Exception exception)
    {
        if (exception != null)
        {
            BMessageBoxWithDetails.Show(message, title, exception, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Facilitates security usage to determine whether or not deletion is allowed.
    /// </summary>
    /// <returns></returns>
    public virtual bool AllowRecordDeletion()
    {
        return true;
    }

    /// <summary>
    /// Prompts the user to add a new record.  Occurs when Add is pressed and there is no record found.
    /// </summary>
    /// <param name="immediateInsert">A out bool that determines whether to save the record right away(true) or
    /// after all default field values have been filled in.</param>
    /// <returns>If returns false, the view will not go into Add mode and return to its previous mode.</returns>
    public virtual bool PromptAddRecord(out bool immediateInsert)
    {
        // The default returns false, so Add mode is not entered. A hint balloon on the Add button
        // shows the user where to add a record.
        immediateInsert = false;

        SetEnabling(false);

        // Create a new balloon tip instance
        if (tsbAdd != null)
        {
            if (tsbAdd.Visible)
            {
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbAdd,
                    BalloonTipType.HoverBalloon, "Hint",
                    "Click here to add a new " + RecordManager.TableInfo.RecordTypeName + ".",
                    BalloonAlignment.BottomLeft,
                    BalloonTipIcon.Info);
                balloonTip.Show();
            }
        }

        return false;
    }

    public void UpdateNavigationPosition(int currentRecordIndex, int recordCount)
    {
        OnUpdateNavigationPosition(currentRecordIndex, recordCount);
    }

    /// <summary>
    /// Called each time the navigation position is being updated.  Views may override this method
    /// in order to update their navigation info control.
    /// </summary>
    /// <param name="currentRecordIndex"></param>
    /// <param name="recordCount"></param>
    public virtual void OnUpdateNavigationPosition(int currentRecordIndex, int recordCount)
    {

    }

    /// <summary>
    /// Shows balloon tip and/or a confirmation prompt that indicates user just tried to get to the last record.
    /// </summary>
    public virtual void SignalLastRecordReached()
    {
        string message = LastRecordReachedMessage();
        string title = "Notice";

        // Create a new balloon tip instance
        if (tsbNext != null)
        {
            if (tsbNext.Visible)
            {
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                // No new balloon is shown while one is already showing, so repeated key presses do
                // not stack balloons. When the button is hidden or missing, a message box is shown
                // instead.
                if (!balloonTip.IsShowing)
                {
                    balloonTip.BalloonShowDuration = 1500;
                    balloonTip.Format(tsbNext,
                        BalloonTipType.MessageBalloon, title,
                        message,
                        BalloonAlignment.TopMiddle,
                        BalloonTipIcon.Info);
                    balloonTip.Show();
                }
                return;
            }
        }

        BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Shows balloon tip and/or a confirmation prompt that indicates user just tried to get to the first record.
    /// </summary>
    public virtual void SignalFirstRecordReached()
    {
        string message = FirstRecordReachedMessage();
        string title = "Notice";

        // Create a new balloon tip instance
        if (tsbPrevious != null)
        {
            if (tsbPrevious.Visible)
            {
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                if (!balloonTip.IsShowing)
                {
                    balloonTip.BalloonShowDuration = 1500;
                    balloonTip.Format(tsbPrevious,
                        BalloonTipType.MessageBalloon, title,
                        message,
                        BalloonAlignment.TopMiddle,
                        BalloonTipIcon.Info);
                    balloonTip.Show();
                }
                return;
            }
        }
        BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Returns the first record reached message.  This is a message which updates the user that they
    /// are at the first record/dataset.
    /// </summary>
    /// <returns></returns>
    public virtual string FirstRecordReachedMessage()
    {
        return "You have reached the first " + RecordManager.TableInfo.RecordTypeName;
    }

    /// <summary>
    /// Returns the last record reached message.  This is a message which updates the user that they
    /// are at the last record/dataset.
    /// </summary>
    /// <returns></returns>
    public virtual string LastRecordReachedMessage()
    {
        return "You have reached the last " + RecordManager.TableInfo.RecordTypeName;
    }

    /// <summary>
    /// Ends editing mode, if we are in it, so that the new edit control can be activated properly
    /// </summary>
    public virtual bool ExitEditingModeIfNecessary()
    {
        // This walks down nested ContainerControls to the innermost focused control, because
        // ActiveControl on this control may only be a container.
        Control myControl = this.ActiveControl;
        ContainerControl ctrlContainer = this;
        while ((ctrlContainer != null) && (ctrlContainer.ActiveControl != null))
        {
            myControl = ctrlContainer.ActiveControl;
            ctrlContainer = myControl as ContainerControl;
        }

        // This only acts when a parent reports edit mode and there is a focused control; otherwise
        // nothing is changed and false is returned.
        if (ControlTools.GetParentEditMode(this) && myControl != null)
        {
            try
            {
                if (myControl != null && myControl is IControlEdit)
                {
                    bool includeMask = false;
                    // An unfinished mask is passed as includeMask = true, so the control exits
                    // edit mode keeping its mask characters.
                    if (myControl is MaskedTextBox && !(myControl as MaskedTextBox).MaskFull)
                    {
                        includeMask = true;
                    }

                    (myControl as IControlEdit).ExitEditMode(includeMask);
                    return true;
                }
                else if (myControl != null && myControl is TextBoxBase && (myControl as TextBoxBase).Multiline)
                {
                    myControl.Focus();
                    // Multiline text boxes and unfinished masked boxes are sent Escape, which ends
                    // editing without the Enter that a multiline box would take as a newline.
                    // Application.DoEvents lets the sent key be processed before this method
                    // returns.
                    SendKeys.Send("{ESC}");
                    Application.DoEvents();
                    return true;
                }
                else if (myControl != null && myControl is MaskedTextBox && !(myControl as MaskedTextBox).MaskFull)
                {
                    myControl.Focus();
                    SendKeys.Send("{ESC}");
                    Application.DoEvents();
                    return true;
                }
                else if (myControl != null && !(myControl is BButton))
                {
                    myControl.Focus();
                    SendKeys.Send("{ENTER}");
                    Application.DoEvents();
                    return true;
                }
            }
            catch (Exception)
            {
            }
        }

        return false;
    }

    /// <summary>
    /// Indicates whether the first field should receive focus when the record is added.  
    /// </summary>
    /// <returns></returns>
    public virtual bool ShouldFocusFirstControlAfterRecordAdded()
    {
        return true;
    }

    /// <summary>
    /// Called to refresh all controls due to edit mode change.
    /// </summary>
    public virtual void RefreshControls()
    {
        this.Refresh();
    }

    /// <summary>
    /// Called before the view is closed.  Performs any additional actions required at close.
    /// </summary>
    public void Close()
    {
        // If there are changes pending that are not yet saved we should save since in the thick client
        // model, the object will lose context without it's previous client state and all changes will
        // be lost.  The same is not necessarily true in the web context.
        if (this.AutoSave)
        {
            _SaveFromClosing = true;
            RecordManager.Save();
            _SaveFromClosing = false;
        }
        SetEnabling(false);
    }

    /// <summary>
    /// Called when there is no record loaded when a record load attempt was executed.
    /// </summary>
    public virtual void OnNoRecordLoaded()
    {
    }

    /// <summary>
    /// Occurs when a desired action required the edit toolbar button to be pressed.
    /// </summary>
    public virtual void ShowMustClickEditButtonError()
    {
        if (!SupressEditButtonMessage)
        {
            if (tsbEdit == null)
            {
                string msg = "You must first click the 'Edit' toolbar button before you may edit this " + RecordManager.TableInfo.RecordTypeName + ".";
                string ttl = "Cannot Edit In View Mode";
                BMessageBox.Show(msg, ttl,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                string msg = "You must first click the 'Edit' button before you may edit this " + RecordManager.TableInfo.RecordTypeName ;
                string ttl = "";
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tsbEdit,
                    BalloonTipType.MessageBalloon, ttl,
                    msg,
                    BalloonAlignment.BottomMiddle,
                    BalloonTipIcon.Error);
                balloonTip.Show();
            }
        }
    }


    /// <summary>
    /// Called when a user enters view mode and clicks on the edit button to enter edit mode.  This event
    /// handler is called after the edit button is pressed but before the controls are enabled.  This is
    /// intended to give the programmer a place to disable controls that do not need to be enabled.
    /// </summary>
    /// <param name="e"></param>
    public virtual void DisableControlsBasedOnEditButton(DisableControlForEditButtonEventArgs e)
    {
        FreezePainting(true);
        ControlTools.SetControlsReadOnly(this.Controls, true);
        FreezePainting(false);
    }

    /// <summary>
    /// Called when the user enters view mode and clicks the edit button to enter edit mode.  This event
    /// handler is called after the controls have been enabled.  This is intended to give the programmer a
    /// place to enable controls that need to be enabled.
    /// </summary>
    /// <param name="e"></param>
    public virtual void EnableControlsBasedOnEditButton(EnableControlForEditButtonEventArgs e)
    {
        FreezePainting(true);
        ControlTools.SetControlsReadOnly(this.Controls, false);
        FreezePainting(false);
    }

    /// <summary>
    /// Called when adding a new record and after the add is complete.  Determines whether to continue to save
    /// the new record to the database etc.  This is only an option when using the Save/Cancel button construct.
    /// </summary>
    /// <param name="newValue"></param>
    /// <param name="abortAdd"></param>
    /// <returns></returns>
    public virtual bool ValidateNewRecordValue(object newValue, out bool abortAdd)
    {
        abortAdd = false;
        // An empty value aborts only if the user says Yes. In either case false is returned,
        // because the value is not valid.
        if (newValue == null || newValue.ToString().Length == 0)
        {
            if (DialogResult.Yes == BMessageBox.Show(
                "You have not entered a value for the new " + RecordManager.TableInfo.RecordTypeName + ".  Cancel add?", "Cancel Add",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                abortAdd = true;
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns whether a form is allowed to advance to another object through the
    /// press of the enter key.  Advancing by Enter Key should be disabled if the new control
    /// receiving the focus event from the Enter Key process commonly triggers (or may trigger) 
    /// a window to appear, thereby taking away focus from calling window.  
    /// Default is true
    /// </summary>
    /// <param name="control"></param>
    /// <returns></returns>
    public bool CanEnterKeyAdvancedToControl(object control)
    {
        if (!(control is Control))
        {
            return true;
        }

        return CanEnterKeyAdvancedToControl((Control)control);
    }

    /// <summary>
    /// Returns whether a form is allowed to advance to another object through the
    /// press of the enter key.  Advancing by Enter Key should be disabled if the new control
    /// receiving the focus event from the Enter Key process commonly triggers (or may trigger) 
    /// a window to appear, thereby taking away focus from calling window.  
    /// Default is true
    /// </summary>
    /// <param name="control"></param>
    /// <returns></returns>
    public virtual bool CanEnterKeyAdvancedToControl(Control control)
    {
        return true;
    }

    /// <summary>
    /// This method checks the current user's security access reading the edit setting for
    /// the specified column name reutrning true if there is no security setup on the appropriate
    /// field.
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="showErrorMessage"></param>
    /// <returns></returns>
    public virtual bool CheckEditColumnSecurity(string columnName, bool showErrorMessage)
    {
        return true;
    }

    /// <summary>
    /// This method checks the current user's security access reading the edit setting for
    /// the specified edit mode setting returning true if there is no security setup on the
    /// appropriate field.
    /// </summary>
    /// <param name="proposedMode"></param>
    /// <param name="showErrorMessage"></param>
    /// <returns></returns>
    public virtual bool CheckEditModeSecurity(RecordEditMode proposedMode, bool showErrorMessage)
    {
        return true;
    }

    /// <summary>
    /// This method checks if the user has access to to the securityItem, returning
    /// an ErrorCode result.
    /// </summary>
    /// <param name="securityItem"></param>
    /// <param name="showMessage"></param>
    /// <returns></returns>
    public ErrorCode HasSecurityAccess(SecurityItem securityItem, bool showMessage)
    {
        bool hasAccess = SecurityManager.HasAccess(securityItem, showMessage);
        if (!hasAccess)
        {
            return new ErrorCode(false, securityItem.NoAccessText);
        }
        return new ErrorCode(true);
    }


    /// <summary>
    /// Returns a reference to the reqord manager
    /// </summary>
    /// <returns></returns>
    public RecordManagerBase GetRecordManager()
    {
        return RecordManager;
    }
    #endregion Record View Members



    #region Record View Properties

    bool IRecordView.Visible
    {
        get
        {
            return this.Visible;
        }
    }

    bool IRecordView.Enabled
    {
        get
        {
            return this.Enabled;
        }
        set
        {
            this.Enabled = value;
        }
    }

    bool MelveTor.Interfaces.IDetailsLoader.Visible
    {
        get
        {
            return this.Visible;
        }
    }

    bool MelveTor.Interfaces.IDetailsLoader.IsDisposed
    {
        get
        {
            return this.IsDisposed;
        }
    }

    #endregion

    #region Original Data Members

    public void ResetOriginalData(bool clearChanges)
    {
        RecordManager.ResetOriginalData(clearChanges);
    }

    #endregion Original Data Members

    /// <summary>
    /// Returns the appropriate Viewer for this control object.
    /// </summary>
    /// <returns></returns>
    public virtual RecordViewerBase GetRecordViewer()
    {
        return new RecordViewerBase(this);
    }

    /// <summary>
    /// Fetches the requested control from the record control's control hierarchy.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="controlName"></param>
    /// <returns></returns>
    public virtual T GetControl<T>(string controlName)
    {
        return ControlTools.GetControl<T>(this, controlName);
    }

    /// <summary>
    /// Returns the primary key value of the RecordControlObject.
    /// The object must be overridden and interpretted.
    /// </summary>
    /// <returns></returns>
    public virtual object GetAuditKeyValue()
    {
        if (RecordManager != null)
        {
            return RecordManager.TableInfo.KeyValue;
        }
        return null;
    }

    /// <summary>
    /// Returns the primary table name for reference tables name property
    /// for auditing.
    /// The object must be overridden and interpretted.
    /// </summary>
    /// <returns></returns>
    public virtual string GetAuditReferenceTableName()
    {
        if (RecordManager != null)
        {
            return RecordManager.TableInfo.TableName;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the name of the view for calling objects to simply refer to the name of the
    /// primary table that it loaded.  I.e.  Vendor.  
    /// </summary>
    /// <returns></returns>
    public virtual string GetAuditDisplayName()
    {
        if (RecordManager != null)
        {
            return RecordManager.TableInfo.RecordTypeName;
        }
        return string.Empty;
    }

    public virtual string GetRecordTypeString(bool forSearch)
    {
        return string.Empty;
    }

    /// <summary>
    /// Generally used with page audit.  
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    public virtual bool SkipColumnChangingEvent(object sender, DataColumnChangeEventArgs e)
    {
        return false;
    }

    #region OnEvent and Misc

    /// <summary>
    /// Fires when a Control which the current recorderd has focus presses a key.  Controls for this event are
    /// responsible for calling this event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public virtual void HandleKeyDown(object sender, KeyEventArgs e)
    {
        // This branch runs in View mode, or whenever Save/Cancel is off. With Save/Cancel on and a
        // record being edited, navigation is blocked by the Edit branch further down, and Add mode
        // gets no navigation shortcuts at all.
        if (RecordEditMode == RecordEditMode.View || !UseSaveCancel)
        {
            bool saveCompletedSuccessfully = true;
            // Every shortcut below follows the same order: without Save/Cancel, pending edits are
            // saved first, and the action runs only if that save succeeded. This way a failed save
            // never loses the user's changes.
            if (e.KeyCode == Keys.Back && e.Control)
            {
                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                if (saveCompletedSuccessfully)
                {
                    LanbeLia.UserInterface.NavigationStackManager.Back();
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                // The flag is set only around DoSave, so the save knows it came from paging. It is
                // cleared before DoNext runs, so navigation itself is not affected by it.
                wasPageUpOrDownAction = true;
                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                wasPageUpOrDownAction = false;
                if (saveCompletedSuccessfully)
                {
                    DoNext();
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                wasPageUpOrDownAction = true;
                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                wasPageUpOrDownAction = false;
                if (saveCompletedSuccessfully)
                {
                    DoPrevious();
                }
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.Home)
            {
				//Make sure that the key sequence isn't ctrl shift home since we are grabbing ctrl-home (1st record hotkey) in the mainform
                //and ctrl-shift-home is the sequence for selecting all the rows from the selected row to the first row in a table view.
                if (e.Control && e.Shift)
                {
                    //If the focused control is a dgv and multiselect is on, then we have to break out so as not to interfere with the table view keyboard shortcuts.
                    Control focusedControl = LanbeLia.UserInterface.ControlManager.GetFocusedControl();
                    if (focusedControl != null)
                    {
                        if (focusedControl is DataGridView)
                        {
                            if ((focusedControl as DataGridView).MultiSelect && (focusedControl as DataGridView).SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                            {
                                return;
                            }
                        }
                    }
                }

                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                if (saveCompletedSuccessfully)
                {
                    DoFirst();
                }
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.End)
            {
				//Make sure that the key sequence isn't ctrl shift end since we are grabbing ctrl-end (last record hotkey) in the mainform
                //and ctrl-shift-end is the sequence for selecting all the rows from the selected row to the last row in a table view.
                if (e.Control && e.Shift)
                {
                    //If the focused control is a dgv and multiselect is on, then we have to break out so as not to interfere with the table view keyboard shortcuts.
                    Control focusedControl = LanbeLia.UserInterface.ControlManager.GetFocusedControl();
                    if (focusedControl != null)
                    {
                        if (focusedControl is DataGridView)
                        {
                            if ((focusedControl as DataGridView).MultiSelect && (focusedControl as DataGridView).SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                            {
                                return;
                            }
                        }
                    }
                }

                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                if (saveCompletedSuccessfully)
                {
                    DoLast();
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                if (saveCompletedSuccessfully)
                {
                    DoDelete();
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Insert)
            {
                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                if (saveCompletedSuccessfully)
                {
                    DoAdd();
                }
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                if (saveCompletedSuccessfully)
                {
                    DoEdit();
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
                {
                    saveCompletedSuccessfully = DoSave();
                }
                if (saveCompletedSuccessfully)
                {
                    DoSearch();
                }
                e.Handled = true;
            }
        }
        else if (RecordEditMode == RecordEditMode.Edit)
        {
            if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.PageUp || ((e.KeyCode == Keys.End) && e.Control) || ((e.KeyCode == Keys.Home) && e.Control))
            {
                string message = "You must save or cancel your changes before moving on to another record.";
                string title = "Error";
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                if (!balloonTip.IsShowing)
                {
					balloonTip.BalloonShowDuration = 1500;
                    balloonTip.WrapLength = 40;
                    // PageDown anchors the balloon to the Previous button and every other key
                    // anchors it to Next. The pairing reads reversed, so check it against the
                    // toolbar before changing it.
                    ToolStripItem tsbTemp = (e.KeyCode == Keys.PageDown) ? tsbPrevious : tsbNext;
                    balloonTip.Format(tsbTemp,
                        BalloonTipType.MessageBalloon, title,
                        message,
                        BalloonAlignment.TopLeft,
                        BalloonTipIcon.Info);
                    balloonTip.Show();
                }
                e.Handled = true;
            }
        }

        // Alt+V opens the change information in Add and Edit modes, including when Save/Cancel is
        // on.
        if (RecordEditMode != RecordEditMode.View)
        {
            if (e.KeyCode == Keys.V && e.Alt)
            {
                this.RecordManager.ViewCurrentChangeInformation();
                e.Handled = true;
                return;
            }
        }
    }

    /// <summary>
    /// Fires when a toolbar item on the MainForm is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="clickedItem"></param>
    public virtual void HandleToolBarClick(object sender, ToolStripItem clickedItem)
    {
        // Any toolbar click first saves pending edits when Save/Cancel is off. A failed save stops
        // the click from acting at all, even before the enabled check.
        if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
        {
            if (!DoSave())
            {
                return;
            }
        }

        // A disabled item is ignored here as well, because this handler can be reached without
        // going through the button's own enabled state.
        if (!clickedItem.Enabled)
        {
            return;
        }

        // Each action matches two item names: the long name and the short one that
        // GetDefaultToolStrip assigns. Both forms have to be kept when a button is renamed.
        switch (clickedItem.Name)
        {
            case "toolBarButtonEdit":
            case "Edit":
                DoEdit();
                break;
            case "toolBarButtonNext":
            case "Next":
                DoNext();
                break;
            case "toolBarButtonPrev":
            case "Prev":
                DoPrevious();
                break;
            case "toolBarButtonFirst":
            case "First":
                DoFirst();
                break;
            case "toolBarButtonLast":
            case "Last":
                DoLast();
                break;
            case "toolbarButtonAdd":
            case "Add":
                DoAdd();
                break;
            case "toolbarButtonDelete":
            case "Delete":
                DoDelete();
                break;
            case "toolBarButtonSearch":
            case "Search":
                DoSearch();
                break;
            case "toolBarButtonIndex":
            case "Index":
                DoSetIndex();
                break;
            case "Audit":
                ViewAuditInformation();
                break;
            case "toolBarButtonPrint":
                break;
            case "tbbNavigateBack":
                break;
            default:
                // Any unrecognised item that is a split button opens its drop-down. Other unknown
                // items do nothing.
                if (clickedItem is BToolStripSplitButton)
                {
                    (clickedItem as BToolStripSplitButton).ShowDropDown();
                }
                break;
   
        }
    }

    public virtual bool RequestSave()
    {
        bool valid = true;
        // Saving is skipped in View and Search modes, and whenever Save/Cancel is on, where the
        // user saves explicitly. In those cases the result stays true.
        if (!UseSaveCancel && RecordEditMode != RecordEditMode.View && RecordEditMode != RecordEditMode.Search)
        {
            this.ExitEditingModeIfNecessary();
            // The above attempt to exit editing mode does not always result in the edit mode being exited.
            if (!this.EditMode)
            {
                if (this.MainForm != null && this.MainForm.DoNotReloadRecordOnSave)
                {
                    valid = RecordManager.Save(false, false); //don't reload record
                }
                else
                {
                    bool reload = true;
                    // The reload is suppressed only for a page action, and only when
                    // ReloadCurrentBeforePageUpAndDown is false.
                    if (wasPageUpOrDownAction && !ReloadCurrentBeforePageUpAndDown)
                    {
                        reload = false;
                    }
                    valid = RecordManager.Save(reload, false);
                    wasPageUpOrDownAction = false;
                }
            }
            else
            {
                return false;
            }
        }
        return valid;
    }

    /// <summary>
    /// Notify the record control that a load was requested from the main form.
    /// </summary>
    /// <param name="pagination">MelveTor.Data.Pagination object: containins parameters for a paginated load or null</param>
    public virtual void RequestLoad(Pagination pagination)
    {
        if (RecordEditMode != RecordEditMode.Add && RecordEditMode != RecordEditMode.Edit)
        {
            RecordManager.RecordLoad(pagination);
        }
    }
    #endregion OnEvent and Misc

    #region Menu Creation

    /// <summary>
    /// Creates the menu item which the control provides to the MainForm.  The sub items are supplied through AddMenuItems.
    /// Returns null when no sub items were added.
    /// </summary>
    /// <returns></returns>
    public ToolStripMenuItem CreateMenuItem()
    {
        //CreateMenuItem has a primary purpose of creating a menu item for the parent form.
        ToolStripMenuItem tsMenuItem = new ToolStripMenuItem(this._ControlName);
        tsMenuItem.DropDownOpening += new System.EventHandler(tsMenuItem_DropDownOpening);
        MenuBuilder builder = new MenuBuilder();
        AddMenuItems(builder);
        ToolStripItem[] toolStripItemArray = builder.GetMenu();
        // With no sub items, null is returned and the menu item is left for collection, together
        // with its DropDownOpening subscription.
        if (toolStripItemArray.Length > 0)
        {
            foreach (ToolStripItem item in toolStripItemArray)
            {
                tsMenuItem.DropDownItems.Add(item);
            }
            tsMenuItem.DropDown.ImageList = ApplicationGlobal.ImageList;
            return tsMenuItem;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Overloads to this will build a menu.
    /// </summary>
    /// <param name="menuBuilder"></param>
    /// <returns></returns>
    protected virtual void AddMenuItems(MenuBuilder menuBuilder)
    {
        
    }

    /// <summary>
    /// Event which fires just before putting up a menu.  This is the appropriate place by which to open additional
    /// menu contents for the dropdown.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void tsMenuItem_DropDownOpening(object sender, EventArgs e)
    {
        if (sender is ToolStripMenuItem)
        {
            UpdateMenuState((sender as ToolStripMenuItem).DropDownItems);
        }
    }

    public void UpdateNavigationMenuState(ToolStripItemCollection menuItems)
    {
        UpdateMenuState(menuItems);
    }

    /// <summary>
    /// Updates the items in a dropdown menu whenever the dropdown is about to be opened.
    /// </summary>
    /// <param name="menuItems"></param>
    /// <remarks>
    /// Items with children are processed recursively.  Items without children are presumed to be control specific
    /// and are enabled according to the visibility of this control, or when the MainForm's ActiveView is one of the
    /// SubControls.  Implementing controls may override MenuOpening to set the enabling of their items.
    /// </remarks>
    private void UpdateMenuState(ToolStripItemCollection menuItems)
    {
        foreach (ToolStripItem item in menuItems)
        {
            //if there are children in the item.DropDownItems then this is a featured menu and needs to be treated
            //generally.
            if (item is ToolStripMenuItem && ((ToolStripMenuItem)item).DropDownItems.Count > 0)
            {
                UpdateMenuState(((ToolStripMenuItem)item).DropDownItems);
            }
            //if there are no children then this is a context specific menu item.
            else
            {
                bool visible = this.Visible;
                Control parent;
                for (parent = this.Parent; parent != null; parent = parent.Parent)
                {
                    if (parent is MainForm)
                    {
                        MainForm mainForm = parent as MainForm;
                        // A leaf menu item is enabled while this control is visible, or while one
                        // of its SubControls is the MainForm's active view. MenuOpening can still
                        // override that.
                        if (mainForm != null && this.SubControls.Contains(mainForm.ActiveView))
                        {
                            visible = true;
                            break;
                        }
                        break;
                    }
                }

                MenuOpening(item, ref visible);
                item.Enabled = visible;
            }
        }
    }

    /// <summary>
    /// Event fires whenever a menu item which was preprocessed during the MenuDropDown event
    /// is about to be processed.  
    /// </summary>
    /// <param name="tsMenuItem"></param>
    /// <param name="enable"></param>
    protected virtual void MenuOpening(ToolStripItem tsMenuItem, ref bool enable)
    {
    }
    #endregion Menu Creation

    #region Toolbar Creation


    /// <summary>
    /// Must override if the control provides toolbar items to the MainForm. Returns a menu group bar to insert into the toolbar location between the
    /// sp and tree seperators.
    /// </summary>
    /// <returns>ToolStrip</returns>
    public virtual ToolStrip CreateToolbar()
    {
        return null;
    }

    /// <summary>
    /// In the record view, this object value is also the RecordManager value of primary table name
    /// </summary>
    [Browsable(false)]
    public object RecordKey
    {
        get
        {
            if (this.RecordManager != null && this.RecordManager.TableInfo != null)
            {
                return this.RecordManager.TableInfo.KeyValue;
            }
            return null;
        }
    }

    [Browsable(false)]
    public string RecordTableName
    {
        get
        {
            if (this.RecordManager != null && this.RecordManager.TableInfo != null)
            {
                return this.RecordManager.TableInfo.TableName;
            }
            return string.Empty;
        }
    }

    #endregion 

    #region CheckBindingSourcesForTableName/RemoveRow methods

    /// <summary>
    /// Checks the bindingsource dictionary to see if the binding source exist for a given table
    /// </summary>
    /// <param name="tableRet">The record information if it is valid for the BindingSource for the table</param>
    /// <param name="tableName">The name of the table name to check for</param>
    /// <param name="removeTable">Determines whether to remove the record from the dictionary</param>
    /// <returns>Returns true if the table name exists in the bindingsource dictionary, otherwise false</returns>
    public bool CheckBindingSourcesForTable(out DataTable tableRet, string tableName, bool removeTable)
    {
        return this.RecordManager.CheckBindingSourcesForTable(out tableRet, tableName, removeTable);
    }

    #endregion

    #region SetTableDefaultsFromSchema method

    /// <summary>
    /// Sets the default values for a table based on the formats supplied in the schema.  Appropriate for use with
    /// an "Add" of a new record for which the schema information is established.
    /// </summary>
    /// <param name="table"></param>
    public void SetTableDefaultsFromSchema(DataTable table)
    {
        this.RecordManager.SetTableDefaultsFromSchema(table);
    }

    #endregion


    #region SecurityAccessWarningDialog and ProgramSetupErrorForm

    /// <summary>
    /// Displays a form which tells the user that they do not have access or should not normally have access to some aspect of the
    /// application.
    /// </summary>
    /// <param name="message">The message to display to the user</param>
    /// <param name="category">The category or categories of access required to use the aspect of the application which is being accessed</param>
    /// <param name="securityItem">The security item or items to which access is being attempted.</param>
    public virtual void DisplaySecurityAccessWarning(string message, string category, string securityItem)
    {
        using (SecurityAccessWarningDialog f = new SecurityAccessWarningDialog())
        {
            f.ErrorText = message;
            f.Category = category;
            f.Item = securityItem;
            MiscTools.LaunchFormModal(f, null);
        }
    }

    /// <summary>
    /// Displays a form which tells the user that they need to supply the program and user with the appropriate settings in order to use some
    /// aspect of the application.
    /// </summary>
    /// <param name="message">The message to display to the user</param>
    /// <param name="title">The title of the message to be displayed</param>
    /// <param name="programSetupType">A type which is suggests the appropriate forms or application or program wide settings which must be made by the user</param>
    public virtual void DisplayProgramSetupErrorForm(string message, string title, Type programSetupType)
    {
        using (ProgramSetupErrorForm f = new ProgramSetupErrorForm(programSetupType))
        {
            f.Message = message;
            f.Text = title;
            f.MessageBoxButtons = MessageBoxButtons.OK;
            f.MessageBoxIcon = MessageBoxIcon.Error;
            MiscTools.LaunchFormModal(f, null);
        }
    }

    /// <summary>
    /// Presents a yes / no confirmation form.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="title"></param>
    /// <returns></returns>
    public virtual bool DisplayConfirmation(string message, string title)
    {
        DialogResult response;

        response = BMessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (response != DialogResult.Yes)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Displays a message to the screen
    /// </summary>
    /// <param name="message"></param>
    /// <param name="title"></param>
    /// <returns></returns>
    public virtual void DisplayMessage(string message, string title)
    {
        BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }


    /// <summary>
    /// Displays an error to the screen.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="title"></param>
    /// <returns></returns>
    public virtual void DisplayError(string message, string title)
    {
        BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Displays an error to the screen.
    /// </summary>
    /// <param name="error"></param>
    /// <returns></returns>
    public virtual void DisplayError(ErrorCode error)
    {
        MiscTools.DisplayError(error, true, false);
    }



    #endregion

    #region Designer
    private System.ComponentModel.IContainer components;
    private LanbeLia.Controls.Common.BPanel panelSaveCancel;
    private LanbeLia.Controls.Common.BButton buttonCancel;
    private LanbeLia.Controls.Common.BButton buttonSave;
    private BevelLine bevelLine1;
    private LanbeLia.Controls.Common.BLinkLabel btnViewChanges;
    private LanbeLia.Controls.Base.RecordControlInformation stateInfoControl;
    private LanbeLia.Controls.Common.BLabel lbEscapeToTableReminder;
    private LanbeLia.Controls.Common.BFlowLayoutPanel bflpSaveCancel;
    protected LanbeLia.Controls.Common.HelpVideoControl llHelpVideo;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordControl));
        this.panelSaveCancel = new LanbeLia.Controls.Common.BPanel();
        this.lbEscapeToTableReminder = new LanbeLia.Controls.Common.BLabel();
        this.bflpSaveCancel = new LanbeLia.Controls.Common.BFlowLayoutPanel();
        this.buttonCancel = new LanbeLia.Controls.Common.BButton();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.buttonSave = new LanbeLia.Controls.Common.BButton();
        this.btnViewChanges = new LanbeLia.Controls.Common.BLinkLabel();
        this.bevelLine1 = new BevelLine();
        this.stateInfoControl = new LanbeLia.Controls.Base.RecordControlInformation();
        this.llHelpVideo = new LanbeLia.Controls.Common.HelpVideoControl();
        this.panelSaveCancel.SuspendLayout();
        this.bflpSaveCancel.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelSaveCancel
        // 
        this.panelSaveCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
        this.panelSaveCancel.Controls.Add(this.llHelpVideo);
        this.panelSaveCancel.Controls.Add(this.lbEscapeToTableReminder);
        this.panelSaveCancel.Controls.Add(this.bflpSaveCancel);
        this.panelSaveCancel.Controls.Add(this.bevelLine1);
        this.panelSaveCancel.Controls.Add(this.stateInfoControl);
        this.panelSaveCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelSaveCancel.Location = new System.Drawing.Point(0, 402);
        this.panelSaveCancel.Name = "panelSaveCancel";
        this.panelSaveCancel.Size = new System.Drawing.Size(617, 35);
        this.panelSaveCancel.TabIndex = 7;
        // 
        // lbEscapeToTableReminder
        // 
        this.lbEscapeToTableReminder.AutoSize = true;
        this.lbEscapeToTableReminder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
        this.lbEscapeToTableReminder.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lbEscapeToTableReminder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbEscapeToTableReminder.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lbEscapeToTableReminder.Location = new System.Drawing.Point(7, 11);
        this.lbEscapeToTableReminder.Name = "lbEscapeToTableReminder";
        this.lbEscapeToTableReminder.Size = new System.Drawing.Size(191, 13);
        this.lbEscapeToTableReminder.TabIndex = 10;
        this.lbEscapeToTableReminder.Text = "(Press Escape to return to table)";
        this.lbEscapeToTableReminder.Visible = false;
        // 
        // bflpSaveCancel
        // 
        this.bflpSaveCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.bflpSaveCancel.AutoSize = true;
        this.bflpSaveCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
        this.bflpSaveCancel.Controls.Add(this.buttonCancel);
        this.bflpSaveCancel.Controls.Add(this.buttonSave);
        this.bflpSaveCancel.Controls.Add(this.btnViewChanges);
        this.bflpSaveCancel.Location = new System.Drawing.Point(347, 3);
        this.bflpSaveCancel.Name = "bflpSaveCancel";
        this.bflpSaveCancel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.bflpSaveCancel.Size = new System.Drawing.Size(264, 32);
        this.bflpSaveCancel.TabIndex = 11;
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.buttonCancel.AutoSize = true;
        this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonCancel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.buttonCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
        this.buttonCancel.Enabled = false;
        this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonCancel.ForeColor = System.Drawing.Color.Black;
        this.buttonCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
        this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.buttonCancel.ImageList = this.imageList1;
        this.buttonCancel.Location = new System.Drawing.Point(164, 3);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.ReadOnly = false;
        this.buttonCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.buttonCancel.Size = new System.Drawing.Size(97, 23);
        this.buttonCancel.TabIndex = 4;
        this.buttonCancel.Text = "Discard Chan&ges";
        this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.buttonCancel.UseVisualStyleBackColor = false;
        this.buttonCancel.Click += new System.EventHandler(this.bButtonCancel_Click);
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
        this.imageList1.Images.SetKeyName(0, "Save.bmp");
        this.imageList1.Images.SetKeyName(1, "Cancel.bmp");
        this.imageList1.Images.SetKeyName(2, "");
        // 
        // buttonSave
        // 
        this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.buttonSave.AutoSize = true;
        this.buttonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonSave.BackColor = System.Drawing.Color.WhiteSmoke;
        this.buttonSave.BackColorOverride = System.Drawing.Color.WhiteSmoke;
        this.buttonSave.Enabled = false;
        this.buttonSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonSave.ForeColor = System.Drawing.Color.Black;
        this.buttonSave.ForeColorOverride = System.Drawing.SystemColors.ControlText;
        this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.buttonSave.ImageList = this.imageList1;
        this.buttonSave.Location = new System.Drawing.Point(117, 3);
        this.buttonSave.Name = "buttonSave";
        this.buttonSave.ReadOnly = false;
        this.buttonSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.buttonSave.Size = new System.Drawing.Size(41, 23);
        this.buttonSave.TabIndex = 3;
        this.buttonSave.Text = "&Save";
        this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.buttonSave.UseVisualStyleBackColor = false;
        this.buttonSave.Visible = false;
        this.buttonSave.Click += new System.EventHandler(this.bButtonSave_Click);
        // 
        // btnViewChanges
        // 
        this.btnViewChanges.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
        this.btnViewChanges.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.btnViewChanges.AutoSize = true;
        this.btnViewChanges.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
        this.btnViewChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnViewChanges.ForeColor = System.Drawing.Color.Blue;
        this.btnViewChanges.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
        this.btnViewChanges.LinkColor = System.Drawing.Color.Green;
        this.btnViewChanges.Location = new System.Drawing.Point(27, 8);
        this.btnViewChanges.Name = "btnViewChanges";
        this.btnViewChanges.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.btnViewChanges.Size = new System.Drawing.Size(84, 13);
        this.btnViewChanges.TabIndex = 5;
        this.btnViewChanges.TabStop = true;
        this.btnViewChanges.Text = "&View changes...";
        this.btnViewChanges.Visible = false;
        this.btnViewChanges.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnViewChanges_LinkClicked);
        // 
        // bevelLine1
        // 
        this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.bevelLine1.Angle = 90;
        this.bevelLine1.Location = new System.Drawing.Point(7, 2);
        this.bevelLine1.Name = "bevelLine1";
        this.bevelLine1.Size = new System.Drawing.Size(603, 2);
        this.bevelLine1.TabIndex = 0;
        this.bevelLine1.TabStop = false;
        // 
        // stateInfoControl
        // 
        this.stateInfoControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.stateInfoControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
        this.stateInfoControl.CurrentStatusText = "Viewing Existing Invoice";
        this.stateInfoControl.CurrentStatusTextColor = System.Drawing.Color.Black;
        this.stateInfoControl.GroupPanelHeaderText = "Current Status";
        this.stateInfoControl.Image = null;
        this.stateInfoControl.Location = new System.Drawing.Point(3, 6);
        this.stateInfoControl.Name = "stateInfoControl";
        this.stateInfoControl.ShowImage = false;
        this.stateInfoControl.Size = new System.Drawing.Size(359, 24);
        this.stateInfoControl.TabIndex = 9;
        this.stateInfoControl.Tag = "Current Status";
        // 
        // llHelpVideo
        // 
        this.llHelpVideo.AssociatedHelpURL = null;
        this.llHelpVideo.AutoSize = true;
        this.llHelpVideo.Enabled = false;
        this.llHelpVideo.Location = new System.Drawing.Point(204, 6);
        this.llHelpVideo.Name = "llHelpVideo";
        this.llHelpVideo.Size = new System.Drawing.Size(75, 14);
        this.llHelpVideo.TabIndex = 15;
        this.llHelpVideo.Visible = false;
        // 
        // RecordControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelSaveCancel);
        this.MinimumSize = new System.Drawing.Size(185, 60);
        this.Name = "RecordControl";
        this.Size = new System.Drawing.Size(617, 437);
        this.panelSaveCancel.ResumeLayout(false);
        this.panelSaveCancel.PerformLayout();
        this.bflpSaveCancel.ResumeLayout(false);
        this.bflpSaveCancel.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        // The status image is disposed even on finalizer disposal. The RecordManager is disposed
        // only on explicit disposal.
        if (this.stateInfoControl != null && this.stateInfoControl.Image != null)
        {
            this.stateInfoControl.Image.Dispose();
            this.stateInfoControl.Image = null;
        }
        if (disposing && this.recordManager != null)
        {
            this.recordManager.Dispose();
        }
        base.Dispose(disposing);
    }



    /// <summary>
    /// Called when a control's value is committed.  Checks the uniqueness of the new value when it differs from the previous one.
    /// </summary>
    /// <param name="previousValue"></param>
    /// <param name="control"></param>
    /// <param name="e"></param>
    protected override void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
    {
        // The base handler runs first. If it cancels, the uniqueness check is skipped.
        base.OnCommitControlData(previousValue, control, e);
        if (e.Cancel)
        {
            return;
        }

        //When the control value is the same as the previous value (ignoring case for strings) no uniqueness check is needed.
        if (DataTools.AreEqual(previousValue, LanbeLia.UserInterface.ControlManager.GetValue(control)) ||
            (previousValue is string && StringTools.GetString(previousValue).ToLower() == DataTools.ToType<string>(LanbeLia.UserInterface.ControlManager.GetValue(control)).ToLower()))
        {
            return;
        }

        if (!LanbeLia.Dialog.Base.RecordForm.CheckUniqueOnCommitControlData(control, this.recordManager))
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Handles the consequence of whether the view is allowed to close.
    /// </summary>
    /// <param name="e">the closing event argument</param>
    public virtual void OnParentFormClosing(FormClosingEventArgs e)
    {
        // During system shutdown no save or prompt is shown, so closing cannot be held up.
        if (this.ParentForm != null && (this.ParentForm as LanbeLia.Dialog.Base.BRALANORForm).SystemShuttingDown)
        {
            return;
        }

        // _ViewClosing is set before any save, so handlers run during the save see the close.
        // Every path that cancels the close sets it back to false.
        _ViewClosing = true;

        // AutoSave saves without reload or prompt. A failed save keeps the form open so the
        // changes are not lost.
        if (this.RecordManager.AutoSave == true)
        {
            if (!this.RecordManager.Save(false, false))
            {
                e.Cancel = true; //so the form doesn't close
                _ViewClosing = false;
            }
        }
        else if (this.RecordManager.HasChanges)
        {
            // Without Save/Cancel, unsaved edits outside View mode are saved silently, as
            // navigation does.
            if (!UseSaveCancel)
            {
                if (RecordEditMode != RecordEditMode.View)
                {
                    if (!RecordManager.Save())
                    {
                        e.Cancel = true; //so the form doesn't close
                        _ViewClosing = false;
                    }
                }
            }
            else
            {
                // With Save/Cancel on, a pending Add is cancelled on close rather than saved, with
                // confirmation passed as true.
                if (RecordEditMode == RecordEditMode.Add)
                {
                    if (!RecordManager.Cancel(true, string.Empty))
                    {
                        e.Cancel = true; //so the form doesn't close
                        _ViewClosing = false;
                    }
                }
                else
                {
                    string msgSave = "You have unsaved changes.\nWould you like to save your changes now?";
                    // The default is Yes, so changes that exist while in View mode are saved
                    // without a prompt. The prompt is shown only in Edit, Add having been handled
                    // above.
                    DialogResult response = DialogResult.Yes;
                    if (RecordEditMode != RecordEditMode.View)
                    {
                        response = BMessageBox.Show(msgSave, "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    }

                    switch (response)
                    {
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            _ViewClosing = false;
                            break;
                        case DialogResult.Yes:
                            if (!RecordManager.Save())
                            {
                                e.Cancel = true; //so the form doesn't close
                                _ViewClosing = false;
                            }
                            break;
                        case DialogResult.No:
                            // Choosing No discards the changes without confirmation, and the close
                            // goes ahead.
                            RecordManager.Cancel(false, string.Empty);
                            break;
                    }
                }
            }
        }
    }

    private bool _SaveFromClosing = false;
    protected bool _ViewClosing = false;

    protected override void OnLeave(EventArgs e)
    {
        base.OnLeave(e);
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        // This method should not be called during design time!! especially since it uses attributes and methods available only at runtime,
        // the MainFormControl in particular
        if (this.DesignMode)
        {
            return;
        }

        base.OnVisibleChanged(e);

        // The escape-to-table state is reset on every visibility change. It is then rebuilt only
        // when the control becomes visible, so a hidden control never keeps a stale target table.
        _AllowEscapeToTableView = false;
        _TableViewToEscapeTo = string.Empty;
        this.lbEscapeToTableReminder.Visible = false;

        if (this.Parent != null)
        {
            if (this.Visible)
            {
                DetermineIfEscapeKeyToTableViewIsAllowed();
                // Records are reloaded on show only outside Add and Edit. Reloading mid-edit would
                // overwrite the pending row the user is working on.
                if (RecordEditMode != RecordEditMode.Add && RecordEditMode != RecordEditMode.Edit)
                {
                    this.RecordManager.RecordLoadAsync();
                }
            }
        }

        if (this.MainFormControl != null)
        {
            if (this.MainFormControl.ParentForm != null)
            {
                if (this.MainFormControl.ParentForm is BRALANORForm)
                {
                    BRALANORForm bralanorForm = this.MainFormControl.ParentForm as BRALANORForm;
                    if (this.Visible)
                    {
                        // The handler is removed before it is added so that repeated visibility
                        // changes leave exactly one subscription. A bare += on each show would
                        // stack duplicates and run the handler several times.
                        bralanorForm.AdvancedToControl -= new LanbeLia.Dialog.Base.AdvancedToControlEvent(RecordManager.AdvancedToControl);
                        bralanorForm.AdvancedToControl += new LanbeLia.Dialog.Base.AdvancedToControlEvent(RecordManager.AdvancedToControl);
                    }
                    else
                    {
                        // Unsubscribing when hidden stops an invisible record control from
                        // reacting to Advanced To Control events raised by the shared form.
                        bralanorForm.AdvancedToControl -= new LanbeLia.Dialog.Base.AdvancedToControlEvent(RecordManager.AdvancedToControl); 
                    }
                }
            }
        }

        // The help video link is only turned on here, never turned back off, so it stays visible
        // after the control is hidden and shown again.
        if (Visible && !HelpVideoURL.IsNullOrEmpty())
        {
            llHelpVideo.Visible = true;
            llHelpVideo.Enabled = true;
            UpdatedHelpVideoLabelLocation();
        }
    }

    protected virtual void UpdatedHelpVideoLabelLocation()
    {
        // With the info panel shown, the help link sits 6 pixels to the right of the status text.
        // Otherwise it follows the escape reminder, also 6 pixels right, or takes the reminder's
        // place when the reminder is hidden.
        if (ShowInfoInSaveCancelGroupPanel)
        {
            llHelpVideo.Location = new Point(this.stateInfoControl.StringLocation.X - this.stateInfoControl.Location.X + this.stateInfoControl.StringWidth + 6,
                                             this.stateInfoControl.Location.Y + this.stateInfoControl.StringLocation.Y); 
        }
        else
        {
            if (this.lbEscapeToTableReminder.Visible)
            {
                llHelpVideo.Location = new Point(lbEscapeToTableReminder.Location.X + lbEscapeToTableReminder.Width + 6,
                                                 this.stateInfoControl.Location.Y + this.stateInfoControl.StringLocation.Y);
            }
            else
            {
                llHelpVideo.Location = new Point(lbEscapeToTableReminder.Location.X,
                                                 this.stateInfoControl.StringLocation.Y);
            }
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        if (this.DesignMode)
        {
            return;
        }

        base.OnLoad(e);

        // The toolbar is taken from MainFormControl when one exists. Otherwise the first ToolStrip
        // directly on the top-level form is used.
        ToolStrip toolbar = null;
        if (MainFormControl != null)
        {
            toolbar = MainFormControl.ToolBar;
        }
        else
        {
            if (this.TopLevelBRALANORForm != null)
            {
                foreach (Control control in TopLevelBRALANORForm.Controls)
                {
                    if (control is ToolStrip)
                    {
                        toolbar = control as ToolStrip;
                        break;
                    }
                }
            }
        }

        if (toolbar != null)
        {
            foreach (ToolStripItem tsbTemp in toolbar.Items)
            {
                if (tsbTemp != null)
                {
                    // Buttons are looked up by their short name or a prefixed long name. For Prev,
                    // Next, Edit and Search, the long spelling differs in case from the one
                    // HandleToolBarClick matches, so only the short names are certain to be found.
                    if (tsbTemp.Name == "Add" || tsbTemp.Name == "toolbarButtonAdd")
                    {
                        this.tsbAdd = tsbTemp;
                    }
                    if (tsbTemp.Name == "Prev" || tsbTemp.Name == "toolbarButtonPrev")
                    {
                        this.tsbPrevious = tsbTemp;
                    }
                    if (tsbTemp.Name == "Next" || tsbTemp.Name == "toolbarButtonNext")
                    {
                        this.tsbNext = tsbTemp;
                    }
                    if (tsbTemp.Name == "Delete" || tsbTemp.Name == "toolbarButtonDelete")
                    {
                        this.tsbDelete = tsbTemp;
                    }
                    if (tsbTemp.Name == "Edit" || tsbTemp.Name == "toolbarButtonEdit")
                    {
                        this.tsbEdit = tsbTemp;
                    }
                    if (tsbTemp.Name == "Search" || tsbTemp.Name == "toolbarButtonSearch")
                    {
                        this.tsbSearch = tsbTemp;
                    }
                    if (tsbTemp.Name == "Audit" || tsbTemp.Name == "toolbarButtonAudit")
                    {
                        this.tsbAudit = tsbTemp;
                    }
                }
            }
        }

        // The save/cancel panel gets a tab index above every direct child, so it is always reached
        // last when tabbing. For example, child indexes 0, 4 and 7 give the panel 8.
        int highestTabIndexFound = 0;

        foreach (Control c in this.Controls)
        {
            if (c.TabIndex > highestTabIndexFound)
            {
                highestTabIndexFound = c.TabIndex;
            }
        }

        this.panelSaveCancel.TabIndex = highestTabIndexFound + 1;

        RecordViewer.OnViewLoaded();
    }

    /// <summary>
    /// Moves the focus on from the save / cancel / view changes buttons when Tab is pressed.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if ((msg.Msg == WindowsAPI.WM_KEYDOWN) || (msg.Msg == WindowsAPI.WM_SYSKEYDOWN))
        {
            // The second test always holds when keyData is exactly Tab, so in effect only a plain
            // Tab is handled here.
            if ((keyData == Keys.Tab) && (keyData != (Keys.Back | Keys.Control | Keys.LButton)))
            {
                Control focus = ControlManager.GetFocusedControl();
                // Tab from the save, cancel or view-changes buttons is redirected to the form's
                // tab order; when nothing further can take focus, it wraps to the first control.
                // Returning true stops the default Tab handling.
                if (focus.Equals(btnViewChanges) || focus.Equals(buttonCancel) || focus.Equals(buttonSave))
                {
                    //move to the next control in the tab order
                    Control nextControl = TopLevelBRALANORForm.AdvanceFocus();
                    //set the focus to the first control if we did not advance
                    if (nextControl == null)
                    {
                        TopLevelBRALANORForm.FocusFirstControl();
                    }
                    return true;
                }
            }
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    #region OnClick Action Handlers

    private void bButtonSave_Click(object sender, EventArgs e)
    {
        // used this instead of a bool in the method to not lock user out if there is a save error
        if (_inRecordSave)
            return;
        try
        {
            _inRecordSave = true;
            this.DoSave();
        }
        finally
        {
            _inRecordSave = false;
        }
    }

    private void bButtonCancel_Click(object sender, EventArgs e)
    {
        this.CancelClicked();
    }

    private void btnViewChanges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        RecordManager.ViewCurrentChangeInformation();
    }

    private bool _inRecordSave = false;

    #endregion

    #region Methods called from HandleToolbarClicks
    /// <summary>
    /// Determines whether the record can be saved successfully
    /// </summary>
    protected virtual bool DoSave()
    {
        bool response = true;

        // A PageUp or PageDown save skips the reload when ReloadCurrentBeforePageUpAndDown is
        // false, because navigation will load another record straight away.
        if (wasPageUpOrDownAction && !ReloadCurrentBeforePageUpAndDown)
        {
            response = false;
        }

        bool saveSuccess = this.RecordManager.Save(response, false);
        // The flag is cleared after every save, whether or not it succeeds, so a later ordinary
        // save never inherits the no-reload setting.
        wasPageUpOrDownAction = false;

        return saveSuccess;
    }

    protected virtual bool CancelClicked()
    {
        return this.RecordManager.Cancel(_ConfirmCancelation, _CancelConfirmationMessage);
    }

    /// <summary>
    /// Starts the delete process of a record
    /// </summary>
    protected virtual bool DoDelete()
    {
        // When deletion is off, the method returns true without deleting, so callers cannot tell
        // the request was ignored.
        if (this.AllowDeletion)
        {
            return this.RecordManager.Delete();
        }

        return true;
    }

    /// <summary>
    /// gets ready to insert a new record
    /// </summary>
    public virtual bool DoAdd()
    {
        return this.RecordManager.Add(_ImmediateInsert);
    }

    private void SetFocusToRecordControl()
    {
        //Don't try to take the focus if we are already in the control.
        bool hasFocus = false;
        Control focus = ControlManager.GetFocusedControl();
        // If the control itself already has focus, hasFocus stays false and this.Focus() is called
        // again, which is harmless.
        if (focus != this && focus != null)
        {
            for (Control parent = focus.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.Equals(this))
                {
                    hasFocus = true;
                    break;
                }
            }
        }

        if (!hasFocus)
        {
            this.Focus();
        }
    }

    /// <summary>
    /// Handles what to do when edit button is clicked
    /// </summary>
    protected virtual void DoEdit()
    {
        // An edit request only goes through when the view needs the Edit button and it has not
        // been clicked yet. Otherwise it is ignored.
        if (this.ViewRequiresEditButtonToEdit && !UserClickedEditButton)
        {
            RecordManager.HandleEditModeButtonClicked();
        }
    }

    /// <summary>
    /// Handles what to do when previous button is clicked
    /// </summary>
    private bool DoPrevious()
    {
        // Paging with Save/Cancel off saves first, with the page flag set, so the save can skip
        // its reload. Any other Add or Edit state is refused with a message.
        if (RecordEditMode == RecordEditMode.View || !UseSaveCancel)
        {
            bool success = true;
            this.wasPageUpOrDownAction = true;
            if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
            {
                success = DoSave();
            }
            wasPageUpOrDownAction = false;
            if (!success)
            {
                return false;
            }
        }
        else if (RecordEditMode == RecordEditMode.Add || RecordEditMode == RecordEditMode.Edit)
        {
            //Can't move on unless we are in save cancel mode
            string msg = "You must save or cancel your changes before moving on to another record.";
            string ttl = "Error";
            BMessageBox.Show(msg, ttl, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        if(RecordManager.Previous())
        {
            // Focus is moved only after a successful move, and only if it is not already inside
            // this control, so the field the user is in keeps its focus.
            SetFocusToRecordControl();
            return true;
        }

        return false;

    }

    /// <summary>
    /// Handles what to do when next button is clicked
    /// </summary>
    private bool DoNext()
    {
        // This follows the same rules as DoPrevious: save first when Save/Cancel is off, and
        // refuse while editing with Save/Cancel on.
        if (RecordEditMode == RecordEditMode.View || !UseSaveCancel)
        {
            bool success = true;
            this.wasPageUpOrDownAction = true;
            if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
            {
                success = DoSave();
            }
            wasPageUpOrDownAction = false;
            if (!success)
            {
                return false;
            }
        }
        else if (RecordEditMode == RecordEditMode.Add || RecordEditMode == RecordEditMode.Edit)
        {
            //Can't move on unless we are in save cancel mode
            string msg = "You must save or cancel your changes before moving on to another record.";
            string ttl = "Error";
            BMessageBox.Show(msg, ttl, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        if (RecordManager.Next())
        {
            SetFocusToRecordControl();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Handles what to do when first button is clicked
    /// </summary>
    private bool DoFirst()
    {
        // First and Last save without setting the page flag, so their save always reloads.
        if (RecordEditMode == RecordEditMode.View || !UseSaveCancel)
        {
            bool success = true;
            if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
            {
                success = DoSave();
            }
            if (!success)
            {
                return false;
            }
        }
        else if (RecordEditMode == RecordEditMode.Add || RecordEditMode == RecordEditMode.Edit)
        {
            //Can't move on unless we are in save cancel mode
            string msg = "You must save or cancel your changes before moving on to another record.";
            string ttl = "Error";
            BMessageBox.Show(msg, ttl, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        if (RecordManager.First())
        {
            SetFocusToRecordControl();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Handles what to do when last button is clicked
    /// </summary>
    private bool DoLast()
    {
        if (RecordEditMode == RecordEditMode.View || !UseSaveCancel)
        {
            bool success = true;
            if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
            {
                success = DoSave();
            }
            if (!success)
            {
                return false;
            }
        }
        else if (RecordEditMode == RecordEditMode.Add || RecordEditMode == RecordEditMode.Edit)
        {
            //Can't move on unless we are in save cancel mode
            string msg = "You must save or cancel your changes before moving on to another record.";
            string ttl = "Error";
            BMessageBox.Show(msg, ttl, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        if (RecordManager.Last())
        {
            SetFocusToRecordControl();
            return true;
        }

        return false;

    }

    /// <summary>
    /// Handles what to do when search button is clicked
    /// </summary>
    protected virtual bool DoSearch()
    {
        // Search uses the same save-or-refuse gate as navigation before calling
        // RecordManager.Search.
        if (RecordEditMode == RecordEditMode.View || !UseSaveCancel)
        {
            bool success = true;
            if (!UseSaveCancel && RecordEditMode != RecordEditMode.View)
            {
                success = DoSave();
            }
            if (!success)
            {
                return false;
            }
        }
        else if (RecordEditMode == RecordEditMode.Add || RecordEditMode == RecordEditMode.Edit)
        {
            //Can't search unless we are in save cancel mode
            string msg = "You must save or cancel your changes before moving on to another record.";
            string ttl = "Error";
            BMessageBox.Show(msg, ttl, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return RecordManager.Search(false);
    }

    /// <summary>
    /// Brings up the record's audit history
    /// </summary>
    protected virtual void ViewAuditInformation()
    {
        RecordManager.ViewAuditInformation();
    }

    /// <summary>
    /// Handles what to do when index button is clicked
    /// </summary>
    private void DoSetIndex()
    {
        RecordManager.Index();

        //Keep the sort index of the matching TableView in sync with the index of this record control.
        //Constrain this method to usage with MainForm displayed views.
        if (MainForm != null)
        {
            // The index is mirrored only for views in ViewNameToTableNameDictionary. A table view
            // with the same table name, or the alternate SQL view's table when one is used, has
            // its sort switched. Comparison ignores case, so "Vendor" matches "VENDOR".
            if (MainForm.Startup.ViewNameToTableNameDictionary.ContainsKey(this.ControlName))
            {
                foreach (string viewName in MainForm.Startup.TableViewNames)
                {
                    if (MainForm.Startup.ViewDictionary.ContainsKey(viewName) && MainForm.Startup.ViewDictionary[viewName] is TableView)
                    {
                        string tableNameInTableView = (MainForm.Startup.ViewDictionary[viewName] as TableView).TableName;
                        string tableName = RecordManager.TableInfo.TableName;
                        string index = RecordManager.TableInfo.SortField;

                        if (RecordManager.TableInfo.UseAlternateSqlViewTable)
                        {
                            tableName = RecordManager.TableInfo.AlternativeSqlViewTableInformation.TableName;
                            index = RecordManager.TableInfo.AlternativeSqlViewTableInformation.SortField;
                        }

                        if (tableNameInTableView.Equals(tableName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableNameInTableView))
                            {
                                //Update the index if the index in the table view isn't the same as the index we are about to specify
                                TableView tableView = MainForm.Startup.ViewDictionary[viewName] as TableView;
                                // The sort is reapplied only when it differs, so an unchanged view
                                // is not re-sorted.
                                if (tableView.CurrentIndex != index)
                                {
                                    tableView.SetNewSortColumn(index);
                                }
                            }
                        }
                        
                    }
                }
            }
        }
    }

    #endregion

    #region RecordEditModeSet

    /// <summary>
    /// Handles what to do when record edit mode is changed to Add mode
    /// </summary>
    protected virtual void RecordEditModeAddSet()
    {
        if (this.ShowInfoInSaveCancelGroupPanel)
        {
            this.stateInfoControl.CurrentStatusText = GetRecordEditModeStatusText();
            this.stateInfoControl.Image = GetRecordEditModeStatusImage();
            this.stateInfoControl.CurrentStatusTextColor = GetRecordEditModeStatusTextColor();
            if (stateInfoControl.Image != null)
            {
                this.stateInfoControl.ShowImage = true;
            }
            UpdatedHelpVideoLabelLocation();
        }
    }

    /// <summary>
    /// Handles what to do when record edit mode is changed to View mode
    /// </summary>
    protected virtual void RecordEditModeViewSet()
    {
        // The escape reminder is greyed out in Edit and turned green again in View, because Escape
        // only returns to the table while viewing.
        if (AllowEscapeToTableView && !UseInformationControl)
        {
            lbEscapeToTableReminder.Enabled = true;
            lbEscapeToTableReminder.ForeColor = Color.ForestGreen;
        }

        if (this.ShowInfoInSaveCancelGroupPanel)
        {
            stateInfoControl.CurrentStatusText = GetRecordEditModeStatusText();
            stateInfoControl.CurrentStatusTextColor = GetRecordEditModeStatusTextColor();
            if (AllowEscapeToTableView && RecordEditMode == RecordEditMode.View)
            {
                // The hint names the GIS View whenever the target's display string contains "GIS
                // View"; any other target is named as a table.
                if (TableViewToEscapeTo.Contains("GIS View"))
                {
                    stateInfoControl.CurrentStatusText += " (Press Escape to return to the GIS View.)";
                }
                else
                {
                    stateInfoControl.CurrentStatusText += " (Press Escape to return to the " + TableViewToEscapeTo + " table.)";
                }
            }
            stateInfoControl.Image = GetRecordEditModeStatusImage();
            if (stateInfoControl.Image != null)
            {
                this.stateInfoControl.ShowImage = true;
            }
            UpdatedHelpVideoLabelLocation();
        }
    }

    /// <summary>
    /// Handles what to do when record edit mode is changed to Edit mode
    /// </summary>
    protected virtual void RecordEditModeEditSet()
    {
        if (AllowEscapeToTableView && !UseInformationControl)
        {
            lbEscapeToTableReminder.Enabled = false;
        }

        if (this.ShowInfoInSaveCancelGroupPanel)
        {
            stateInfoControl.CurrentStatusText = GetRecordEditModeStatusText();
            stateInfoControl.CurrentStatusTextColor = GetRecordEditModeStatusTextColor();
            stateInfoControl.Image = GetRecordEditModeStatusImage();
            if (stateInfoControl.Image != null)
            {
                this.stateInfoControl.ShowImage = true;
            }
            UpdatedHelpVideoLabelLocation();
        }
    }

    #endregion 


    #region Add DB Link method

    /// <summary>
    /// This method calls RecordControl.AddDBLink, assuming the first table in the dataset
    /// is the source for the data binding.
    /// </summary>	
    /// <param name="formControl">The control to be added</param>
    /// <param name="dbFieldName">The database field to which this control belongs</param>
    protected void AddDBLink(Control formControl, string dbFieldName)
    {
        AddDBLink(formControl, dbFieldName, null, null);
    }

    /// <summary>
    /// This method calls RecordControl.AddDBLink, assuming the first table in the dataset
    /// is the source for the data binding.
    /// </summary>	
    /// <param name="formControl">The control to be added</param>
    /// <param name="dbFieldName">The database field to which this control belongs</param>
    /// <param name="maxLength">The maximum number of characters allowed in the text field</param>
    /// <remarks>If the control does not have a MaxLength property, the maxLength value will be ignored.  This method
    /// has no control over this process.</remarks>
    protected void AddDBLink(Control formControl, string dbFieldName, int maxLength)
    {
        AddDBLink(formControl, dbFieldName, maxLength, null, null);
    }

    /// <summary>
    /// This method calls RecordControl.AddDBLink, assuming the first table in the dataset
    /// is the source for the data binding.
    /// </summary>	
    /// <param name="formControl">The control to be added</param>
    /// <param name="dbFieldName">The database field to which this control belongs</param>
    /// <param name="maxLength">The maximum number of characters allowed in the text field</param>
    /// <param name="formatHandler">The formats the value in the field of the database being written to as supplied through the appropriate databinding mechanism</param>
    /// <param name="parseHandler">The formats the value in the form control field as supplied through the appropriate databinding mechanism</param>
    /// <remarks>If the control does not have a MaxLength property, the maxLength value will be ignored.  This method has
    /// no control over this process.</remarks>
    protected void AddDBLink(Control formControl, string dbFieldName, int maxLength, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
    {
        if (formControl is TextBoxBase)
        {
            (formControl as TextBoxBase).MaxLength = (maxLength);
        }
        AddDBLink(formControl, dbFieldName, formatHandler, parseHandler);
    }

    /// <summary>
    /// This method calls RecordControl.AddDBLink, assuming the first table in the dataset
    /// is the source for the data binding.
    /// </summary>
    /// <param name="formControl">The control to be added</param>
    /// <param name="dbFieldName">The database field to which this control belongs</param>
    /// <param name="formatHandler">The formats the value in the field of the database being written to as supplied through the appropriate databinding mechanism</param>
    /// <param name="parseHandler">The formats the value in the form control field as supplied through the appropriate databinding mechanism</param>
    protected void AddDBLink(Control formControl, string dbFieldName, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
    {
        // The table is looked up by name in DataSet.Tables, which returns null for a missing name.
        // The link therefore needs the table to exist in the DataSet before it is created.
        ControlTools.AddDBLink(formControl, dbFieldName, DataSet.Tables[this.RecordManager.TableInfo.TableName], formatHandler, parseHandler);
    }

    /// <summary>
    /// This method calls RecordControl.AddDBLink, assuming the first table in the dataset
    /// is the source for the data binding.
    /// </summary>
    /// <param name="formControl">The control to be added</param>
    /// <param name="tableName">The database table to which this control belongs</param>
    /// <param name="dbFieldName">The database field to which this control belongs</param>
    /// <param name="formatHandler">The formats the value in the field of the database being written to as supplied through the appropriate databinding mechanism</param>
    /// <param name="parseHandler">The formats the value in the form control field as supplied through the appropriate databinding mechanism</param>
    protected void AddDBLink(Control formControl, string tableName, string dbFieldName, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
    {
        ControlTools.AddDBLink(formControl, dbFieldName, DataSet.Tables[tableName], formatHandler, parseHandler);
    }

    protected void AddDBLink(Control formControl, string tableName, string dbFieldName)
    {
        ControlTools.AddDBLink(formControl, dbFieldName, DataSet.Tables[tableName], null, null);
    }

    /// <summary>
    /// This method calls RecordControl.AddDBLink, assuming the first table in the dataset
    /// is the source for the data binding.
    /// </summary>
    /// <param name="formControl">The control to be added</param>
    /// <param name="tableName">The database table to which this control belongs</param>
    /// <param name="dbFieldName">The database field to which this control belongs</param>
    /// <param name="maxLength">The maximum number of characters allowed in the text field</param>
    protected void AddDBLink(Control formControl, string tableName, string dbFieldName, int maxLength)
    {
        if (formControl is TextBoxBase)
        {
            (formControl as TextBoxBase).MaxLength = (maxLength);
        }
        AddDBLink(formControl, tableName, dbFieldName);
    }
    #endregion

    #region RecordEditModeStatus Methods

    /// <summary>
    /// Gets the current record edit mode message such as "Adding New Invoice" or "Viewing Existing Invoice".
    /// </summary>
    /// <returns></returns>
    protected virtual string GetRecordEditModeStatusText()
    {
        // The status text is empty when the info panel is hidden, or when the mode is not Add,
        // View or Edit.
        if (this.ShowInfoInSaveCancelGroupPanel)
        {
            string itemType = StringTools.ToTitleCase(RecordManager.TableInfo.RecordTypeName);
            if (this.RecordManager.RecordEditMode == RecordEditMode.Add)
            {
                return "Adding New " + itemType;
            }
            else if (this.RecordManager.RecordEditMode == RecordEditMode.View)
            {
                return "Viewing Existing " + itemType;
            }
            else if (this.RecordManager.RecordEditMode == RecordEditMode.Edit)
            {
                return "Editing Existing " + itemType;
            }
        }
        return "";
    }

    /// <summary>
    /// Gets the record edit mode status text color based on the current record edit mode.
    /// </summary>
    /// <returns></returns>
    protected virtual Color GetRecordEditModeStatusTextColor()
    {
        switch (this.RecordManager.RecordEditMode)
        {
            case RecordEditMode.View:
                return Color.Black;
            default:
                return Color.Red;
        }
    }

    /// <summary>
    /// Gets the record edit mode image based on the current record edit mode.
    /// </summary>
    /// <returns></returns>
    protected virtual Image GetRecordEditModeStatusImage()
    {
        if (this.ShowInfoInSaveCancelGroupPanel)
        {
            if (this.RecordManager.RecordEditMode == RecordEditMode.Add)
            {
                return LanbeLia.Resource.add_24x24;
            }
            else if (this.RecordManager.RecordEditMode == RecordEditMode.View)
            {
                return LanbeLia.Resource.sinfo_24x24;
            }
            else if (this.RecordManager.RecordEditMode == RecordEditMode.Edit)
            {
                return LanbeLia.Resource.edit_24x24;
            }
        }
        return LanbeLia.Resource.sinfo_24x24;
    }

    #endregion

    #region SetEnabling

    /// <summary>
    /// Sets the enabling of the view based on the edit mode and whether the tool bar is currently enabled or disabled.
    /// </summary>
    /// <param name="enabled"></param>
    protected virtual void SetEnabling(bool enabled)
    {
        // The control itself is enabled or disabled in every mode. Only the toolbar handling below
        // depends on the mode.
        this.Enabled = enabled;

        // Toolbar enabling is changed only in View mode with Save/Cancel on. Add and, unless
        // listed in GetToolstripEnablingExclusions, Audit are always left as they are.
        if (RecordEditMode == RecordEditMode.View)
        {
            if (UseSaveCancel)
            {
                if (MainFormControl != null)
                {
                    //the add button and audit button remain enabled in view mode.
                    foreach (ToolStripItem toolStripItem in MainFormControl.ToolBar.Items)
                    {
                        if (toolStripItem.Name == "Add" || toolStripItem.Name == "toolbarButtonAdd")
                        {
                            this.tsbAdd = toolStripItem;
                            break;
                        }
                    }

                    List<ToolStripItem> exceptionList = GetToolstripEnablingExclusions();
                    foreach (ToolStripItem toolStripItem in MainFormControl.ToolBar.Items)
                    {
                        if (exceptionList == null || !exceptionList.Contains(toolStripItem))
                        {
                            if (toolStripItem != this.tsbAdd && toolStripItem != this.tsbAudit)
                            {
                                toolStripItem.Enabled = enabled;
                            }
                        }
                    }
                    // Quick search follows the toolbar's own Enabled flag, not the enabled value
                    // passed in here.
                    MainFormControl.QuickSearchEnabled = MainFormControl.ToolBar.Enabled;
                } 
            }
        }
    }

    protected virtual List<ToolStripItem> GetToolstripEnablingExclusions()
    {
        return null;
    }
    #endregion


    #region GetDefaultToolStrip methods

    //Creates a toolstrip containing the commonly used record navigation and editing buttons.
    public BToolStrip GetDefaultToolStrip()
    {
        ToolBarButtonBuilder buttonBuilder = new ToolBarButtonBuilder();
        buttonBuilder.AddButton("", "View the previous " + RecordManager.TableInfo.RecordTypeName, ToolBarImage.ArrowRoundedUp, "Prev", ToolStripItemDisplayStyle.Image);
        buttonBuilder.AddButton("", "View the next " + RecordManager.TableInfo.RecordTypeName, ToolBarImage.ArrowRoundedDown, "Next", ToolStripItemDisplayStyle.Image);
        buttonBuilder.AddButton("&S", "Search for a " + RecordManager.TableInfo.RecordTypeName, ToolBarImage.MagnifyingGlass, "Search", ToolStripItemDisplayStyle.ImageAndText);
        buttonBuilder.AddButton("&I", "Change the current Sort Index", ToolBarImage.Index, "Index", ToolStripItemDisplayStyle.ImageAndText);
        buttonBuilder.AddSeperator();
        buttonBuilder.AddButton("&Add", "Add a new " + RecordManager.TableInfo.RecordTypeName, ToolBarImage.PlusSignAdd, "Add", ToolStripItemDisplayStyle.ImageAndText);
        buttonBuilder.AddButton("&Delete", "Delete this " + RecordManager.TableInfo.RecordTypeName, ToolBarImage.MinusSignRemove, "Delete", ToolStripItemDisplayStyle.ImageAndText);
        buttonBuilder.AddSeperator();

        if (this.ViewRequiresEditButtonToEdit)
        {
            buttonBuilder.AddButton("&Edit", "Edit the current " + RecordManager.TableInfo.RecordTypeName, ToolBarImage.Edit, "Edit", ToolStripItemDisplayStyle.ImageAndText);
            buttonBuilder.AddSeperator();
        }

        buttonBuilder.AddButton("A&udit", "View audit information for this " + RecordManager.TableInfo.RecordTypeName, ToolBarImage.Reports, "Audit", ToolStripItemDisplayStyle.ImageAndText);
        BToolStrip ts = new BToolStrip();
        ToolStripItem[] tsbTempArray = buttonBuilder.GetButtons();

        // The strip is built hidden with layout suspended, so it is laid out once after all items
        // are added.
        ts.Visible = false;
        ts.SuspendLayout();
        foreach (ToolStripItem tsbTemp in tsbTempArray)
        {
            if (tsbTemp.Name == "Search" || tsbTemp.Name == "Index")
            {
                tsbTemp.TextAlign = ContentAlignment.MiddleCenter;
                tsbTemp.TextImageRelation = TextImageRelation.Overlay;
                tsbTemp.ForeColor = Color.Transparent;
            }
            ts.Items.Add(tsbTemp);
        }
        ts.ResumeLayout();
        return ts;
    }

    #endregion

    /// <summary>
    /// For views which use UseInformationControl, this virtual method can be overriden to return a custom
    /// colored information control.
    /// </summary>
    /// <returns></returns>
    public virtual UserControl GetInformationControl()
    {
        return null;
    }

    /// <summary>
    /// Called by navigation stack manager to retrieve the text of the navigation item in question.
    /// </summary>
    /// <returns>
    /// string: the default representation, deriving classes would be expected to overload this method.
    /// </returns>
    public virtual string GetNavigationItemText()
    {
        if (this.RecordTable == null)
        {
            return string.Empty;
        }
        else if(RecordTable.Rows.Count==0)
        {
			return string.Empty;
        }
        else
        {
            // The navigation text uses the key of row 0, such as "Vendor 1042" when the record
            // type is Vendor and the key is 1042. An empty or missing table gives an empty string.
            return this.RecordManager.TableInfo.RecordTypeName + " " + this.RecordTable.Rows[0][RecordManager.TableInfo.KeyField];
        }
    }

    /// <summary>
    /// Called by navigation stack manager to retrieve the node text of the navigation item in question.
    /// </summary>
    /// <returns>
    /// string: the default representation, deriving classes would be expected to overload this method.
    /// </returns>
    public virtual string GetNavigationItemNodeText()
    {
        return ControlName;
    }
}

}
