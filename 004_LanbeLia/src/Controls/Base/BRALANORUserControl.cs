using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SupportSettings = MelveTor.Settings.BaseSettingsManager;
using LanbeLia.Interfaces;
using MelveTor.Security.User;
using LanbeLia.Dialog.Base;
using MelveTor;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Interfaces;
using MelveTor.RecordManagement;

namespace LanbeLia.Controls.Base
{
    /// <summary>
    /// This is a base class for all other LanbeLia user controls.  The BRALANOR library part as well as all application 
    /// specific usercontrols should inherit from this (or one of its child) classes.
    /// </summary>
    [Designer(typeof(BRALANORUserControlDesigner))]
    public class BRALANORUserControl : UserControl, INotifyPropertyChanged, IThemedControl, IHelpVideoControl
    {
        #region Event Handling

        /// <summary>
        /// Hook the commit control event to be able to allow from events from the parent form.
        /// </summary>
        public event CommitControlDataEvent CommitControlData;

        /// <summary>
        /// Raised only by relaying the top-level BRALANORForm's EditModeChanged, so it stays silent
        /// until SubscribeToParentEvents has hooked a form.
        /// </summary>
        public event EditModeChangedEvent EditModeChanged;

        /// <summary>
        /// Static, so one handler receives the load of every instance. Handlers attached here stay
        /// referenced for the life of the application domain.
        /// </summary>
        public static event UserControlLoadEvent UserControlLoad;

        #endregion region Event Handling

        /// <summary>
        /// Remembered so the handlers can be removed from the same form later, after
        /// TopLevelControl has changed or gone.
        /// </summary>
        private BRALANORForm parentFormSubscribedTo = null;

        private System.ComponentModel.IContainer components = null;

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EditMode
        {
            // Outside a BRALANORForm (no top-level control yet, or a different form type) this
            // reads false and assignments are dropped.
            get => this.TopLevelControl != null && this.TopLevelControl is BRALANORForm && (this.TopLevelControl as BRALANORForm).EditMode;
            set
            {
                if (this.TopLevelControl != null && this.TopLevelControl is BRALANORForm)
                {
                    (this.TopLevelControl as BRALANORForm).EditMode = value;
                }
            }
        }

        /// <summary>
        /// The control itself wins if it implements IRecordView. Otherwise this returns the nearest
        /// ancestor that is either an IRecordView or a RecordChildForm, whichever is met first. It
        /// returns null if neither exists.
        /// </summary>
        protected IRecordView RecordView 
        { 
            get 
            {

                if (this is IRecordView)
                {
                    return this as IRecordView;
                }

                Control parentControl = this.Parent;
                IRecordView parentRecordView = null;

                while (parentControl != null)
                {
                    if (parentControl is IRecordView)
                    {
                        parentRecordView = parentControl as IRecordView;
                        break;
                    }
                    else 
                    {
                        // A RecordChildForm ends the search with its RecordView even when that is
                        // null; ancestors above it are not examined.
                        if (parentControl is RecordChildForm)
                        {
                            parentRecordView = (parentControl as RecordChildForm).RecordView;
                            break;
                        }
                    }

                    parentControl = parentControl.Parent;
                }

                return parentRecordView;
            }
        }
        /// <summary>
        /// Unlike RecordView, the search starts at Parent, so this control is never returned even
        /// if it implements IPersistentView.
        /// </summary>
        protected IPersistentView PersistentView
        {
            get 
            {
                Control parentControl = this.Parent;
                IPersistentView parentPersistentView = null;

                while (parentControl != null)
                {
                    if (parentControl is IPersistentView)
                    {
                        parentPersistentView = parentControl as IPersistentView;
                        break;
                    }
                    else
                    {
                        if (parentControl is PersistentChildForm)
                        {
                            parentPersistentView = (parentControl as PersistentChildForm).PersistentView;
                            break;
                        }
                    }

                    parentControl = parentControl.Parent;
                }

                return parentPersistentView;
            }
        }
        /// <summary>
        /// Starts at Parent like PersistentView; a BindableChildForm ends the search with its
        /// BindableView, null or not.
        /// </summary>
        protected IBindableView BindableView
        {
            get
            {
                Control parentControl = this.Parent;
                IBindableView parentBindableView = null;

                while (parentControl != null)
                {
                    if (parentControl is IBindableView)
                    {
                        parentBindableView = parentControl as IBindableView;
                        break;
                    }
                    else
                    {
                        if (parentControl is BindableChildForm)
                        {
                            parentBindableView = (parentControl as BindableChildForm).BindableView;
                            break;
                        }
                    }

                    parentControl = parentControl.Parent;
                }

                return parentBindableView;
            }
        }

        /// <summary>
        /// Nearest RecordChildForm ancestor, or null; this control itself is excluded.
        /// </summary>
        protected RecordChildForm RecordChildForm
        {
            get
            {
                Control parentControl = this.Parent;
                RecordChildForm parentChildForm = null;

                while (parentControl != null)
                {
                    if (parentControl is RecordChildForm)
                    {
                        parentChildForm = parentControl as RecordChildForm;
                        break;
                    }

                    parentControl = parentControl.Parent;
                }

                return parentChildForm;
            }
        }
        protected BindableChildForm BindableChildForm
        {
            get
            {
                Control parentControl = this.Parent;
                BindableChildForm parentBindableChildForm = null;

                while (parentControl != null)
                {
                    if (parentControl is BindableChildForm)
                    {
                        parentBindableChildForm = parentControl as BindableChildForm;
                        break;
                    }

                    parentControl = parentControl.Parent;
                }

                return parentBindableChildForm;
            }
        }
        protected PersistentChildForm PersistentChildForm
        {
            get
            {
                Control parentControl = this.Parent;
                PersistentChildForm parentPersistentChildForm = null;

                while (parentControl != null)
                {
                    if (parentControl is PersistentChildForm)
                    {
                        parentPersistentChildForm = parentControl as PersistentChildForm;
                        break;
                    }

                    parentControl = parentControl.Parent;
                }

                return parentPersistentChildForm;
            }
        }

        public BRALANORForm TopLevelBRALANORForm
        {
            get
            {
                if (this.TopLevelControl != null && this.TopLevelControl is BRALANORForm)
                {
                    return this.TopLevelControl as BRALANORForm;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Only direct children of the top-level form are checked and the first IMainForm wins. An
        /// IMainForm nested inside a panel is not found, and any exception also yields null.
        /// </summary>
        [Browsable(false)]
        public IMainForm MainFormControl
        {
            get
            {
                try
                {
                    if (this.TopLevelControl != null && this.TopLevelControl is BRALANORForm)
                    {
                        foreach (Control control in (this.TopLevelControl as BRALANORForm).Controls)
                        {
                            if (control is IMainForm)
                            {
                                return control as IMainForm;
                            }
                        }

                        return null;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch 
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// When true, PaintControl leaves BackColor as set instead of matching the parent colour.
        /// </summary>
        private bool _OverrideCustomColorWithDefault = false;

        [DefaultValue(false)]
        public bool OverrideCustomColorWithDefault
        {
            get
            {
                return _OverrideCustomColorWithDefault;
            }

            set
            {
                if (_OverrideCustomColorWithDefault == value)
                {
                    return;
                }

                _OverrideCustomColorWithDefault = value;
            }
        }

        /// <summary>
        /// The three AutoSync flags are read on every visibility change: settings are loaded when
        /// the control is shown and saved when it is hidden.
        /// </summary>
        private bool _AutoSyncApplicationSettings = false;

        [DefaultValue(false)]
        public bool AutoSyncApplicationSettings
        {
            get
            {
                return _AutoSyncApplicationSettings;
            }

            set
            {
                _AutoSyncApplicationSettings = value;
            }
        }

        private bool _AutoSyncApplicationDatabaseSettings = false;

        [DefaultValue(false)]
        public bool AutoSyncApplicationDatabaseSettings
        {
            get
            {
                return _AutoSyncApplicationDatabaseSettings;
            }

            set
            {
                _AutoSyncApplicationDatabaseSettings = value;
            }
        }

        private bool _AutoSyncUserDatabaseSettings = false;

        [DefaultValue(false)]
        public bool AutoSyncUserDatabaseSettings
        {
            get
            {
                return _AutoSyncUserDatabaseSettings;
            }

            set
            {
                _AutoSyncUserDatabaseSettings = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// Win32 redraw switch: wParam 0 stops the window from redrawing, 1 resumes it.
        /// </summary>
        public const int WM_SETREDRAW = 11;

        [DllImport("User32", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);


        public BRALANORUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears children first, then this control's subscribers. Only direct children are
        /// visited, so a BRALANORUserControl inside a plain container such as a Panel is not
        /// reached.
        /// </summary>
        public void ClearCommitControlData()
        {
            foreach (Control control in Controls)
            {
                if (control is BRALANORUserControl)
                {
                    (control as BRALANORUserControl).ClearCommitControlData();
                }
            }

            this.CommitControlData = null;
        }

        public virtual void Reload()
        { 
            
        }

        /// <summary>
        /// Nesting counter for FreezePainting. Only the first freeze sends WM_SETREDRAW 0, and only
        /// the matching last unfreeze sends 1. Example: freeze, freeze, unfreeze leaves the count
        /// at 1 and still frozen; the second unfreeze redraws.
        /// </summary>
        int paintFrozen = 0;
        public bool IsPaintingFrozen()
        {
            return paintFrozen > 0;
        }
        public void FreezePainting(bool freeze)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (freeze)
            {
                // A freeze requested while hidden or before the handle exists is not counted. Its
                // matching unfreeze then hits the zero guard below and does nothing.
                if (this.IsHandleCreated)
                {
                    if (this.Visible)
                    {
                        if (paintFrozen++ == 0)
                        {
                            SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
                        }
                    }
                }
            }
            else
            {
                // Extra unfreezes are ignored so the count never goes below zero.
                if (paintFrozen == 0)
                {
                    return;
                }

                if (--paintFrozen == 0)
                {
                    SendMessage(this.Handle, WM_SETREDRAW, 1, 0);
                    // Changes made while redraw was off were never drawn, so the whole control
                    // including children is invalidated, but only when visible.
                    if(this.Visible)
                        this.Invalidate(true);
                }
            }
        }

        public void SetSecurityItem(SecurityItem securityItem)
        {
            this.SetSecurityItem(securityItem, false);
        }

        public void SetSecurityItem(SecurityItem securityItem, bool includeButtons)
        {
            ControlTools.SetSecurityItemForChildren(securityItem, this, includeButtons);
        }

        /// <summary>
        /// All subscribers share one CancelEventArgs, so a later handler sees a Cancel value set by
        /// an earlier one.
        /// </summary>
        protected virtual void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            if (CommitControlData != null)
            {
                CommitControlData(previousValue, control, e);
            }
        }

        /// <summary>
        /// Runs from OnLoad, OnParentChanged and OnVisibleChanged, so it must tolerate repeated
        /// calls. If there is no BRALANORForm at the top, it returns before touching any earlier
        /// subscription.
        /// </summary>
        private void SubscribeToParentEvents()
        {
            if (this.TopLevelControl == null || !(this.TopLevelControl is BRALANORForm))
            {
                return;
            }

            // Detaching from the previously hooked form first keeps a control moved between forms
            // from receiving events from both.
            UnSubscribeToParentEvents();

            parentFormSubscribedTo = this.TopLevelControl as BRALANORForm;

            // Removing before adding keeps at most one handler per event when the same form is
            // hooked again. Delegates to the same target and method compare equal.
            parentFormSubscribedTo.CommitControlData -= new CommitControlDataEvent(BRALANORUserControl_CommitControlData);
            parentFormSubscribedTo.CommitControlData += new CommitControlDataEvent(BRALANORUserControl_CommitControlData);

            parentFormSubscribedTo.EditModeChanged -= new EditModeChangedEvent(BRALANORUserControl_EditModeChanged);
            parentFormSubscribedTo.EditModeChanged += new EditModeChangedEvent(BRALANORUserControl_EditModeChanged);

            // The host may have changed, so the colour is matched again.
            PaintControl();
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect, so repeated calls change nothing.
        /// </summary>
        public void UnSubscribeToParentEvents()
        {
            if (parentFormSubscribedTo == null)
            {
                return;
            }

            parentFormSubscribedTo.CommitControlData -= new CommitControlDataEvent(BRALANORUserControl_CommitControlData);
            parentFormSubscribedTo.EditModeChanged -= new EditModeChangedEvent(BRALANORUserControl_EditModeChanged);
        }

        /// <summary>
        /// Tries to paints the control with the same color as the parent control.
        /// </summary>
        private void PaintControl()
        {
            // Catch any designer to not paint.
            if (ControlTools.DesignMode())
            {
                return;
            }

            // BackColor is assigned only when it differs, so BackColorChanged is not raised on
            // every visibility change. It is skipped entirely when the custom colour is kept.
            if (this.BackColor != ControlManager.FindParentControlColor(this) && !_OverrideCustomColorWithDefault)
            {
                this.BackColor = ControlManager.FindParentControlColor(this);
            }
        }

        void BRALANORUserControl_EditModeChanged(bool editMode)
        {
            if (EditModeChanged != null)
            {
                EditModeChanged(editMode);
            }
        }

        void BRALANORUserControl_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // Control.Visible is false when any ancestor is hidden, so screens that are not on
            // display do not take part in a commit.
            if (!this.Visible)
            {
                return;
            }

            OnCommitControlData(previousValue, control, e);
        }

        private void OnUserControlLoad()
        {
            if (UserControlLoad != null)
            {
                UserControlLoad(this);
            }
        }

        /// <summary>
        /// Hook the control added event to be able to trigger the manged event handler for control added (if any).  If not
        /// script needs to be used or it will not fire.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Only controls added directly to this control pass through here; grandchildren arrive
            // through their own container.
            BRALANORForm.HandleBindableControls(e.Control);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // First colour match once the handle exists.
            PaintControl();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && ContextMenu != null)
            {
                ContextMenu.Dispose();
            }

            // Runs on both the disposing and finalizer paths, so the form no longer holds a
            // delegate to this control.
            this.UnSubscribeToParentEvents();

            if (parentFormSubscribedTo != null)
            {
                parentFormSubscribedTo = null;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // dispose any events handled by us.
                this.UnhookUserPreferenceChangedEvents();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The system handler list is fetched once and shared by the whole recursive walk below.
        /// </summary>
        private void UnhookUserPreferenceChangedEvents()
        {
            // It is possible that the dispose being called right after the control was created.
            // In that case the control have not been created yet and the event cannot be unhooked.  
            if (this == null)
            {
                return;
            }

            // Get a list of all Userpreferrencechanged handlers in the system. The handlers is not garanteed to be of the type userpreferrencechanged handler, it
            // can also be the anonymous method pointers.
            System.Collections.IList handlers = MelveTor.Tools.UnhookSystemEventUserPreferenceChangedEvent.GetUserPreferenceChangedList();

            // Run through this control collection to unsubscribe the objects afected by it.
            UnhookUserPreferenceChangedFromControl(handlers, this);
        }

        /// <summary>
        /// Depth-first: every descendant is processed before the control that contains it.
        /// </summary>
        private void UnhookUserPreferenceChangedFromControl(System.Collections.IList handlers, Control target)
        {
            foreach (Control childControl in target.Controls)
            {
                UnhookUserPreferenceChangedFromControl(handlers, childControl);
            }

            MelveTor.Tools.UnhookSystemEventUserPreferenceChangedEvent.UnhookObjectsWithList(handlers, new object[] { target });
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The colour is matched in both directions, on show and on hide.
            PaintControl();

            if (this.Visible)
            {
                // Subscribing on show covers a control that only gets its BRALANORForm after load.
                this.SubscribeToParentEvents();
                // Automatically load any settings associated with this control (if any)
                // Load any settings that are set in the control designer to be syncronized when the control is made visible.
                try
                {
                    // The three loads share one try, so an exception from an earlier load skips
                    // the later ones and is swallowed. Order: application, application database,
                    // user database.
                    if (AutoSyncApplicationSettings)
                    {
                        SupportSettings.Load(ApplicationGlobal.ApplicationSettings);
                    }

                    if (AutoSyncApplicationDatabaseSettings)
                    {
                        SupportSettings.Load(ApplicationGlobal.ApplicationDatabaseSettings);
                    }

                    if (AutoSyncUserDatabaseSettings)
                    {
                        SupportSettings.Load(ApplicationGlobal.UserDatabaseSettings);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Save and changes to the settings, if required.

                try
                {
                    // Same rule for saving: the first failure skips the remaining saves, with no
                    // error shown.
                    if (AutoSyncApplicationSettings)
                    {
                        SupportSettings.Save(LanbeLia.Settings.ApplicationGlobal.ApplicationSettings);
                    }

                    if (AutoSyncApplicationDatabaseSettings)
                    {
                        SupportSettings.Save(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                    }

                    if (AutoSyncUserDatabaseSettings)
                    {
                        SupportSettings.Save(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // Removal from a parent leaves any existing form subscription in place.
            if (this.Parent == null)
            {
                return;
            }

            // The designer host never hooks form events.
            if (this.DesignMode)
            {
                return;
            }

            SubscribeToParentEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SubscribeToParentEvents();

            // Raised after the form events are hooked, so UserControlLoad handlers see a control
            // already wired to its form.
            OnUserControlLoad();
        }

        /// <summary>
        /// Defines the keys that are found automatically by the form and cannot be set to anything else. The 
        /// normal definition for this event is that it returns true if the key is recogized and cannot be reset
        /// to another function.
        /// 
        /// In LanbeLia this is done to capture the "focus changing" keys in a MVC designed context.  Changing focus
        /// doesnt persist any changes to data so LanbeLia need to be able to do that.
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns>Returns true if the key cannot be redefined.</returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys are reported as input keys so they reach this control's key handling
            // instead of moving focus.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    {
                        return true;
                    }
            }

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// This event handler processes key style events that are translated into controls.  Basically this is where
        /// you can catch key messages that for example moves from text control to another text control, or simmilar tasks.
        /// 
        /// The keydata is checked against a defined list, in this case tab and backtional of all keys.
        /// 
        /// LanbeLia considers the movement of tab key as a "commit data" operation to allow the control validations
        /// to execute and then slips it on to the standard application processing of the key.
        /// </summary>
        /// <param name="keyData">Enumeration defining the key</param>
        /// <returns>True if the key is considered the shortcut for canceling the form.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only Tab and Shift+Tab go on to base processing. Every other dialog key returns
            // false without reaching the parent's dialog key handling through this control.
            if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
            {
                // A BDateTextBoxWithLookup in edit mode keeps Tab, and focus does not move by this
                // path.
                if (this.EditMode && this is LanbeLia.Controls.Common.BDateTextBoxWithLookup)
                {
                    return false;
                }

                return base.ProcessDialogKey(keyData);
            }

            return false;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Event code for the PropertyChanged event.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Virtual function to redefine for refreshing colors, this is automatically called by theme manager
        /// when colors are searched and found by each control that derives directly from BRALANORUserControl.
        /// </summary>
        public virtual void RefreshColors()
        {
            // Subject to the same design-mode and override rules as the automatic colour match.
            PaintControl();
        }

        int? _HelpUrlIndex = null;
        /// <summary>
        /// Tries to find a help URL based on the control.
        /// </summary>
        [DefaultValue(null)]
        public int? HelpUrlIndex
        {
            get
            {
                return _HelpUrlIndex;
            }

            set
            {
                _HelpUrlIndex = value;
            }
        }

        string _HelpVideoURL = null;
        [DefaultValue(null)]
        public string HelpVideoURL
        {
            get
            {
                // A set HelpUrlIndex takes precedence; a stored HelpVideoURL is returned only
                // while the index is null.
                if (this.HelpUrlIndex.HasValue)
                {
                    return MelveTor.Tools.HelpLinkMapper.GetHelpLinkRedirectUrl(this.HelpUrlIndex.Value);
                }

                return _HelpVideoURL;
            }

            set
            {
                _HelpVideoURL = value;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
