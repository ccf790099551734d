/*
 * Adds a two-state editing model to a tool strip text box: a focused box starts out browsing and
 * moves into edit mode on a click, a printable key, Enter, Ctrl+V or an EnterEditMode call, and
 * leaves it on Enter, Escape, focus loss or ExitEditMode. Every transition goes through the
 * EditMode setter. On entry it remembers the text in PreviousText. On exit it either puts that
 * text back, when RestoreValue was set as Escape does, or runs CommitControl, which asks the
 * top-level BRALANORForm to accept the change and reverts the text if the form cancels.
 * PaintControl follows each transition to colour the box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public class BToolStripTextBox : ToolStripTextBox, IControlEdit
    {
        #region Private Properties

        /// <summary>
        /// Set just before leaving edit mode so the EditMode setter puts PreviousText back instead
        /// of committing; the setter clears it again.
        /// </summary>
        private bool _RestoreValue;
        private bool _EditMode;
        /// <summary>
        /// True only while OnKeyDown handles Enter, so the EditMode setter knows to move focus
        /// onward after the transition.
        /// </summary>
        private bool hitEnter;
        /// <summary>
        /// Set for the duration of CommitControl so a nested call returns false at once, and so the
        /// EditMode setter does not advance focus while a commit is running.
        /// </summary>
        private bool inCommitControlData;

        #endregion

        #region Public Properties

        public bool RestoreValue
        {
            get { return _RestoreValue; }
            protected set
            {
                if (_RestoreValue == value) return;
                _RestoreValue = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditMode
        {
            get { return _EditMode; }
            private set
            {
                // Assigning the current value does nothing, so entering edit mode twice does not
                // overwrite PreviousText.
                if (_EditMode == value) return;
                _EditMode = value;
                // The parent is told of the new state before any text is restored or committed.
                ControlTools.SetParentEditMode(this.Control, value);
                // A pending restore takes priority over both branches below: the text reverts
                // without a commit, whichever way the mode changed.
                if (RestoreValue)
                {
                    RestoreValue = false;
                    ControlTools.RecordAction(this.Control, "Restore value to " + PreviousText);
                    this.Text = PreviousText;
                    WindowsAPI.HideCaret(this.Control.Handle.ToInt32());
                    // Enter still moves focus on after a restore, except when the setter is
                    // reached from inside a commit.
                    if (hitEnter && !inCommitControlData) ControlTools.AdvanceFocus(this.Control);
                }
                else
                {
                    if (value)          // we're entering edit mode
                    {
                        // Snapshot used both to undo on Escape and as the old value passed to the
                        // form's commit handler.
                        PreviousText = this.Text;
                        // Puts the caret at the end with nothing selected; for text "abc",
                        // SelectionStart becomes 3.
                        SelectionStart = Text.Length;
                        SelectionLength = 0;
                        ControlTools.RecordAction(this.Control, "Enter Edit Mode");
                        WindowsAPI.ShowCaret(this.Control.Handle.ToInt32());
                        WindowsAPI.ShowCaret(this.Control.Handle.ToInt32());
                    }
                    if (!value)          // we're leaving edit mode
                    {
                        // Focus moves on after Enter only when the commit was accepted; a
                        // cancelled commit leaves focus here with the old text restored.
                        if (CommitControl() && hitEnter && !inCommitControlData)
                            ControlTools.AdvanceFocus(this.Control);
                    }
                }
            }
        }

        /// <summary>
        /// A different value replaces the text and commits it at once, using whatever PreviousText
        /// was last recorded; an equal value does nothing.
        /// </summary>
        [Obsolete("TextWithCommit Property is obsolete, it will be removed once all dependancies are gone", false)]
        public string TextWithCommit
        {
            set
            {
                if (Text == value) return;
                Text = value;
                CommitControl();
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Text as it was when edit mode was last entered; empty until then.
        /// </summary>
        private string PreviousText = String.Empty;

        #endregion

        #region IControlEdit Methods

        public void EnterEditMode()
        {
            if (EditMode) return;
            EditMode = true;
            PaintControl();
        }

        /// <summary>
        /// Starts editing with the typed character replacing the whole text: text "123" and key '4'
        /// give "4" with the caret after it. Control characters such as Enter or Escape are ignored
        /// here.
        /// </summary>
        public void EnterEditMode(char keyChar)
        {
            if (EditMode) return;
            if (char.IsControl(keyChar)) return;

            EditMode = true;
            SelectionStart = 0;
            SelectionLength = Text.Length;
            Text = keyChar.ToString();
            SelectionStart = 1;
            PaintControl();
        }

        /// <summary>
        /// Passing true discards the edit as Escape does; passing false commits it.
        /// </summary>
        public void ExitEditMode(bool restoreValue)
        {
            if (!EditMode) return;
            RestoreValue = restoreValue;
            EditMode = false;
            PaintControl();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns true when the value is kept, including when the top-level control is not a
        /// BRALANORForm. Returns false when the form cancels or a commit is already running.
        /// </summary>
        protected bool CommitControl()
        {
            if (inCommitControlData) return false;

            inCommitControlData = true;
            var e = new CancelEventArgs();           

            if (Control.TopLevelControl != null && 
                Control.TopLevelControl is BRALANORForm)
            {
                ControlTools.RecordAction(this.Control, "Begin Commit Control");
                var form = (BRALANORForm)Control.TopLevelControl;
                // The form receives the pre-edit text and the control; setting Cancel on e rejects
                // the new value.
                form.OnCommitControlData(PreviousText, Control, e);
                if (e.Cancel)
                {
                    ControlTools.RecordAction(this.Control, "Commit Control Cancelled");
                    Text = PreviousText;
                }
                else 
                {
                    ControlTools.RecordAction(this.Control, "Control Value Committed");
                }
            }

            // The caret is hidden after every commit attempt, accepted or not, which returns the
            // box to its browse look.
            WindowsAPI.HideCaret(this.Control.Handle.ToInt32());
            inCommitControlData = false;
            return !e.Cancel;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any click enters edit mode; PreviousText is taken only on the first click because
            // the setter ignores repeats.
            EditMode = true;
            PaintControl();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Enter and Escape (27) are marked handled so they do not reach the text box as
            // characters; OnKeyDown carries out their actions.
            if (e.KeyChar == '\r' || e.KeyChar == 27) e.Handled = true;
            if (!char.IsControl(e.KeyChar))
            {
                // A printable key while browsing enters edit mode with the whole text selected, so
                // the typed character then replaces it.
                if (!EditMode)
                {
                    EditMode = true;
                    SelectionStart = 0;
                    SelectionLength = Text.Length;
                    PaintControl();
                }
            }
            else
            {
                // Control characters such as Backspace are dropped while browsing, so they cannot
                // change the text outside edit mode.
                if (!EditMode)
                {
                    e.Handled = true;
                }
            }

        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ControlTools.RecordAction(this.Control, "EnabledChanged NEW VALUE = " + Enabled.ToString());
            PaintControl();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // On gaining focus the box shows its browse state, with the caret hidden until edit
            // mode is entered.
            WindowsAPI.HideCaret(this.Control.Handle.ToInt32());
            PaintControl();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Leaving the box ends editing, which commits the value unless a restore was pending.
            EditMode = false;
            PaintControl();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Ctrl+Enter is not handled here and falls through to the base handler.
                if (e.Modifiers != Keys.Control)
                {
                    hitEnter = true;
                    e.Handled = true;
                    // Enter toggles: from browsing it starts editing; from editing it commits and,
                    // if the commit is accepted, moves focus on.
                    EditMode = !EditMode;
                    PaintControl();
                    // Cleared straight after the transition so later transitions from other
                    // sources do not advance focus.
                    hitEnter = false;
                    return;
                }
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Escape while browsing is left to the base handler.
                if (EditMode)
                {
                    e.Handled = true;
                    RestoreValue = true;
                    EditMode = false;
                    PaintControl();
                    return;
                }
            }
            // Paste enters edit mode first, so pasted text is later committed or restored just
            // like typed text.
            if (e.Control && e.KeyCode == Keys.V)
            {
                EditMode = true;
                PaintControl();
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Colour priority: disabled overrides everything, then focused editing, then focused
        /// browsing, then the plain unfocused look.
        /// </summary>
        private void PaintControl()
        {
            if(!this.Enabled)
            {
                BackColor = UserInterface.BControlColors.DisabledBackColor;
                ForeColor = BControlColors.DisabledForeColor;
            }
            else
            {
                if(Focused)
                {
                    if(EditMode)
                    {
                        BackColor = BControlColors.EditModeColor;
                        ForeColor = BControlColors.TextBoxForeColor;
                    }
                    else
                    {
                        BackColor = BControlColors.SelectedBackColor;
                        ForeColor = BControlColors.SelectedForeColor;
                    }
                }
                else
                {
                    BackColor = BControlColors.TextBoxBackColor;
                    ForeColor = BControlColors.TextBoxForeColor;
                }
            }
        }

        #endregion

        #region Control

        /// <summary>
        /// Hides the inherited Focus and focuses the hosted control instead, returning that
        /// control's result.
        /// </summary>
        public new bool Focus()
        {
            return Control.Focus();
        }

        #endregion

        public BToolStripTextBox()
        {
            PaintControl();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }

        #endregion
        #endregion
    }
}
