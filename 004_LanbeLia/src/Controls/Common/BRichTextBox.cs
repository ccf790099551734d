/*
 * A rich text box that can only be edited after an explicit edit mode starts. A left click, a
 * printable key, Enter, Tab or Ctrl+V starts it, and losing focus or Escape ends it. The EditMode
 * setter drives this flow and is guarded by ReadOnly and SecurityManager access. On entry it saves
 * PreviousText. On exit it either restores that text or calls CommitControl, which pads the text,
 * validates it and lets a BRALANORForm top level cancel the change. PaintControl picks colors from
 * BControlColors after almost every state change. When enabled, a one-second mouse hold, and also
 * Ctrl+Q, opens a quick text picker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using LanbeLia.Security;
using MelveTor.Security.User;
using MelveTor.RecordManagement;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Grid controls' events need to be hooked directly from the
    /// grid.
    /// </summary>
    public class BRichTextBox : RichTextBox, ISecuredItem, IControlEdit,
                                IThemedControl, IControlUsesAssociatedLabel
    {
        /// <summary>
        /// Created in the constructor for this box; its subscriptions are removed in Dispose.
        /// </summary>
        protected BControlShared bControlShared;
        /// <summary>
        /// Set only while Escape ends edit mode, so the EditMode setter moves focus to the next
        /// control after the commit or restore.
        /// </summary>
        protected bool hitEnter = false;
        /// <summary>
        /// True while CommitControl notifies the form. During that time a nested CommitControl
        /// returns false and the EditMode setter does not advance focus.
        /// </summary>
        protected bool inCommitControlData = false;
        /// <summary>
        /// Lets the first mouse move after a left press pass without stopping the quick text hold
        /// timer.
        /// </summary>
        protected bool justClicked = false;
        public bool ValidGridKeyPress;
        /// <summary>
        /// One-shot quick text timer. It starts on a left press, stops on release or on a counted
        /// move, and after 1000 ms opens quick text.
        /// </summary>
        protected Timer mouseHoldTimer = new Timer();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Walks up the parent chain and stops at the first ancestor that is an IRecordView,
        /// returning it, or at the first RecordChildForm, returning its RecordView. The IRecordView
        /// test runs first at each level, and the result is null when neither is found.
        /// </summary>
        protected MelveTor.RecordManagement.IRecordView RecordView
        {
            get
            {

                Control curParent = this.Parent;
                MelveTor.RecordManagement.IRecordView recordView = null;

                while (curParent != null)
                {
                    if (curParent is MelveTor.RecordManagement.IRecordView)
                    {
                        recordView = (curParent as MelveTor.RecordManagement.IRecordView);
                        break;
                    }
                    else if (curParent is RecordChildForm)
                    {
                        recordView = ((RecordChildForm)curParent).RecordView;
                        break;
                    }
                    curParent = curParent.Parent;
                }

                return recordView;


            }
        }

        #region "Properties"
        /// <summary>
        /// When true, the next exit from edit mode puts PreviousText back instead of committing,
        /// and the flag is cleared. In this class, ExitEditMode sets it.
        /// </summary>
        [DefaultValue(false)]
        public bool RestoreValue
        {
            get
            {
                return _RestoreValue;
            }
            protected set
            {
                if (_RestoreValue == value)
                {
                    return;
                }

                _RestoreValue = value;
            }
        }
        private bool _RestoreValue = false;

        [Category("Audit Settings"),
        Description("Indicates the AuditDisplayName property will be used when auditing this field."),
        DefaultValue(false)]
        public bool AuditDisplayNameOverride
        {
            get
            {
                return _AuditDisplayNameOverride;
            }
            set
            {
                if (_AuditDisplayNameOverride == value)
                {
                    return;
                }

                _AuditDisplayNameOverride = value;
            }
        }
        private bool _AuditDisplayNameOverride = false;

        [Category("Audit Settings"),
        Description("Indicates the Display Name that will be used when auditing this field."),
        DefaultValue("")]
        public string AuditDisplayName
        {
            get
            {
                return _AuditDisplayName;
            }
            set
            {
                if (_AuditDisplayName == value)
                {
                    return;
                }

                _AuditDisplayName = value;
            }
        }
        private string _AuditDisplayName = String.Empty;

        /// <summary>
        /// Setting this does nothing while ReadOnly or when the value is unchanged. Otherwise it
        /// reports the change through ControlTools.SetParentEditMode and then enters edit mode,
        /// restores the old text or commits.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditMode
        {
            get
            {
                return _EditMode;
            }
            protected set
            {
                if (this.ReadOnly)
                {
                    return;
                }

                // Only entering needs access to SecurityItem; leaving is always allowed.
                if (value && !SecurityManager.HasAccess(SecurityItem))
                {
                    return;
                }

                if (_EditMode == value)
                {
                    return;
                }

                _EditMode = value;

                ControlTools.SetParentEditMode(this, value);

                // Restore path. It puts back the text from when edit mode began, hides the caret
                // and returns early, so SelectionLength is not reset.
                if (RestoreValue)
                {
                    RestoreValue = false;
                    ControlTools.RecordAction(this, "Restore value to " + PreviousText);
                    this.Text = PreviousText;
                    WindowsAPI.HideCaret(this.Handle.ToInt32());

                    if (this.hitEnter && !this.inCommitControlData)
                    {
                        ControlTools.AdvanceFocus(this);
                    }
                    return;
                }
                else
                {
                    if (value == true)
                    {
                        // Snapshot of the text at entry, used by a restore, by a cancelled commit
                        // and by the form's commit handler; the caret then moves to the end.
                        PreviousText = this.Text;
                        this.SelectionStart = this.Text.Length;
                        ControlTools.RecordAction(this, "Enter Edit Mode");


                        //Windows XP caps the caret timing at about 0.5 seconds, so a faster
                        //   setting does not work there. Showing the caret twice speeds up
                        //   the caret reaction time.
                        WindowsAPI.ShowCaret(this.Handle.ToInt32());
                        WindowsAPI.ShowCaret(this.Handle.ToInt32());
                        


                        PaintControl();
                    }
                    else
                    {
                        // _EditMode is already false here even when CommitControl fails. A failed
                        // validation keeps the edited text, while a cancel has already put
                        // PreviousText back. Focus advances only after a successful commit with
                        // hitEnter set.
                        if (this.CommitControl())
                        {
                            
                            if (this.hitEnter && !this.inCommitControlData)
                            {
                                ControlTools.AdvanceFocus(this);
                            }
                        }
                    }
                }
                this.SelectionLength = 0;
            }
        }
        protected string PreviousText = string.Empty;
        private bool _EditMode = false;


        [Category("Associated Controls"),
        Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property.")]
        [DefaultValue(null)]
        public Label AssociatedLabel
        {
            get
            {
                return _AssociatedLabel;
            }
            set
            {
                if (_AssociatedLabel == value)
                {
                    return;
                }

                _AssociatedLabel = value;

                if (_AssociatedLabel != null)
                {
                    // The label is linked back by reflection, so any label type with an
                    // AssociatedControl property gets pointed at this box. The property is written
                    // only when it holds something else.
                    Type labelType = _AssociatedLabel.GetType();
                    PropertyInfo pInfo = labelType.GetProperty("AssociatedControl");
                    if (pInfo != null &&
                        pInfo.GetValue(_AssociatedLabel, null) != this)
                    {
                        pInfo.SetValue(_AssociatedLabel, this, null);
                    }
                }


                if (_AssociatedLabel != null)
                {
                    // The label's Enabled copies the box here and again in OnEnabledChanged.
                    _AssociatedLabel.Enabled = this.Enabled;
                }
            }
        }
        private Label _AssociatedLabel = null;

        [Category("Behavior"),
        Description("Indicates the character to use when left-padding the entered text. (Leave blank for no padding)")]
        [DefaultValue(null)]
        public char? PadCharacter
        {
            get
            {
                return _PadCharacter;
            }
            set
            {
                _PadCharacter = value;
            }
        }
        private char? _PadCharacter = null;

        [DefaultValue(null)]
        public SecurityItem SecurityItem
        {
            get
            {
                return _SecurityItem;
            }
            set
            {
                // Repaints at once because PaintControl shows secured colors when access to the
                // item is denied.
                _SecurityItem = value;
                this.PaintControl();
            }
        }
        private SecurityItem _SecurityItem;

        [DefaultValue(false)]
        public bool DisableQuickText
        {
            get
            {
                return _DisableQuickText;
            }
            set
            {
                if (_DisableQuickText == value)
                {
                    return;
                }

                _DisableQuickText = value;
            }
        }
        private bool _DisableQuickText = false;

        /// <summary>
        /// Defaults to true, so the database ForceCaps setting upper-cases typed letters only in
        /// boxes that set this to false.
        /// </summary>
        [DefaultValue(true)]
        public bool IgnoreForceCaps
        {
            get
            {
                return _IgnoreForceCaps;
            }
            set
            {
                if (_IgnoreForceCaps == value)
                {
                    return;
                }

                _IgnoreForceCaps = value;
            }
        }
        private bool _IgnoreForceCaps = true;

        /// <summary>
        /// When true, a read-only box skips the read-only colors and falls through to the focus,
        /// secured or normal colors in PaintControl.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreReadOnlyColorSettings
        {
            get
            {
                return _IgnoreReadOnlyColorSettings;
            }
            set
            {
                if (_IgnoreReadOnlyColorSettings == value)
                {
                    return;
                }

                _IgnoreReadOnlyColorSettings = value;
            }
        }
        private bool _IgnoreReadOnlyColorSettings = false;

        /// <summary>
        /// When true, focus no longer selects the edit-mode or selected colors, so a focused box
        /// gets the secured or normal colors.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreEditModeColorSettings
        {
            get
            {
                return _IgnoreEditModeColorSettings;
            }
            set
            {
                if (_IgnoreEditModeColorSettings == value)
                {
                    return;
                }

                _IgnoreEditModeColorSettings = value;
            }
        }
        private bool _IgnoreEditModeColorSettings = false;
        #endregion

        #region "Initialization"
        /// <summary>
        /// Colors are set before bControlShared exists. The hold timer is set to fire 1000 ms after
        /// it starts, and the report favorites context menu is attached.
        /// </summary>
        public BRichTextBox()
        {

            PaintControl();

            bControlShared = new BControlShared(this);

            mouseHoldTimer.Interval = 1000;
            mouseHoldTimer.Tick += new EventHandler(mouseHoldTimer_Tick);


            DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, true);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region "Custom Methods"
        public void EnterEditMode()
        {
            if (EditMode)
            {
                return;
            }

            EditMode = true;
            PaintControl();
        }

        /// <summary>
        /// Starts editing with the typed character replacing the whole text. Control characters are
        /// ignored, and the check after the assignment catches the setter refusing for read-only or
        /// denied access. Example: text "Smith" and key 'J' leave "J" with the caret after it.
        /// </summary>
        public void EnterEditMode(char keyChar)
        {
            if (EditMode)
            {
                return;
            }

            if (Char.IsControl(keyChar))
            {
                return;
            }

            EditMode = true;
            if (!EditMode)
            {
                return;
            }
            this.SelectionStart = 0;
            this.SelectionLength = this.Text.Length;
            this.Text = keyChar.ToString();
            this.SelectionStart = 1;
            PaintControl();
        }

        /// <summary>
        /// With restoreValue true, leaving edit mode puts PreviousText back; with false it runs
        /// CommitControl.
        /// </summary>
        public void ExitEditMode(bool restoreValue)
        {
            if (!EditMode)
            {
                return;
            }

            this.RestoreValue = restoreValue;

            EditMode = false;
            PaintControl();
        }

        /// <summary>
        /// Passes the pre-edit text, this box and ce to the form's commit handler, which may set
        /// ce.Cancel.
        /// </summary>
        protected void CallFormCommitControl(BRALANORForm form, System.ComponentModel.CancelEventArgs ce)
        {
            form.OnCommitControlData(this.PreviousText, this, ce);
        }


        protected bool CheckEditingControlPassesValidation()
        {

            return LanbeLia.UserInterface.ControlTools.CheckEditingControlPassesValidation(this);
        }


        /// <summary>
        /// Returns true when the value was committed. It returns false if a commit is already
        /// running, if validation fails, or if the form's handler cancels.
        /// </summary>
        protected virtual bool CommitControl()
        {
            if (inCommitControlData)
            {
                return false;
            }

            // Padding runs before validation, so the padded text is what gets validated and
            // committed. Empty text is not padded, nor is text in a box whose MaxLength is left
            // at its unlimited default. Example: MaxLength 5 and '0' turn "42" into "00042".
            if (PadCharacter.HasValue)
            {
                if (this.Text.Length > 0 && this.MaxLength != int.MaxValue)
                {
                    this.Text = this.Text.PadLeft(this.MaxLength, PadCharacter.Value);
                }
            }

            if (!LanbeLia.UserInterface.ControlTools.CheckEditingControlPassesValidation(this))
            {
                return false;
            }

            // Set only after validation, so a nested call made from the form's handler returns
            // false.
            this.inCommitControlData = true;
            

            System.ComponentModel.CancelEventArgs commitControlCancelEventArgs = new System.ComponentModel.CancelEventArgs();
            
            // Only a BRALANORForm top level is notified. Under any other top level the commit
            // succeeds without a handler. A cancel puts the pre-edit text back.
            if (this.TopLevelControl != null)
            {
                if (this.TopLevelControl is BRALANORForm)
                {
                    LanbeLia.UserInterface.ControlTools.RecordAction(this, "Begin Commit Control");
                    BRALANORForm commitControlForm = (BRALANORForm)this.TopLevelControl;
                    commitControlForm.OnCommitControlData(PreviousText, this, commitControlCancelEventArgs);


                    if (commitControlCancelEventArgs.Cancel)
                    {
                        LanbeLia.UserInterface.ControlTools.RecordAction(this, "Commit Control Cancelled");
                        this.Text = PreviousText;
                    }
                }
            }

            // After a commit or a cancel, the caret is hidden and moved to the start, matching the
            // look of a box that is not being edited.
            WindowsAPI.HideCaret(this.Handle.ToInt32());
            this.SelectionStart = 0;

            this.inCommitControlData = false;
            return !commitControlCancelEventArgs.Cancel;
        }

        /// <summary>
        /// Colors go by priority: disabled, then read-only unless ignored, then focused (edit-mode
        /// or selected colors) unless ignored, then denied access to SecurityItem, then normal.
        /// Because focus is checked before security, a focused secured box shows focus colors.
        /// </summary>
        protected virtual void PaintControl()
        {
            if (!this.Enabled)
            {
                this.BackColor = BControlColors.DisabledBackColor;
                this.ForeColor = BControlColors.DisabledForeColor;
            }
            else if (this.ReadOnly && !_IgnoreReadOnlyColorSettings)
            {
                if (Focused)
                {
                    this.BackColor = LanbeLia.UserInterface.BControlColors.ReadOnlyBackColorFocused;
                    this.ForeColor = LanbeLia.UserInterface.BControlColors.SelectedForeColor;
                }
                else
                {
                    this.BackColor = BControlColors.ReadOnlyBackColor;
                    this.ForeColor = BControlColors.ReadOnlyTextBoxForeColor;
                }
            }
            else if (Focused && !_IgnoreEditModeColorSettings)
            {

                if (EditMode)
                {
                    this.BackColor = BControlColors.EditModeColor;
                    this.ForeColor = BControlColors.TextBoxForeColor;
                }
                else
                {
                    this.BackColor = BControlColors.SelectedBackColor;
                    this.ForeColor = BControlColors.SelectedForeColor;
                }
            }
            else if (!LanbeLia.Security.SecurityManager.HasAccess(SecurityItem))
            {
                this.BackColor = BControlColors.SecuredControlBackColor;
                this.ForeColor = BControlColors.SecuredControlForeColor;
            }
            else
            {
                this.BackColor = BControlColors.TextBoxBackColor;
                this.ForeColor = BControlColors.TextBoxForeColor;
            }
        }

        /// <summary>
        /// Opens the quick text picker modally, unless it is disabled or access is denied. An
        /// application-supplied form type is created through Activator with this box as its only
        /// constructor argument; otherwise the built-in QuickTextSelect is used. Afterwards
        /// EditMode is set false through its setter, so a box that was editing and is not read-only
        /// goes through CommitControl unless RestoreValue is set.
        /// </summary>
        private void ShowQuickText()
        {
            if (DisableQuickText || !SecurityManager.HasAccess(SecurityItem))
            {
                return;
            }

            if (ApplicationGlobal.ApplicationConstants.QuickTextSelectFormType != null)
            {
                using (Form quickText = (Form)
                    System.Activator.CreateInstance(
                        ApplicationGlobal.ApplicationConstants.QuickTextSelectFormType, new object[] { this }))
                {
                    quickText.ShowDialog();
                }
            }
            else
            {
                using (QuickTextSelect quickText = new QuickTextSelect(this))
                {
                    quickText.ShowDialog();
                }
            }

            //mouse hold and quick text bypass the normal edit mode flow,
            //so edit mode is left here without the control committing the data
            EditMode = false;
            PaintControl();
        }

        #endregion

        #region "Overrides"

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Skips repainting in design mode.
            if (ControlTools.DesignMode())
            {
                return;
            }
            PaintControl();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PaintControl();
        }

        protected override void Dispose(bool disposing)
        {
            // RemoveSubscriptions runs only while the control is not yet disposed, so a repeated
            // Dispose does not run it again.
            if (!this.IsDisposed)
            {
                if (bControlShared != null)
                {
                    this.bControlShared.RemoveSubscriptions();
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Any left press tries to enter edit mode, subject to the setter's checks. When
        /// UseQuickTextHold is on, it also starts the hold timer, and justClicked keeps the first
        /// move from stopping that timer.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (ApplicationGlobal.ApplicationConstants.UseQuickTextHold)
            {
                mouseHoldTimer.Start();
            }

  
            EditMode = true;
            PaintControl();
            justClicked = true;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // Releasing before the 1000 ms tick stops the timer, so a normal click never opens
            // quick text.
            if (ApplicationGlobal.ApplicationConstants.UseQuickTextHold)
            {
                mouseHoldTimer.Stop();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (justClicked)
            {
                justClicked = false;
                return;
            }

            if (ApplicationGlobal.ApplicationConstants.UseQuickTextHold)
            {
                mouseHoldTimer.Stop();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {

            // The base handler runs first, so KeyPress subscribers see the original character
            // before it is swallowed or upper-cased.
            base.OnKeyPress(e);
            // Escape outside edit mode is checked with edit set to false and every other key with
            // true; a denied key is swallowed.
            bool edit = true;
            if (!EditMode)
            {
                if (e.KeyChar == (char)27)
                {
                    edit = false;
                }
            }

            if (!SecurityManager.HasAccess(SecurityItem, edit))
            {
                e.Handled = true;
                return;
            }

            //Setting the Handled property in this manner removes
            //   the char backspace creates the white display area on add
            //   update, but allows us to do our work below without crashing the
            //   system due to the char.ToUpper call being passed a char value of
            //   null

            if ((e.KeyChar == (char)13) || (e.KeyChar == (char)27))
            {
                // Enter and Escape never reach the box as characters; OnKeyDown does their work.
                e.Handled = true;
            }

            if (!Char.IsControl(e.KeyChar))
            {
                // A printable key outside edit mode enters it and selects all the text, so the key
                // replaces the old value.
                if (!EditMode)
                {
                    EditMode = true;
                    this.SelectionStart = 0;
                    this.SelectionLength = this.Text.Length;
                    PaintControl();
                }

            }
            else
            {
                // Control characters such as Backspace are swallowed while not editing.
                if (!EditMode)
                {
                    e.Handled = true;
                }
            }

            if (!e.Handled && EditMode)
            {
                // When database settings are null, no upper-casing happens.
                if (ApplicationGlobal.ApplicationDatabaseSettings != null)
                {
                    if (ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps && !IgnoreForceCaps)
                    {
                        if (Char.IsLower(e.KeyChar))
                        {
                            e.KeyChar = Char.ToUpper(e.KeyChar);
                        }
                    }
                }
            }



        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            PaintControl();
            // The read-only state is passed on to the associated label through
            // ControlTools.SetReadOnly.
            if (AssociatedLabel != null)
            {
                ControlTools.SetReadOnly(AssociatedLabel, this.ReadOnly);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            LanbeLia.UserInterface.ControlTools.RecordAction(this, "EnabledChanged NEW VALUE = " + Enabled.ToString());
            PaintControl();
            if (_AssociatedLabel != null)
            {
                _AssociatedLabel.Enabled = this.Enabled;
            }
        }

        /// <summary>
        /// Focus alone does not start editing. The selection is cleared and the caret stays hidden
        /// until edit mode begins.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.SelectionLength = 0;

            if (!EditMode)
            {
                WindowsAPI.HideCaret(this.Handle.ToInt32());
            }

            PaintControl();

        }

        /// <summary>
        /// Leaving the box ends edit mode through the setter, which commits the text or restores it
        /// if RestoreValue was set.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            EditMode = false;
            PaintControl();
        }


        /// <summary>
        /// Plain Tab on an editable box inserts a tab at the caret instead of moving focus. It is
        /// consumed even when the setter refuses edit mode, so focus stays. Tab with a modifier, or
        /// on a read-only box, goes to normal processing. Example: "ab" with the caret at 1 becomes
        /// "a", a tab, then "b", with the caret at 2.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WindowsAPI.WM_KEYDOWN || msg.Msg == WindowsAPI.WM_SYSKEYDOWN)
            {
                if(keyData == Keys.Tab && !ReadOnly)
                {
                    EnterEditMode();
                    if (!EditMode)
                    {
                        return true;
                    }
                    string pre = this.Text.Substring(0, this.SelectionStart);
                    string post = this.Text.Substring(this.SelectionStart);
                    this.Text = pre + "\t" + post;
                    this.SelectionStart = pre.Length + "\t".Length;
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {

            // Returns before base.OnKeyDown, so KeyDown subscribers are not notified for a
            // read-only box.
            if (ReadOnly)
            {
                return;
            }

            // Delete is swallowed outside edit mode so it cannot change text that is not being
            // edited.
            if (e.KeyCode == Keys.Delete)
            {
                if (!EditMode)
                {
                    e.Handled = true;
                    return;
                }
            }

            // Return without Control enters edit mode if needed and inserts a line break at the
            // caret, but only while Text is shorter than MaxLength; the key is always consumed.
            // Ctrl+Return goes to the base handler. Example: "ab" with the caret at 1 becomes "a",
            // a line break, then "b", with the caret at 2.
            if (e.KeyCode == Keys.Return)
            {
                if (e.Modifiers != Keys.Control)
                {
                    if (!EditMode)
                    {
                        EditMode = !EditMode;
                        PaintControl();
                        if (!EditMode)
                        {
                            e.Handled = true;
                            return;
                        }
                    }

                    if (this.Text.Length < this.MaxLength)
                    {
                        string pre = this.Text.Substring(0, this.SelectionStart);
                        string post = this.Text.Substring(this.SelectionStart);
                        this.Text = pre + Environment.NewLine + post;
                        this.SelectionStart = pre.Length + 1;
                    }
                    e.Handled = true;
                    return;
                }


            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape in edit mode leaves it with hitEnter set, so ControlTools.AdvanceFocus
                // follows a successful commit or a restore. Escape outside edit mode goes to the
                // base handler.
                if (EditMode)
                {
                    this.hitEnter = true;


                    e.Handled = true;
                    EditMode = !EditMode;
                    PaintControl();
                    this.hitEnter = false;
                    return;
                }
            }
            else if ((e.Control) && (e.KeyCode == Keys.V))
            {
                // Ctrl+V enters edit mode and is not marked handled, so the paste still reaches
                // the base box.
                EditMode = true;
                PaintControl();
            }
            else if (e.KeyData == (Keys.Q | Keys.Control))
            {
                // Ctrl+Q opens quick text directly, without the hold timer.
                e.Handled = true;
                ShowQuickText();
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Font size is applied again on every layout pass.
            ControlTools.SetFontSize(this);

        }
        #endregion

        #region "Event Handlers"

        /// <summary>
        /// Fires only after the button has been held for 1000 ms with no release or counted move.
        /// Stopping the timer first makes it one-shot.
        /// </summary>
        private void mouseHoldTimer_Tick(object sender, EventArgs e)
        {
            mouseHoldTimer.Stop();
            ShowQuickText();
        }

        #endregion

        #region IThemedControl Members

        void IThemedControl.RefreshColors()
        {
            this.PaintControl();
        }
        #endregion

        #region IControlEdit Members

        /// <summary>
        /// Explicit implementation that forwards to Control.Focus and returns whether focus was
        /// taken.
        /// </summary>
        bool IControlEdit.Focus()
        {
            return this.Focus();
        }
        #endregion
    }
}
