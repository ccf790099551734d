using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Data.Auditing;
using MelveTor.PersistentManagement;
using MelveTor.Interfaces;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Base
{
    public partial class PersistentForm : BindableForm, IPersistentView, IBindableView
    {
        //
        // flag to indicate if the form was closing because of an explicit close click event
        //
        private bool ClosingFromCloseClick;
        //
        // version 1.0.  always have save and cancel buttons
        //
        bool _UseSaveCancel;

        /// <summary>
        /// Null when the form is built with the parameterless or font-scaling-only constructor.
        /// Only the record constructors create the manager, and OnClosed checks for null before
        /// using it.
        /// </summary>
        PersistentManager _PersistentManager;
        //
        // alwaysSave version originally used for SystemHealth form.  When set to true what happens is all changes are immediately
        // saved, if the system can be saved, even opening and closing the form constitutes a change, so really what it means is
        // "is instantly saved after hitting save click as opposed to a new mode being available".  The standard way of doing thins
        // is to have a separate "save" and "cancel" button
        //
        bool _AlwaysSave = false;
        //
        // View changes is a link working as a button to go to the PersistentManager rendition of ViewChanges
        //
        bool _ShowViewChanges = true;

        /// <summary>
        /// Held by reference. Replacing it through PersistentObject does not redo links already
        /// made by AddObjectLink.
        /// </summary>
        private IPersistent _PersistentObject;

        // this is ONLY for backwards compatability
        private object _BindingSource = new System.Windows.Forms.BindingSource();
            
        //
        // the contract for PersistentForm is that it needs a PersistentObject.
        // The defacto way to instantiate a PersistentForm is to pass in an
        // IPersistent that needs a persistent form to view/edit.  Also backwards
        // compatibility
        // 
        protected PersistentForm(bool disableFontScaling) : base(disableFontScaling)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets no record, manager or viewer. Designer use and subclasses that supply them go
        /// through here.
        /// </summary>
        protected PersistentForm() : this(false)
        {
        }

        /// <summary>
        /// The record is stored before the manager and viewer are created. Anything they read from
        /// this form while being built already sees PersistentObject set.
        /// </summary>
        public PersistentForm(bool disableFontScaling, IPersistent persistentObject) : this(disableFontScaling)
        {
            _PersistentObject = persistentObject;
            // GetPersistentViewer is virtual and runs here, inside the base constructor. An
            // override therefore runs before the derived constructor body and must not rely on
            // fields that body sets.
            _PersistentManager = new PersistentManager(this);
            _PersistentViewer = GetPersistentViewer();
            // This form registers its viewer as Auto, where RecordForm uses Record.
            PersistentViewer.SetRecordViewerType(ViewerType.Auto);
        }

        public PersistentForm(IPersistent persistentObject) : this(false,persistentObject)
        {
        }

        protected override void UpdatedHelpVideoLabelLocation()
        {
            // Puts the help label 6 px right of the audit button, for example X 12 + width 86 + 6
            // = 104. When the audit button is hidden, the label takes its X position.
            if (btnAudit.Visible)
                llHelpVideo.Location = new System.Drawing.Point(btnAudit.Location.X + btnAudit.Width + 6, llHelpVideo.Location.Y);
            else
                llHelpVideo.Location = new System.Drawing.Point(btnAudit.Location.X, llHelpVideo.Location.Y);
        }

        private void btnViewChanges_LinkClicked(object sender, EventArgs e)
        {
            _PersistentManager.ViewCurrentChangeInformation();
        }

        protected void bButtonSave_Click(object sender, EventArgs e)
        {
            DoSave();
        }

        /// <summary>
        /// Nothing is discarded unless OnCancelClick confirms. Answering No leaves the edit
        /// running.
        /// </summary>
        private void bButtonCancel_Click(object sender, EventArgs e)
        {
            if (OnCancelClick())
            {
                _PersistentManager.Cancel();
                // Lets the cancel settle before focus moves to Close.
                System.Windows.Forms.Application.DoEvents();
                // Close is the button SetSaveCancelCloseStates keeps visible outside editing, so
                // focus goes there rather than to a Save or Cancel that may be hidden.
                buttonClose.Focus();
            }
        }

        private void bButtonClose_Click(object sender, EventArgs e)
        {
            // Set before OnCloseClick, which may reset it to None to keep the form open.
            this.DialogResult = DialogResult.OK;
            OnCloseClick();
        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            ViewAuditTrail();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // _PersistentViewer is only set by the record constructors, so a form built without a
            // record skips the viewer.
            if (DesignMode || _PersistentViewer == null)
                return;
            // This should be before raising ObjectEditModeChanged state
            PersistentViewer.OnViewLoaded();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Without a record there is nothing to load or audit.
            if (DesignMode || PersistentObject == null)
                return;
            // we do not want to allow auditing on these base objects
            if (PersistentObject.SettingObjectType == SettingObjectType.SettingObject)
                ShowAuditButton = false;
            // what happens is that if the tab order of the PersistentForm happens for some reason to be greater than the savecancelpanel, it can 
            // position tabs to the bottom which sucks, so we have our own logic for tab index order.  We find the tabindex with the highest value greater than the 
            // panel tab index, and then add one, and it solves our problem
            int tabIndex = 0;
            // Only direct children are scanned, and the panel itself is one of them. If the
            // highest child TabIndex is 12, the panel gets 13 and is tabbed to last.
            foreach (Control c in Controls)
            {
                if (c.TabIndex > tabIndex)
                    tabIndex = c.TabIndex;
            }
            panelSaveCancel.TabIndex = tabIndex + 1;
            KeyPressManager.FocusFirstControl(this);
            // Lets pending focus and paint messages run before the load starts.
            Application.DoEvents();
            // Started last, after the tab order and first-control focus are set, so the load does
            // not race with the form's own focus handling.
            _PersistentManager.ObjectLoadAsync();
        }

        //
        // handle when a save cancel button is used
        //
        protected override void OnClosing(CancelEventArgs e)
        {
            // check to see if we always save on the dismissal of this object
            if (_AlwaysSave)
            {
                // In always-save mode every close tries to save, whatever the edit mode. A veto or
                // a failed save cancels the close.
                if (OnSaveClick())
                {
                    // there is no way to cancel at this stage so change in plans, now we save
                    if (!_PersistentManager.Save())
                        e.Cancel = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (ObjectEditMode != ObjectEditMode.Linear)
            {
                // In discard mode closing counts as an implicit save. DialogResult becomes OK only
                // when the close goes ahead.
                if (!UseSaveCancel)
                {
                    Application.DoEvents();
                    if (OnSaveClick())
                    {
                        if (!_PersistentManager.Save())
                            e.Cancel = true;
                    }
                    else 
                    {
                        e.Cancel = true;
                    }
                    if (!e.Cancel)
                        this.DialogResult = DialogResult.OK;
                }
                else
                {
                    string question = "You have unsaved changes.\nWould you like to save your changes now?";
                    // Yes saves and stays open on failure, No discards through the manager and
                    // closes, Cancel keeps the form open.
                    DialogResult result = BMessageBox.Show(question, "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // Whichever answer is given, base.OnClosing still runs below with the
                    // resulting e.Cancel.
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                        case DialogResult.Yes:
                            if (OnSaveClick())
                            {
                                if (!_PersistentManager.Save())
                                    e.Cancel = true;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                            break;
                        case DialogResult.No:
                            // The user has already answered the prompt, so the manager cancels
                            // directly without going through OnCancelClick's second confirmation.
                            _PersistentManager.Cancel();
                            break;
                    }
                }
            }
            // do any self implemented checks
            base.OnClosing(e);
        }
        //
        // Do the actual physical save.
        // this is for cases like user control closing where
        // based on some 
        // return false to indicate there were errors to actually doing the save, in that case we
        // do NOT call on close click 
        //
        protected bool DoSave()
        {
            if (ControlTools.GetParentEditMode(this))
            {
                // Pushes the active control to commit its pending edit before saving. Enter would
                // add a line break in a multiline text box, so Escape is sent there instead.
                if (this.ActiveControl is System.Windows.Forms.TextBoxBase && (this.ActiveControl as System.Windows.Forms.TextBoxBase).Multiline)
                    SendKeys.Send("{ESC}");
                else
                    SendKeys.Send("{ENTER}");
            }
            // Returns true only after OnSaveClick agreed and the manager saved. A veto or a failed
            // save returns false and leaves the form open.
            if (OnSaveClick())
            {
                if (_PersistentManager.Save())
                {
                    // Skipped when the save came from OnCloseClick, because that caller closes the
                    // form once DoSave returns true.
                    if (!ClosingFromCloseClick)
                        OnCloseClick();
                    return true;
                }
                else
                    return false;
            }
            else
                return false; // doing nothing
        }

        //
        // design what to show depending on the mode.  the reason we have general conditions on Cancel and Close
        // if (mode > 0) is that if when it is in save mode they can no longer close so instead 
        // we need to force cancel or save.  It ALSO needs to be an if/else.  The reason for this is displaying
        //  save and cancel buttons and a close button.  When rendering the form, very often the user will click
        //  close as a first step.  through out the sequence, we need to try to make it such that the close button
        //  will never NOT be displayed (so long as the object isnt saving) because users will loose respect for the software if the
        //  buttons sometimes are not visible.  
        //
        private void SetSaveCancelCloseStates(ObjectEditMode newMode)
        {
            // Does nothing in always-save mode, where the AlwaysSave setter fixes the buttons
            // itself.
            if (!_AlwaysSave)
            {
                // With save and cancel, Save and Cancel show only while editing and Close only in
                // Linear mode, so exactly one set is visible.
                if (UseSaveCancel)
                {
                    buttonSave.Visible = newMode != ObjectEditMode.Linear;
                    buttonSave.Enabled = newMode != ObjectEditMode.Linear;
                    buttonCancel.Visible = newMode != ObjectEditMode.Linear;
                    buttonCancel.Enabled = newMode != ObjectEditMode.Linear;
                    buttonClose.Visible = newMode == ObjectEditMode.Linear;
                    buttonClose.Enabled = newMode == ObjectEditMode.Linear;
                }
                else
                {
                    // In discard mode Save stays hidden and Close is always available and first in
                    // tab order. Discard is enabled only while editing.
                    buttonSave.Visible = false;
                    buttonCancel.Visible = true;
                    buttonCancel.Enabled = newMode != ObjectEditMode.Linear;
                    buttonClose.Visible = true;
                    buttonClose.Enabled = true;
                    buttonClose.TabIndex = 0;
                }
            }
        }

        private void ViewAuditTrail()
        {
            _PersistentManager.ViewAuditInformation();
        }

        /// <summary>
        /// Links to the record held at call time. Call it after PersistentObject is set; with no
        /// record, the link gets null.
        /// </summary>
        public virtual void AddObjectLink(Control formControl, string propertyName)
        {
            ControlTools.AddObjectLink(formControl, propertyName, _PersistentObject);
        }

        protected void AddObjectLink(Control formControl, string propertyName, int maxLength)
        {
            // The length limit is applied only to text boxes; other controls get the link without
            // it.
            if (formControl is TextBoxBase) (formControl as TextBoxBase).MaxLength = maxLength;
            ControlTools.AddObjectLink(formControl, propertyName, _PersistentObject);
        }

        /// <summary>
        /// Override to validate. Returning false stops every save path and keeps the form open.
        /// </summary>
        public virtual bool OnSaveClick()
        {
            return true;
        }

        /// <summary>
        /// Both modes ask for confirmation and only the wording differs. Answering No returns false
        /// and nothing is discarded.
        /// </summary>
        protected virtual bool OnCancelClick()
        {
            if (UseSaveCancel)
            {
                if (DialogResult.No == BMessageBox.Show("Are you sure you wish to cancel and lose your changes?", "Confirm Cancellation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return false;
            }
            else
            {
                if (DialogResult.No == BMessageBox.Show("Are you sure you wish to discard and lose your changes?", "Confirm Discard Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// With save and cancel this only closes. OnClosing then asks about any unsaved changes. In
        /// discard mode the save happens here, before Close.
        /// </summary>
        protected virtual void OnCloseClick()
        {
            // In discard mode, closing with changes saves first and closes only if that save
            // succeeds.
            if (!UseSaveCancel)
            {
                if (ObjectEditMode != ObjectEditMode.Linear)
                {
                    // Set before DoSave so that DoSave does not call back into OnCloseClick, which
                    // would recurse; this method does the closing itself.
                    ClosingFromCloseClick = true;
                    if (!DoSave())
                    {
                        // The Close click already set DialogResult to OK, and on a modal form that
                        // alone closes the dialog. Putting it back to None keeps the form open
                        // after a vetoed or failed save.
                        ClosingFromCloseClick = false;
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
            // After a successful save above, ClosingFromCloseClick stays set. The form is closing,
            // so no later DoSave is expected to call back here.
            DialogResult = DialogResult.OK;
            Close();
        }

        //
        // since we dont want to create version porting issues, we do have these accessors for backwards
        // implementations
        //
        public Object BindingSource
        {
            get { return _BindingSource; }
            set
            {
                if (_BindingSource == value)
                    return;
                _BindingSource = value;
            }
        }

        public IPersistent PersistentObject
        {
            get { return _PersistentObject; }
            set
            {
                if (_PersistentObject == value)
                    return;
                _PersistentObject = value;
            }
        }

        // 
        // how to get the object display name
        //
        public string GetObjectDisplayName()
        {
            // The window caption serves as the display name.
            return this.Text;
        }

        protected override void OnClosed(EventArgs e)
        {
            // _BindingSource starts as an empty BindingSource created with the form. The clearing
            // below therefore runs unless it was set to null.
            base.OnClosed(e);
            // in the event the user is doing some binding sourcing (typically bad idea) clear it out on 
            // close
            if (BindingSource != null)
            {
                (BindingSource as BindingSource).Clear();
                (BindingSource as BindingSource).DataSource = null;
                (BindingSource as BindingSource).Dispose();
            }
            // Both are null when the form was built without a record.
            if (_PersistentViewer != null)
                _PersistentViewer.RemoveSubscriptions();
            // A manager assigned through the PersistentManager property is unsubscribed here as
            // well, because this reads the same field.
            if (_PersistentManager  != null)
                _PersistentManager.RemoveSubscriptions();
        }

        public virtual string GetObjectTableNameForAuditing()
        {
            // For example "LanbeLia.Dialog.Base.PersistentForm" gives "PersistentForm". A type name
            // with no dot is returned whole.
            int i = GetType().ToString().LastIndexOf(".");
            if (i > 0)
                return GetType().ToString().Substring(i + 1);
            else
                return GetType().ToString();
        }

        //
        // mainly for ancestor hosting, particularly AppSettingsView
        //
        public virtual void OnObjectLoaded()
        {
        }
        //
        // mainly for ancestor hosting, particularly AppSettingsView
        //
        public virtual void OnAfterObjectLoaded()
        {
        }
        // 
        // Always returns true. forms can override difference and do validation/responses and return the results of the validation
        public virtual bool OnObjectSaving()
        {
            return true;
        }
        //
        // returns true to indicate to the PersistentManager to go ahead and save, false to indicate no save
        //
        public virtual bool OnPreObjectSave()
        {
            return true;
        }
        //
        // Mostly for ancestor hosting such as the AppSettingsView
        //
        public virtual void OnObjectSaved()
        {
        }

        public virtual void OnObjectCanceled()
        {
        }

        /// <summary>
        /// Called with the manager's new mode. While AlwaysSave is on it changes nothing, because
        /// the AlwaysSave setter already fixed the buttons.
        /// </summary>
        public virtual void OnObjectEditModeChanged(ObjectEditMode mode)
        {
            if (!_AlwaysSave)
            {
                bool saveFocusSender = false;
                // Recorded before the states change, because switching to Linear hides Save. Focus
                // then moves to Close instead of staying on a hidden button.
                if (mode == ObjectEditMode.Linear && buttonSave.Visible)
                {
                    saveFocusSender = true;
                }
                SetSaveCancelCloseStates(mode);
                // The view-changes link shows only while editing and only when ShowViewChanges
                // allows it.
                btnViewChanges.Visible = mode != ObjectEditMode.Linear && ShowViewChanges;
                if (saveFocusSender)
                    buttonClose.Focus();
            }
        }
        public virtual void OnObjectAuditPreview(AuditRecord auditRecord)
        {

        }
        public virtual bool OnObjectAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
        {
            return true;
        }

        /// <summary>
        /// Called from the record constructor before any derived constructor body. Override it to
        /// supply a different viewer.
        /// </summary>
        public virtual PersistentViewerBase GetPersistentViewer()
        {
            return new PersistentViewerBase(this as IPersistentView);
        }

        /// <summary>
        /// Returns the same field the PersistentManager property exposes. It is null on a form
        /// built without a record.
        /// </summary>
        public PersistentManagerBase GetPersistentManager()
        {
            return PersistentManager;
        }

        private PersistentViewerBase _PersistentViewer;

        //
        // Accessor Methods
        //
        [DefaultValue(false)]
        public bool UseSaveCancel
        {
            get { return _UseSaveCancel; }
            set
            {
                if (_UseSaveCancel == value)
                    return;
                _UseSaveCancel = value;
                if (_UseSaveCancel)
                {
                    this.buttonCancel.Text = "&Cancel";
                    // 75 px fits "&Cancel"; the 96 px used for discard mode fits the longer
                    // "Discard Chan&ges".
                    this.buttonCancel.Size = new System.Drawing.Size(75, 23);
                }
                else
                {
                    this.buttonCancel.Text = "Discard Chan&ges";
                    this.buttonCancel.Size = new System.Drawing.Size(96, 23);
                }
                // Re-applies button states so the new label and size match the current mode.
                SetSaveCancelCloseStates(ObjectEditMode);
            }
        }

        public PersistentManager PersistentManager
        {
            get { return _PersistentManager; }
            // Replaces the manager without moving subscriptions. The old one is not unsubscribed
            // here, and the new one is what OnClosed unsubscribes.
            set { _PersistentManager = value; }
        }

        [DefaultValue(true)]
        public bool ShowViewChanges
        {
            get { return _ShowViewChanges; }
            set
            {
                if (_ShowViewChanges == value)
                    return;
                // Takes effect at the next edit-mode change, when OnObjectEditModeChanged
                // recomputes the view-changes link.
                _ShowViewChanges = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowAuditButton
        {
            // This reads the live Visible flag. WinForms reports that as false while the form
            // itself is not displayed, so reading it before the form is shown gives false even
            // after setting true.
            get { return btnAudit.Visible; }
            set
            {
                // Setting objects never show the audit button. Setting true is ignored for them,
                // while false still applies.
                if (PersistentObject != null)
                {
                    // turn off auditing for persistent objects that are settingobjects
                    if (PersistentObject.SettingObjectType == SettingObjectType.SettingObject)
                        if (value) // just dont let the user override back to visible
                            return;
                }
                btnAudit.Visible = value;
                // Re-placed on every change because the help label's position depends on whether
                // the audit button shows.
                UpdatedHelpVideoLabelLocation();
            }
        }

        [DefaultValue("&Close")]
        public string CloseButtonText
        {
            get { return buttonClose.Text; }
            set
            {
                if (buttonClose.Text == value)
                    return;
                // Only the label changes. The Close button keeps its size.
                buttonClose.Text = value;
            }
        }
 
        [DefaultValue(false)]
        public bool AlwaysSave
        {
            get { return _AlwaysSave; }
            set
            {
                if (_AlwaysSave == value)
                    return;
                _AlwaysSave = value;
                // Only Close remains, because closing itself saves.
                if (value)
                {
                    buttonSave.Visible = false;
                    buttonSave.Enabled = false;
                    buttonCancel.Visible = false;
                    buttonCancel.Enabled = false;
                    buttonClose.Visible = true;
                    buttonClose.Enabled = true;
                }
                else
                {
                    // Turning always-save off restores the mode's buttons and relabels the audit
                    // button to suit the mode.
                    SetSaveCancelCloseStates(ObjectEditMode);
                    if (ObjectEditMode == ObjectEditMode.Linear)
                    {
                        btnAudit.Text = "Audit T&rail...";
                    }
                    else
                    {
                        btnAudit.Text = "&View Current Changes...";
                    }
                }
            }
        }

        [Browsable(false)]
        public ObjectEditMode ObjectEditMode
        {
            // The designer always sees Linear and never reaches the manager.
            get {
                // ONLY FOR DESIGN MODE
                if (this.DesignMode)
                    return MelveTor.ObjectEditMode.Linear;
                else
                    return _PersistentManager.ObjectEditMode; 
            }
            set
            {
                if (this.DesignMode)
                    return;
                // An unchanged value is not passed on to the manager.
                if (_PersistentManager.ObjectEditMode == value)
                    return;
                _PersistentManager.ObjectEditMode = value;
            }
        }

        /// <summary>
        /// Null on a form built without a record. OnLoad and OnClosed check for that, and callers
        /// should too.
        /// </summary>
        public PersistentViewerBase PersistentViewer 
        {
            get 
            {
               
                    return _PersistentViewer;
            }
        }

        public BButton SaveButton
        {
            get { return buttonSave; }
        }


        #region IPersistentView Members

        /// <summary>
        /// The explicit interface members forward to the form's own Enabled and Close.
        /// </summary>
        bool IPersistentView.Enabled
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

        void IPersistentView.Close()
        {
            this.Close();
        }

        #endregion
    }
}
