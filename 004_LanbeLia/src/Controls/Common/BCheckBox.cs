/*
 * A WinForms check box that colours itself from BControlColors according to enabled, focus,
 * security and override state, and also serves as a DataGridView editing control. Mouse clicks and
 * Return/Space key presses are blocked when ReadOnly is set or SecurityManager denies access.
 * Otherwise the Checked value flips first, and CommitControl then reports the old value to a
 * BRALANORForm top-level form, which may cancel and revert the change. PaintControl is the shared
 * repaint path: property setters, focus changes, control creation and theme refreshes all call it.
 * OnPaint draws the control by hand only while it is read-only and enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;

using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Tools;
using LanbeLia.Tools.Drawing;
using LanbeLia.UserInterface;
using LanbeLia.Interfaces;

using MelveTor.Security.User;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Several interface members are implemented explicitly, so IThemedControl.RefreshColors and
    /// the IBCheckBox Checked/Visible members are reachable only through those interface types.
    /// </summary>
    public class BCheckBox : CheckBox, IDataGridViewEditingControl, ISecuredItem, IReadOnly, MelveTor.Interfaces.ControlInterfaces.IBCheckBox, IThemedControl
    {
        bool _ReadOnly;
        /// <summary>
        /// When true, a committed change moves focus to the next control through
        /// ControlTools.AdvanceFocus.
        /// </summary>
        bool _AdvanceFocus = false;   

        SecurityItem _SecurityItem;
        
        bool _OverrideCustomColorWithDefault = false;
        bool _OverrideCustomBackColorWithDefault = false;
        bool _DrawCheckedAsRed = false;

        BControlShared bControlShared;
        /// <summary>
        /// Captured once in the constructor, so OnPaint keeps using the theme that was active when
        /// the control was built.
        /// </summary>
        LanbeLia.Tools.Drawing.DrawingTools.Theme currentTheme;

        private System.ComponentModel.IContainer components;

        #region Properties

        /// <summary>
        /// Setting a different value repaints immediately. Setting the same value returns early
        /// without a repaint.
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
                {
                    return;
                }

                _ReadOnly = value;

                PaintControl();
            }
        }

        [DefaultValue(false)]
        public bool AdvanceFocus
        {
            get 
            { 
                return _AdvanceFocus; 
            }
            set 
            {
                if (_AdvanceFocus == value)
                {
                    return;
                }

                _AdvanceFocus = value;
            }
        }

        /// <summary>
        /// The getter computes the colour from current state and ignores the stored value, except
        /// in the one case GetBackgroundColor allows. Reads from a non-UI thread are marshalled
        /// through Invoke, because the state checks touch Focused and Enabled.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                if (this.InvokeRequired)
                {
                    return (Color)Invoke(new GetColorDelegate(GetBackgroundColor));
                }
                else
                {
                    return GetBackgroundColor();
                }
            }
            set
            {
                // The assigned value is stored in the base control, but it is only returned again
                // when OverrideCustomBackColorWithDefault is set and the control is enabled and
                // unfocused.
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Checks run in priority order: disabled first, then focused, then the override flag, then
        /// the default. For example, a focused control with the override set still returns
        /// SelectedBackColor.
        /// </summary>
        private Color GetBackgroundColor()
        {
            if (this.Enabled == false)
            {
                return BControlColors.CheckBoxBackColor;
            }

            if (this.Focused)
            {
                return BControlColors.SelectedBackColor;
            }

            if (OverrideCustomBackColorWithDefault)
            {
                return base.BackColor;
            }

            return BControlColors.CheckBoxBackColor;
        }

        /// <summary>
        /// Checks run in priority order. Disabled wins first, using darkened red for checked red
        /// boxes. Then checked-as-red wins over focus, focus wins over the security check, and the
        /// security check wins over the override flag, before falling back to CheckBoxForeColor.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                if (this.Enabled == false)
                {
                    if (Checked && DrawCheckedAsRed)
                    {
                        return BControlColors.DarkenColor(Color.Red, 70);
                    }

                    return BControlColors.DisabledForeColor;
                }

                if (Checked && DrawCheckedAsRed)
                {
                    return Color.Red;
                }

                if (Focused)
                {
                    return BControlColors.SelectedForeColor;
                }

                if (SecurityManager.HasAccess(SecurityItem) == false)
                {
                    return BControlColors.SecuredControlBackColor;
                }

                if (OverrideCustomColorWithDefault)
                {
                    return base.ForeColor;
                }

                return BControlColors.CheckBoxForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// Each assignment repaints, even when the same item is assigned again, so colours follow
        /// the new access state at once.
        /// </summary>
        [DefaultValue(null)]
        public SecurityItem SecurityItem
        {
            get { return _SecurityItem; }
            set
            {
                _SecurityItem = value;

                PaintControl();
            }
        }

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

        [DefaultValue(false)]
        public bool OverrideCustomBackColorWithDefault
        {
            get
            {
                return _OverrideCustomBackColorWithDefault;
            }
            set
            {
                if (_OverrideCustomBackColorWithDefault == value)
                {
                    return;
                }

                _OverrideCustomBackColorWithDefault = value;
            }
        }

        /// <summary>
        /// No repaint is triggered here, so a change shows at the next paint.
        /// </summary>
        [DefaultValue(false)]
        public bool DrawCheckedAsRed
        {
            get
            {
                return _DrawCheckedAsRed;
            }
            set
            {
                if (_DrawCheckedAsRed == value)
                {
                    return;
                }

                _DrawCheckedAsRed = value;
            }
        }

        #endregion

        /// <summary>
        /// PaintControl needs currentTheme and bControlShared in place, so both are set before the
        /// first paint and before the context menu is attached.
        /// </summary>
        public BCheckBox()
            : base()
        {
            InitializeComponent();

            currentTheme = DrawingTools.CurrentTheme();
            bControlShared = new BControlShared(this); 
            
            PaintControl();

            DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, false);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region Overridden Methods

        /// <summary>
        /// The commit is reached only when the control is writable and access is granted. This
        /// access check passes false as its second argument, where OnClick passes true.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (this.ReadOnly == false && SecurityManager.HasAccess(SecurityItem, false))
            {
                CommitControl();
            }
        }

        /// <summary>
        /// Skipping the base handler while read-only keeps the button's mouse-up processing from
        /// acting on the control.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (!this.ReadOnly)
            {
                base.OnMouseUp(mevent);
            }
        }

        /// <summary>
        /// CheckBox.OnClick is what toggles Checked, so returning before it stops both
        /// access-denied and read-only clicks from changing the value.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!SecurityManager.HasAccess(SecurityItem, true))
            {
                return;
            }

            if (!this.ReadOnly)
            {
                base.OnClick(e);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            PaintControl();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            PaintControl();
        }

        /// <summary>
        /// Return and Space never reach base.OnKeyDown. The value is flipped here and then
        /// committed, which matches CommitControl's expectation that the state has already changed.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                if (!SecurityManager.HasAccess(SecurityItem, true))
                {
                    e.Handled = true;
                    return;
                }
                
                if (this.ReadOnly == false)
                {
                    // With AdvanceFocus on, Space is marked handled so nothing further processes
                    // the key while focus moves on after the commit. Return is not marked handled
                    // here.
                    if (this.AdvanceFocus == true &&
                        e.KeyCode == Keys.Space)
                    {
                        e.Handled = true;
                    }

                    this.Checked = !this.Checked;

                    CommitControl();
                }
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PaintControl();
        }

        /// <summary>
        /// Turns on both standard click styles so that Click and DoubleClick are raised through the
        /// normal control handling.
        /// </summary>
        public void EnableDoubleClickEvents()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.StandardDoubleClick, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.StandardClick, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Subscriptions are removed before base disposal marks the control disposed, whatever
            // the disposing flag is. A second Dispose call skips this step.
            if (this.IsDisposed == false && bControlShared != null)
            {
                bControlShared.RemoveSubscriptions();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Font size is reapplied on every layout pass, so any font set elsewhere can be
            // overridden here.
            ControlTools.SetFontSize(this);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Read-only but enabled controls are drawn by hand so they keep normal, non-greyed
            // colours. Disabled or editable controls use the standard rendering.
            if (this.ReadOnly && this.Enabled)
            {
                CheckBoxState state = Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;

                Size sz = CheckBoxRenderer.GetGlyphSize(pevent.Graphics, state);
                // The glyph sits at the left edge, two pixels down. The text starts two pixels
                // right of it: with a 13-pixel glyph, the text is drawn at x = 15, y = 1.
                Rectangle rect = new Rectangle(0, 2, sz.Width, sz.Height);

                if (this.Focused)
                {
                    using (SolidBrush brush = new SolidBrush(BControlColors.ReadOnlyBackColorFocused))
                    {
                        pevent.Graphics.FillRectangle(brush, pevent.ClipRectangle);
                    }
                }
                else if (currentTheme == DrawingTools.Theme.DefaultTheme)
                {
                    using (SolidBrush brush = new SolidBrush(BControlColors.GroupPanelBackColor))
                    {
                        pevent.Graphics.FillRectangle(brush, pevent.ClipRectangle);
                    }
                }
                else 
                {
                    // Themes other than the default show the parent's background behind the
                    // control instead of a flat fill.
                    CheckBoxRenderer.DrawParentBackground(pevent.Graphics, pevent.ClipRectangle, this);
                }

                CheckBoxRenderer.DrawCheckBox(pevent.Graphics, new System.Drawing.Point(rect.Left, rect.Top), state);

                // Mnemonic markers are stripped because DrawString would otherwise draw them
                // literally.
                string text = StringTools.RemoveMnemonic(this.Text);

                if (Checked && DrawCheckedAsRed)
                {
                    using (SolidBrush redBrush = new SolidBrush(Color.Red))
                    {
                        // The text colour here is fixed red or black and ignores the ForeColor
                        // getter.
                        pevent.Graphics.DrawString(text, Font, redBrush, new Point(sz.Width + 2, 1));
                    }
                }
                else
                {
                    using (SolidBrush blackBrush = new SolidBrush(Color.Black))
                    {
                        pevent.Graphics.DrawString(text, Font, blackBrush, new Point(sz.Width + 2, 1));
                    }
                }
            }
            else
            {
                base.OnPaint(pevent);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Assigning BackColor or ForeColor makes the control repaint itself. When the computed
        /// colours already match, Refresh forces the repaint instead. Because the getters compute
        /// from state, the comparisons usually match, and the Refresh branches do most of the work.
        /// </summary>
        private void PaintControl()
        {
            if (this.Enabled == false)
            {
                if (this.BackColor != BControlColors.CheckBoxBackColor || this.ForeColor != BControlColors.DisabledForeColor)
                {
                    this.BackColor = BControlColors.CheckBoxBackColor;
                    this.ForeColor = BControlColors.DisabledForeColor;
                }
                else
                {
                    Refresh();
                }
            }
            else
            {
                if (this.Focused == true)
                {
                    if (BackColor != BControlColors.SelectedBackColor || ForeColor != BControlColors.SelectedForeColor)
                    {
                        this.BackColor = BControlColors.SelectedBackColor;
                        this.ForeColor = BControlColors.SelectedForeColor;
                    }
                    else
                    {
                        Refresh();
                    }
                }
                else
                {
                    // When unfocused, each colour is reset only if its override flag is off.
                    // Refresh then runs unconditionally.
                    if (this._OverrideCustomBackColorWithDefault == false && this.BackColor != BControlColors.CheckBoxBackColor)
                    {
                        this.BackColor = BControlColors.CheckBoxBackColor;
                    }

                    if (this._OverrideCustomColorWithDefault == false && this.ForeColor != BControlColors.CheckBoxForeColor)
                    {
                        this.ForeColor = BControlColors.CheckBoxForeColor;
                    }

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Runs only after the check state has already flipped, and returns false if validation
        /// fails or the form cancels the change. With no BRALANORForm as the top-level control,
        /// nothing is recorded and the method returns true.
        /// </summary>
        private bool CommitControl()
        {
            //If the control doesn't pass validation, we want to exit the function
            if (ControlTools.CheckEditingControlPassesValidation(this) == false)
            {
                // Validation failure returns false without reverting Checked, so the flipped value
                // stays.
                return false;
            }

            CancelEventArgs cancelEventArgs = new CancelEventArgs();

            if (this.TopLevelControl != null &&
                this.TopLevelControl is BRALANORForm)
            {
                ControlTools.RecordAction(this, "Begin Commit Control");

                BRALANORForm form = (BRALANORForm)this.TopLevelControl;

                //We pass in the opposite because the value will change after the commit control function
                form.OnCommitControlData(!Checked, this, cancelEventArgs);

                if (cancelEventArgs.Cancel == true)
                {
                    ControlTools.RecordAction(this, "Commit Control Cancelled");
                    Checked = !Checked;
                }
                else
                {
                    ControlTools.RecordAction(this, "Control Value Committed");

                    if (AdvanceFocus)
                    {
                        ControlTools.AdvanceFocus(this);
                    }
                }
            }

            // Without a BRALANORForm, Cancel stays false and the result is true.
            return !cancelEventArgs.Cancel;
        }

        #endregion

        #region IEditingControl Methods

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditingControlFormattedValue
        {
            get
            {
                return Checked;
            }
            set
            {
                // Values that are not bool are ignored, leaving Checked unchanged.
                if (value is bool)
                {
                    this.Checked = (bool)value;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // The grid's cell foreground is stored, but the ForeColor getter still decides what is
            // shown.
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            //We use the standard one everytime to avoid incompatible colors
            BackColor = BControlColors.TextBoxBackColor;
        }

        private int rowIndex;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode drops modifier keys, so Shift+Left is treated as Left.
            // Navigation keys and Return go to the grid, and every other key, including Space,
            // stays with this control.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Return:
                    return false;
                default:
                    return true;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Centring the glyph makes it sit in the middle of the grid cell. The selectAll
            // argument has no effect.
            Anchor = AnchorStyles.None;

            CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Setting this through the property marks the grid cell dirty as soon as editing
            // starts, not only after a toggle.
            EditingControlValueChanged = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // The control never asks the grid to reposition it when its value changes.
                return false;
            }
        }

        private DataGridView dataGridView;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }
        
        bool valueChanged;
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;

                // Only a change to true notifies the grid. Setting false just clears the flag.
                if (dataGridView != null && valueChanged)
                {
                    dataGridView.NotifyCurrentCellDirty(true); //Causes the cell to be updated in the datasource
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }
        #endregion

        #region IThemedControl Members

        void IThemedControl.RefreshColors()
        {
            // Reuses the normal repaint path, but the theme captured in the constructor is not
            // re-read.
            PaintControl();
        }

        #endregion

        /// <summary>
        /// Used by the BackColor getter to run GetBackgroundColor on the UI thread through Invoke.
        /// </summary>
        private delegate Color GetColorDelegate();

        #region IBCheckBox Members

        /// <summary>
        /// Forwards to the inherited Checked property, so setting it raises the normal
        /// CheckedChanged handling but does not run CommitControl.
        /// </summary>
        bool MelveTor.Interfaces.ControlInterfaces.IBCheckBox.Checked
        {
            get
            {
                return this.Checked;
            }
            set
            {
                this.Checked = value;
            }
        }

        /// <summary>
        /// Forwards to the inherited Visible property without any extra logic.
        /// </summary>
        bool MelveTor.Interfaces.ControlInterfaces.IBCheckBox.Visible
        {

            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        #endregion
    }
}
