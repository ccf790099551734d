/*
 * Radio button that keeps in step with the sibling radio buttons of this type under the same
 * parent: SelectedValue reads the Value of the checked sibling and, when written, checks the
 * sibling whose Value matches. A change to the checked state is sent through CommitControl to the
 * top-level form, which can cancel it; a cancel flips Checked back.
 * SendCommitControlOnCheckChanged chooses where that commit runs: in OnCheckedChanged, or in
 * OnClick and OnKeyDown, which then restore the earlier group selection themselves when the commit
 * fails. After a change, siblings raise PropertyChanged for SelectedValue so their bindings
 * refresh. ReadOnly blocks mouse and key input and commits, and switches OnPaint to a
 * disabled-looking glyph, while PaintControl sets colors from the enabled and focus state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// 
    /// </summary>
    public class BRadioButton : RadioButton, INotifyPropertyChanged, LanbeLia.Interfaces.IReadOnly, LanbeLia.Interfaces.IThemedControl
    {
        /// <summary>
        /// The ReadOnly Private Variable
        /// </summary>
        private bool _ReadOnly = false;

        /// <summary>
        /// Created in the constructor with this control; its subscriptions are removed in Dispose.
        /// </summary>
        private BControlShared bControlShared;
        /// <summary>
        /// True only while OnKeyDown checks the button with Enter or Space, so the OnCheckedChanged
        /// raised by that assignment knows it may advance focus after a successful commit.
        /// </summary>
        private bool hitEnter;
        /// <summary>
        /// Reentrancy guard, true while CommitControl runs, so a nested commit returns false and
        /// focus is not advanced in the middle of a commit.
        /// </summary>
        private bool inCommitControlData;
        /// <summary>
        /// Theme read once in the constructor; OnPaint uses it to choose the read-only background,
        /// and RefreshColors does not update it.
        /// </summary>
        private LanbeLia.Tools.Drawing.DrawingTools.Theme currentTheme;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Gets or sets whether or not to commit the control when the check changed event is fired can throw off tabbing
        /// </summary>
        [DefaultValue(true)]
        public bool SendCommitControlOnCheckChanged
        {
            get
            {
                return _SendCommitControlOnCheckChanged;
            }
            set
            {
                if (_SendCommitControlOnCheckChanged == value)
                    return;

                _SendCommitControlOnCheckChanged = value;
            }
        }
        /// <summary>
        /// Default true, so the commit runs in OnCheckedChanged; when false, OnClick and OnKeyDown
        /// run the commit and undo it on cancel.
        /// </summary>
        private bool _SendCommitControlOnCheckChanged = true;

        /// <summary>
        /// Gets or Sets if the control will be Read Only and not editable.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _ReadOnly;
            }
            set
            {
                if (_ReadOnly == value)
                    return;
                _ReadOnly = value;
                // Reapplies the colors for the current enabled and focus state so the change
                // shows.
                PaintControl();
            }
        }

        /// <summary>
        /// The Value Private Variable
        /// </summary>
        private object _Value = null;
        /// <summary>
        /// The Value that should be returned when updating the DataBindings
        /// </summary>
        [Category("Binding")]
        [Description("Indicates the value that will be returned to the database when updating the bindings if this RadioButton is selected.")]
        public object Value
        {
            get
            {
                // With no explicit Value the button's Text is returned, so a button labelled "Yes"
                // with no Value yields "Yes".
                if (_Value == null)
                    return Text;
                return _Value;
            }
            set
            {
                // Reference comparison on object, so boxed values that are equal but separate
                // instances are still assigned.
                if (_Value == value)
                    return;

                _Value = value;
            }
        }

        /// <summary>
        /// Gets the Value of the Current Radio Button from the Parent
        /// </summary>
        [Bindable(true)]
        [Browsable(false)]
        public object SelectedValue
        {
            get
            {
                if (Parent == null)
                    return null;

                // Scans every control under the same parent. The first checked button of this type
                // wins, and the result is null when none is checked or there is no parent.
                foreach (Control c in Parent.Controls)
                {
                    if (c is BRadioButton)
                    {
                        BRadioButton temprbutton = c as BRadioButton;
                        if (temprbutton.Checked)
                            return temprbutton.Value;
                    }
                }
                return null;
            }
            set
            {
                if (Parent == null)
                    return;

                // Every sibling of this type is set: buttons whose Value matches are checked and
                // the others unchecked, so a value that matches none clears the whole group.
                foreach (Control c in Parent.Controls)
                {
                    if (c is BRadioButton)
                    {
                        BRadioButton temprbutton = c as BRadioButton;

                        bool Checked = false;

                        // A button whose Value is null is left unchecked.
                        if (temprbutton.Value != null)
                        {
                            // Integer types are compared after conversion to Int64, so a stored
                            // Int16 3 matches an Int32 3; Equals on the boxed values would treat
                            // them as different.
                            if (temprbutton.Value is System.Int16 || temprbutton.Value is System.Int32 || temprbutton.Value is System.Int64)
                            {
                                if (MelveTor.Tools.DataTools.ToType<System.Int64>(temprbutton.Value) == MelveTor.Tools.DataTools.ToType<System.Int64>(value))
                                    Checked = true;
                            }
                            else if (temprbutton.Value is System.UInt16 || temprbutton.Value is System.UInt32 || temprbutton.Value is System.UInt64)
                            {
                                // Unsigned integer types are compared the same way through UInt64.
                                if (MelveTor.Tools.DataTools.ToType<System.UInt64>(temprbutton.Value) == MelveTor.Tools.DataTools.ToType<System.UInt64>(value))
                                    Checked = true;
                            }
                            else if (temprbutton.Value is System.Double || temprbutton.Value is System.Decimal)
                            {
                                // Double and Decimal are compared through Double, so a Value of
                                // 1.5m matches a value of 1.5d.
                                if (MelveTor.Tools.DataTools.ToType<System.Double>(temprbutton.Value) == MelveTor.Tools.DataTools.ToType<System.Double>(value))
                                    Checked = true;
                            }
                            else if (temprbutton.Value.Equals(value))
                                Checked = true;
                        }
                        // Assigning Checked raises OnCheckedChanged on buttons whose state
                        // changes, which may start a commit when SendCommitControlOnCheckChanged
                        // is true.
                        temprbutton.Checked = Checked;
                    }
                }
            }
        }

        /// <summary>
        /// The getter ignores the stored color. A focused, enabled button returns the selected back
        /// color and every other case returns the radio-button back color; the setter still writes
        /// to the base property.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                if (!Enabled)
                    return LanbeLia.UserInterface.BControlColors.RadioButtonBackColor;

                if (Focused)
                    return LanbeLia.UserInterface.BControlColors.SelectedBackColor;

                return LanbeLia.UserInterface.BControlColors.RadioButtonBackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }


        /// <summary>
        /// As with BackColor, the stored color is ignored: disabled, focused and normal each map to
        /// a fixed color.
        /// </summary>
        public override System.Drawing.Color ForeColor
        {
            get
            {
                if (!Enabled)
                    return LanbeLia.UserInterface.BControlColors.DisabledForeColor;

                if (Focused)
                    return LanbeLia.UserInterface.BControlColors.SelectedForeColor;

                return LanbeLia.UserInterface.BControlColors.RadioButtonForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        public BRadioButton()
        {
            InitializeComponent();
            currentTheme = LanbeLia.Tools.Drawing.DrawingTools.CurrentTheme();
            PaintControl();

            // The theme is captured and colors applied before the shared helper and the context
            // menu are attached.
            bControlShared = new BControlShared(this);
            LanbeLia.Tools.DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, false);            
        }

        /// <summary>
        /// Skipping the base handler while ReadOnly keeps a mouse release from reaching the base
        /// button behaviour that turns it into a click.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (!ReadOnly)
                base.OnMouseUp(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (!ReadOnly)
            {
                // Checked is captured before base.OnClick so a change made by the click can be
                // detected afterwards.
                Boolean TempChecked = Checked;
                Object AlternateValue = null;
                // The earlier group selection is saved only in deferred-commit mode, so it can be
                // restored if the form cancels.
                if (!SendCommitControlOnCheckChanged)
                    AlternateValue = SelectedValue;

                base.OnClick(e);

                if (!SendCommitControlOnCheckChanged && TempChecked != Checked)
                {
                    // The button that was just checked becomes the group's tab stop.
                    TabStop = true;

                    Boolean Result = CommitControl();
                    if (!Result)
                    {
                        // Cancelled commit: the previously selected sibling is checked again, then
                        // every sibling is notified so a bound SelectedValue reads the restored
                        // value.
                        SelectedValue = AlternateValue;
                        if (Parent != null)
                        {
                            foreach (Control c in Parent.Controls)
                            {
                                if (c is BRadioButton)
                                {
                                    BRadioButton r = c as BRadioButton;
                                    r.OnPropertyChanged("SelectedValue");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised both for the button being checked and for the sibling being unchecked. Only the
        /// checked one notifies siblings, but both try a commit when
        /// SendCommitControlOnCheckChanged is true.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);

            //Update other Options that they have been changed
            if (Checked)
            {
                if (Parent != null)
                {
                    foreach (Control c in Parent.Controls)
                    {
                        if (c is BRadioButton)
                        {
                            BRadioButton r = c as BRadioButton;
                            // Every sibling, this one included, announces SelectedValue so each
                            // binding reads the new group value.
                            r.OnPropertyChanged("SelectedValue");

                            //Reset the TabStop on the non-checked radio buttons
                            if (SendCommitControlOnCheckChanged && !this.Equals(r))
                                r.TabStop = false;
                        }
                    }
                }
            }

            if (SendCommitControlOnCheckChanged)
            {
                // This button becomes tabbable before the commit; on failure the loop below clears
                // TabStop on the others again.
                TabStop = true;

                bool Result = false;
                // ReadOnly leaves Result false, so a read-only change takes the failure path.
                if (!ReadOnly)
                    Result = CommitControl();

                // On failure, if this button is still checked, the siblings are notified again and
                // lose their tab stop.
                if (!Result)
                {
                    //Reset the TabStop that was set above because they didn't commit properly
                    if (Checked)
                    {
                        if (Parent != null)
                        {
                            foreach (Control c in Parent.Controls)
                            {
                                if (c is BRadioButton)
                                {
                                    BRadioButton r = c as BRadioButton;
                                    r.OnPropertyChanged("SelectedValue");

                                    //Reset the TabStop on the non-checked radio buttons
                                    if (!this.Equals(r))
                                        r.TabStop = false;
                                }
                            }
                        }
                    }
                }

                // Focus moves on only after a successful Enter or Space check, and not while a
                // commit on this button is still running.
                if (Result && hitEnter && !inCommitControlData)
                {
                    //Advance focust to the next control.   In some cases it isn't updating 
                    //the IsCurrentChildFocused() which was causing problems.  Then we wouldn't be
                    //able to hit enter first
                    LanbeLia.UserInterface.ControlTools.AdvanceFocus(this);
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            PaintControl();
        }

        protected override void OnEnter(EventArgs e)
        {
            //No call to base will stop the button from indicating it is the default button
            //because it doesn't go through the FormManager controls
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            PaintControl();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter and Space act like a click while editable; any other key, or any key while
            // ReadOnly, goes to the base handler.
            if (!ReadOnly && (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Space))
            {
                if (!Checked)
                {
                    Object AlternateValue = null;
                    if (!SendCommitControlOnCheckChanged)
                        AlternateValue = SelectedValue;

                    // hitEnter must be set before Checked so that the OnCheckedChanged raised by
                    // the assignment sees it.
                    hitEnter = true;
                    Checked = true;

                    // In deferred mode OnCheckedChanged did not commit, so the commit and the
                    // rollback happen here, as in OnClick.
                    if (!SendCommitControlOnCheckChanged)
                    {
                        TabStop = true;
                        bool Result = CommitControl();
                        if (!Result)
                        {
                            SelectedValue = AlternateValue;
                            if (Parent != null)
                            {
                                foreach (Control c in Parent.Controls)
                                {
                                    if (c is BRadioButton)
                                    {
                                        BRadioButton r = c as BRadioButton;
                                        r.OnPropertyChanged("SelectedValue");
                                    }
                                }
                            }
                        }
                        if (Result && !inCommitControlData)
                        {
                            //Advance focus to the next control.   In some cases it isn't updating 
                            //the IsCurrentChildFocused() which was causing problems.  Then we wouldn't be
                            //able to hit enter first
                            LanbeLia.UserInterface.ControlTools.AdvanceFocus(this);
                        }
                    }
                    // Cleared after the whole sequence so later changes made in code do not
                    // advance focus.
                    hitEnter = false;
                }
                else
                {
                    // On a button that is already checked, Enter or Space only moves focus on.
                    LanbeLia.UserInterface.ControlTools.AdvanceFocus(this);
                }
            }
            else
                base.OnKeyDown(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            PaintControl();
        }

        /// <summary>
        /// Helper subscriptions are removed only while the control is not yet disposed. The
        /// components container is released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (bControlShared != null)
                    bControlShared.RemoveSubscriptions();
            }

            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Font size is applied again on every layout pass.
            LanbeLia.UserInterface.ControlTools.SetFontSize(this);
        }

        /// <summary>
        /// Custom painting is used only for an enabled, read-only button. The glyph uses the
        /// disabled states so it looks inert, and the text is drawn in black. Disabled or editable
        /// buttons paint normally.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (ReadOnly && this.Enabled)
            {
                RadioButtonState RadioState = Checked ? RadioButtonState.CheckedDisabled : RadioButtonState.UncheckedDisabled;

                Size glyphSize = RadioButtonRenderer.GetGlyphSize(pevent.Graphics, RadioState);
                // The glyph sits at the left edge, two pixels down, and the text starts two pixels
                // past the glyph width. A 13-pixel glyph puts the text at x = 15.
                Rectangle glyphBounds = new Rectangle(0, 2, glyphSize.Width, glyphSize.Height);

                //Paint Background Color
                if (Focused)
                {
                    using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(LanbeLia.UserInterface.BControlColors.ReadOnlyBackColorFocused))
                    {
                        pevent.Graphics.FillRectangle(sb, pevent.ClipRectangle);
                    }
                }
                else
                {
                    // Unfocused background: a flat group-panel color for the theme tested here,
                    // otherwise the parent's background drawn through.
                    if (currentTheme == LanbeLia.Tools.Drawing.DrawingTools.Theme.Yosemite)
                    {
                        using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(LanbeLia.UserInterface.BControlColors.GroupPanelBackColor))
                        {
                            pevent.Graphics.FillRectangle(sb, pevent.ClipRectangle);
                        }
                    }
                    else
                        RadioButtonRenderer.DrawParentBackground(pevent.Graphics, pevent.ClipRectangle, this);
                }
                RadioButtonRenderer.DrawRadioButton(pevent.Graphics, new Point(glyphBounds.Left, glyphBounds.Top), RadioState);
                using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(Color.Black))
                {
                    pevent.Graphics.DrawString(Text, Font, sb, new Point(glyphSize.Width + 2, 1));
                }
            }
            else
                base.OnPaint(pevent);
        }

        /// <summary>
        /// Makes the same color choice as the BackColor and ForeColor getters and writes it through
        /// their setters into the base properties.
        /// </summary>
        private void PaintControl()
        {
            if (!Enabled)
            {
                BackColor = LanbeLia.UserInterface.BControlColors.RadioButtonBackColor;
                ForeColor = LanbeLia.UserInterface.BControlColors.DisabledForeColor;
            }
            else
            {
                if (Focused)
                {
                    BackColor = LanbeLia.UserInterface.BControlColors.SelectedBackColor;
                    ForeColor = LanbeLia.UserInterface.BControlColors.SelectedForeColor;
                }
                else
                {
                    BackColor = LanbeLia.UserInterface.BControlColors.RadioButtonBackColor;
                    ForeColor = LanbeLia.UserInterface.BControlColors.RadioButtonForeColor;
                }
            }
        }



        /// <summary>
        /// Asks the top-level form to commit this change. Returns false if a commit is already
        /// running, the button is ReadOnly, or the form cancels. When the top-level control is not
        /// the framework base form type, nothing is called and the result is true.
        /// </summary>
        private bool CommitControl()
        {
            if (inCommitControlData || ReadOnly)
                return false;

            // The guard is set before the form is told, so the Checked flip on cancel, which
            // raises OnCheckedChanged again, cannot start a second commit.
            inCommitControlData = true;
            CancelEventArgs ce = new CancelEventArgs();
            if (TopLevelControl != null)
            {
                if (TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm)
                {
                    LanbeLia.UserInterface.ControlTools.RecordAction(this, "Begin Commit Control");
                    LanbeLia.Dialog.Base.BRALANORForm wParentForm = (LanbeLia.Dialog.Base.BRALANORForm)TopLevelControl;
                    // Passes the opposite of the current Checked along with this control and the
                    // cancel arguments.
                    wParentForm.OnCommitControlData(!Checked, this, ce);

                    if (ce.Cancel)
                    {
                        LanbeLia.UserInterface.ControlTools.RecordAction(this, "Commit Control Cancelled");
                        // A cancel reverts the check; the OnCheckedChanged this raises finds the
                        // guard still set, so its own commit returns false.
                        Checked = !Checked;
                    }
                    else
                        LanbeLia.UserInterface.ControlTools.RecordAction(this, "Control Value Committed");
                }
            }
            inCommitControlData = false;

            return !ce.Cancel;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; siblings call this to refresh
        /// their SelectedValue bindings.
        /// </summary>
        public virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
        #endregion

        #region IThemedControl Members

        /// <summary>
        /// A theme refresh only reapplies colors; currentTheme keeps the value read in the
        /// constructor.
        /// </summary>
        void LanbeLia.Interfaces.IThemedControl.RefreshColors()
        {
            PaintControl();
        }

        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
