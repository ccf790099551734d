// Standard IDispose Pattern

// Public Properties
// 1.  DecimalIsImplied - Property to Specify Implied Decimals
// 2.  UseRealTimeValueChecking
// 3.  UseComma
// 4.  UseToolTipForError
// 5.  UseBeepForError
// 6.  UseDollarSign - Show $ sign
// 7.  DecimalPlaces - Get/Set - Sets DecimalPlaces in Control
// 8.  Value

// Constructors
// BNumberBox


using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;


using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Security.User;
using MelveTor.Tools;
using System.Drawing;


namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Implements a Windows text box that displays only numeric information and restricts the number of Decimal Place entered and
    /// Minimum and Maximium values allowed.
    /// </summary>
    public class BNumberBox : TextBox, IControlEdit, IDataGridViewEditingControl, IControlUsesAssociatedLabel, ISecuredItem, IReadOnly, MelveTor.Interfaces.ControlInterfaces.IBTextBox, MelveTor.Interfaces.ControlInterfaces.IBNumberBox, IThemedControl, MelveTor.Interfaces.ControlInterfaces.IBDataGridViewDetachableEditingControl
    {
        #region Private Variables

        /// <summary>
        /// Checks whether we're currently in the expression parser form.
        /// </summary>
        private bool inExpressionEditor;

        /// <summary>
        /// Lets an unchanged Value still render once.
        /// </summary>
        private bool renderedCurrentValue = false;
        private BControlShared bControlShared = null;
        /// <summary>
        /// Gets whether the implied decimal place functionality is switched on.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance switched type; otherwise, <c>false</c>.
        /// </value>
        protected bool switchedType = false;
        /// <summary>
        /// Resolved form of DecimalIsImplied. It is never ProgramDefault once SetImpliedDecimal has
        /// run for a runtime Double box.
        /// </summary>
        private DecimalImpliedOptions impliedDecimalState = DecimalImpliedOptions.Implied;
        /// <summary>
        /// Gets the saved decimals.
        /// </summary>
        /// <value>
        /// The saved decimals.
        /// </value>
        protected int savedDecimals = 0;

        /// <summary>
        /// Gets whether we're currently rendering to the <see cref="TextBox.Text" /> proeprty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if currently rendering; otherwise, <c>false</c>.
        /// </value>
        protected bool currentlyRendering = false;

        #region IDataGridViewEditingControl

        /// <summary>
        /// Set by PrepareEditingControlForEdit. Commits then push a changed value into the grid
        /// cell.
        /// </summary>
        private bool editFromDataGridView = false;

        #endregion IDataGridViewEditingControl

        private string _AuditDisplayName = string.Empty;
        private bool _AuditDisplayNameOverride;
        private bool _RestoreValue;

        private bool _DetachingControl;

        /// <summary>
        /// Set when the value should be updated from the text on the next text change.
        /// </summary>
        private bool setValueOnNextChange;

        /// <summary>
        /// Value saved on entering edit mode, in real units. Escape and failed range checks return
        /// to it.
        /// </summary>
        private double PreviousValue;

        /// <summary>
        /// True only while Enter, or an implied-decimal point, is toggling edit mode.
        /// </summary>
        private bool hitEnter;

        /// <summary>
        /// Set during CommitControl. It blocks re-entry and keeps PreviousValue from being
        /// overwritten.
        /// </summary>
        private bool inCommitControlData = false;

        /// <summary>
        /// Child grids will need to be able to reposition the events and stop people from entering data.  This also handles
        /// an activation rule setup to cascade to how standalone vs dbedit and how the click event works.
        /// </summary>
        public bool ValidGridKeyPress;

        /// <summary>
        /// Keeps track of whether the control is in edit mode.
        /// </summary>
        protected bool _EditMode;

        private Label _AssociatedLabel;
        private bool _RequiredField;
        private bool _RequireUnique;
        private string _NotUniqueMessage = string.Empty;
        private bool _ValidateField = true;
        private string _EmptyValueMessage = string.Empty;
        private SecurityItem _SecurityItem;

        private System.ComponentModel.IContainer components;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BNumberBox"/> class.
        /// </summary>
        public BNumberBox()
        {
            InitializeComponent();
            // Resolves implied decimals with default property values. Each edit resolves them
            // again with the current ones.
            SetImpliedDecimal();
            // Copies the InputType at construction, which is always the default Double here.
            // CheckMin and CheckMax read this copy.
            _ActualInputType = InputType;
            this.TextAlign = HorizontalAlignment.Right;
            // An assigned ContextMenu, even an empty one, replaces the native edit menu of the
            // text box.
            this.ContextMenu = new ContextMenu();
            bControlShared = new BControlShared(this);
            LanbeLia.Tools.DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, true);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion Constructors

        #region Edit Mode Methods

        /// <summary>
        /// Puts the control into edit mode.
        /// </summary>
        public void EnterEditMode()
        {
            if (EditMode)
                return;
            EditMode = true;
            PaintControl();
        }

        /// <summary>
        /// Puts the control into edit mode with the given character as the first input.
        /// </summary>
        /// <param name="keyChar">The character typed.</param>
        public void EnterEditMode(char keyChar)
        {
            if (EditMode)
                return;
            if (Char.IsControl(keyChar))
                return;
            // The key goes through OnKeyPress, which starts edit mode through HandleFirstInput and
            // replaces the current value with it. Control characters are ignored.
            OnKeyPress(new KeyPressEventArgs(keyChar));
        }

        /// <summary>
        /// Leaves edit mode, optionally restoring the previous value.
        /// </summary>
        /// <param name="restoreValue">If true, the value before editing is restored.</param>
        public void ExitEditMode(bool restoreValue)
        {
            if (!EditMode)
                return;
            // RestoreValue is set before leaving so the EditMode setter takes the restore path
            // instead of committing.
            RestoreValue = restoreValue;
            EditMode = false;
            PaintControl();
        }

        /// <summary>
        /// Replaces the current entry with the given character.
        /// </summary>
        /// <param name="keyChar">The character typed.</param>
        public void SetEntryCharacter(char keyChar)
        {
            if (!EditMode)
                return;
            if (Char.IsControl(keyChar))
                return;
            // Leaving edit mode first commits the current entry. The key then counts as first
            // input and starts a fresh entry.
            EditMode = false;
            OnKeyPress(new KeyPressEventArgs(keyChar));
        }

        #endregion Edit Mode Methods

        #region Necessary Global Properties

        /// <summary>
        /// Enumeration for different Numeric Types
        /// </summary>
        public enum NumEditType
        {
            /// <summary>
            /// Specifies that the input must be a Double
            /// </summary>
            Double = 0,
            /// <summary>
            /// Specifies that the input must be an Integer
            /// </summary>
            Integer = 1,
            /// <summary>
            /// Specifies that the input must be a Short
            /// </summary>
            Short = 2,
            /// <summary>
            /// Specifies that the input must be a Long
            /// </summary>
            Long = 3,
            Decimal = 4
        }

        /// <summary>
        /// Enumeration for Implied decimal states
        /// </summary>
        public enum DecimalImpliedOptions
        {
            /// <summary>
            /// Normal mode - if it is a double input it will remain as-is; otherwise it will repaint so that there won't be any decimals.
            /// </summary>
            Normal = 0,
            /// <summary>
            /// Implied mode - the user will have to manually enter the decimal place
            /// </summary>
            Implied = 1,
            /// <summary>
            /// Uses the settings specified by the program.  Just uses normal rules if not defined in the program.
            /// </summary>
            ProgramDefault = 2
        }

        /// <summary>
        /// Delegate for the event raised before the edit mode changes.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="newMode">The new edit mode.</param>
        /// <returns>False to cancel the change.</returns>
        public delegate bool EditModeChanging(object sender, bool newMode);

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool DetachingControl
        {
            get
            {
                return _DetachingControl;
            }
            set
            {
                if (_DetachingControl == value)
                {
                    return;
                }
                // The flag is also pushed to a BDoubleBufferDataGridView host. While it is set,
                // PrepareEditingControlForEdit does nothing and OnLostFocus skips the lookup
                // validation.
                if ((this.EditingControlDataGridView != null) && (this.EditingControlDataGridView is BDoubleBufferDataGridView))
                {
                    (this.EditingControlDataGridView as BDoubleBufferDataGridView).DetachingControl = value;
                }
                _DetachingControl = value;
            }
        }

        /// <summary>
        /// Indicates whether the previous value is restored when leaving edit mode.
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
                // Consumed and cleared by the EditMode setter on the next mode change.
                if (_RestoreValue == value)
                    return;
                _RestoreValue = value;
            }
        }

        /// <summary>
        /// Indicates the AuditDisplayName property will be used when auditing this field.
        /// </summary>
        [Category("Audit Settings"), Description("Indicates the AuditDisplayName property will be used when auditing this field.")]
        [DefaultValue(false)]
        public bool AuditDisplayNameOverride
        {
            get
            {
                return _AuditDisplayNameOverride;
            }
            set
            {
                if (_AuditDisplayNameOverride == value)
                    return;
                _AuditDisplayNameOverride = value;
            }
        }

        /// <summary>
        /// Indicates the Display Name that will be used when auditing this field.
        /// </summary>
        [Category("Audit Settings"), Description("Indicates the Display Name that will be used when auditing this field.")]
        [DefaultValue("")]
        public string AuditDisplayName
        {
            get
            {
                return _AuditDisplayName;
            }
            set
            {
                if (_AuditDisplayName == value)
                    return;
                _AuditDisplayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the text; setting it outside of rendering updates the value.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Assigning the same text does nothing. Text set outside Render is parsed back
                // into Value by SetValue. Internal code writes base.Text to change the display
                // without parsing.
                if (base.Text != null && base.Text.Equals(value))
                    return;
                base.Text = value;
                if (!currentlyRendering)
                {
                    SetValue();
                }
            }
        }

        [Obsolete("TextWithCommit Property is obsolete, it will be removed once all dependancies are gone", false)]
        public string TextWithCommit
        {
            set
            {
                if (Text == value)
                    return;
                Text = value;
                CommitControl();
            }
        }

        /// <summary>
        /// Indicates whether the user will have to enter the decimal place for this numberbox when typing in data.
        /// </summary>
        [Category("Behavior"), Description("Indicates whether the user will have to enter the decimal place for this numberbox when typing in data.")]
        [DefaultValue(DecimalImpliedOptions.ProgramDefault)]
        public DecimalImpliedOptions DecimalIsImplied
        {
            get
            {
                return _DecimalIsImplied;
            }
            set
            {
                // In the designer only Double may use implied decimals, and other types are forced
                // to Normal. Choosing implied with bounds too wide to scale resets them to the
                // double range divided by 10^DecimalPlaces. At runtime the value is stored as
                // given and resolved by SetImpliedDecimal.
                if (this.DesignMode)
                {

                    if (InputType == NumEditType.Double)
                    {
                        _DecimalIsImplied = value;
                        if ((value != DecimalImpliedOptions.Normal) && (!MinMaxValOk()))
                        {
                            Minimum = double.MinValue / System.Math.Pow(10, DecimalPlaces);
                            Maximum = double.MaxValue / System.Math.Pow(10, DecimalPlaces);
                        }
                    }

                    else
                    {
                        _DecimalIsImplied = DecimalImpliedOptions.Normal;
                    }
                }
                else
                {
                    _DecimalIsImplied = value;
                }
            }
        }
        private DecimalImpliedOptions _DecimalIsImplied = DecimalImpliedOptions.ProgramDefault;

        /// <summary>
        /// Determines if the user will be instantaneously informed if the entry value is out of the specified range.
        /// </summary>
        [Category("Behavior"), Description("**NOT USED**, Sets whether you want it to check a valid range of input on the fly.")]
        [DefaultValue(true)]
        public bool UseRealTimeValueChecking
        {
            get { return this._UseRealTimeValueChecking; }
            set { this._UseRealTimeValueChecking = value; }
        }
        private bool _UseRealTimeValueChecking = true;

        [Browsable(false)]
        [DefaultValue(false)]
        public bool Negative
        {
            get
            {
                return this._Negative;
            }
            set
            {
                this._Negative = value;
                //This should only change the painting and not change the control's value.
                this.PaintControl();
            }
        }
        private bool _Negative;

        /// <summary>
        /// Determines the numeric type allowed.
        /// </summary>
        [Category("Formatting"), Description("Sets the numeric type allowed")]
        [DefaultValue(NumEditType.Double)]
        public NumEditType InputType
        {
            get
            {
                return this._InputType;
            }
            set
            {
                //Check to see if the designer is trying to set the control to the same type value that it already is.
                if (_InputType == value)
                    return;

                _InputType = value;

                // Outside design mode only the type is stored. Implied mode relies on this to
                // switch between Integer and Double without losing its scaled bounds.
                if (!this.DesignMode)
                    return;
                switch (value)
                {
                    // Designer changes reset the bounds to the full range of the new type. The
                    // whole-number types also drop decimals and implied mode.
                    case NumEditType.Double:
                        //We kind of need to reset the Max and Min values here to default just in case they are changing it from integer or short to double or something.
                        Minimum = double.MinValue;
                        Maximum = double.MaxValue;
                        this.Render();
                        break;
                    case NumEditType.Integer:
                        Minimum = int.MinValue;
                        Maximum = int.MaxValue;
                        DecimalPlaces = 0;
                        DecimalIsImplied = DecimalImpliedOptions.Normal;
                        this.Render();
                        break;
                    case NumEditType.Short:
                        Minimum = short.MinValue;
                        Maximum = short.MaxValue;
                        DecimalPlaces = 0;
                        DecimalIsImplied = DecimalImpliedOptions.Normal;
                        this.Render();
                        break;
                    case NumEditType.Long:
                        Minimum = long.MinValue;
                        Maximum = long.MaxValue;
                        DecimalPlaces = 0;
                        DecimalIsImplied = DecimalImpliedOptions.Normal;
                        this.Render();
                        break;
                    default:
                        throw new System.ApplicationException();
                }
            }
        }
        private NumEditType _InputType;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumEditType ActualInputType
        {
            get { return this._ActualInputType; }
        }
        private NumEditType _ActualInputType;

        /// <summary>
        /// Determines whether commas are shown in the output.
        /// </summary>
        [Category("Formatting"), Description("Separate value with commas")]
        [DefaultValue(false)]
        public bool UseComma
        {
            get
            {
                return this._UseComma;
            }
            set
            {
                //Check to see if the programmer is trying to set the control to the same type value that it already is.
                if (_UseComma == value)
                    return;

                _UseComma = value;
                this.Render();
            }
        }
        /// <summary>
        /// Keep track of whether we should render commas or not.
        /// </summary>
        protected bool _UseComma = false;

        /// <summary>
        /// Determines whether Tooltip information is displayed with the error.
        /// </summary>
        [Category("Behavior"), Description("**NOT USED**,Displays a tooltip letting the user know what the valid range is.")]
        [DefaultValue(false)]
        public bool UseToolTipForError
        {
            get { return _UseToolTipForError; }
            set { _UseToolTipForError = value; }
        }
        private bool _UseToolTipForError = false;

        /// <summary>
        /// Determines whether Error information is displayed with the error.
        /// </summary>
        [Category("Behavior"), Description("Performs a system beep when invalid input is entered")]
        [DefaultValue(true)]
        public bool UseBeepForError
        {
            get { return _UseBeepForError; }
            set { _UseBeepForError = value; }
        }
        private bool _UseBeepForError = true;

        /// <summary>
        /// Determines whether to show the Dollar sign symbol in the output string.
        /// </summary>
        [Category("Formatting"), Description("Show Dollar Sign Prefix")]
        [DefaultValue(false)]
        public bool UseDollarSign
        {
            get
            {
                return _UseDollarSign;
            }
            set
            {
                //Check to see if the programmer is trying to set the control to the same type value that it already is.
                if (_UseDollarSign == value)
                    return;

                _UseDollarSign = value;
                this.Render();
            }
        }
        private bool _UseDollarSign = false;

        private string _Prefix = string.Empty;
        private string _Suffix = string.Empty;

        [Category("Formatting"), Description("Prefix"), DefaultValue("")]
        public string Prefix
        {
            get
            {
                return _Prefix;
            }
            set
            {
                if (_Prefix == value)
                    return;

                _Prefix = value;
                this.Render();
            }
        }
        [Category("Formatting"), Description("Suffix"), DefaultValue("")]
        public string Suffix
        {
            get
            {
                return _Suffix;
            }
            set
            {
                if (_Suffix == value)
                    return;

                _Suffix = value;
                this.Render();
            }
        }

        private int _DecimalPlaces = 0;
        /// <summary>
        /// Determines the Number of Decimal Places allowed.
        /// </summary>
        [Category("Formatting"), Description("Sets the allowed decimal places")]
        [DefaultValue(0)]
        public virtual int DecimalPlaces
        {
            get
            {
                return _DecimalPlaces;
            }
            set
            {
                // While the type is a whole-number type, any value is stored as 0. Code restoring
                // decimals must therefore set InputType to Double first.
                switch (_InputType)
                {
                    case NumEditType.Double:
                        _DecimalPlaces = value;

                        // In the designer, bounds too wide to scale by 10^DecimalPlaces are reset.
                        if (this.DesignMode && !MinMaxValOk())
                        {
                            Minimum = double.MinValue / System.Math.Pow(10, DecimalPlaces);
                            Maximum = double.MaxValue / System.Math.Pow(10, DecimalPlaces);
                        }
                        this.Render();
                        break;
                    case NumEditType.Integer:
                    case NumEditType.Short:
                    case NumEditType.Long:
                        //Don't allow decimals on these 3 types.
                        _DecimalPlaces = 0;
                        this.Render();
                        break;
                    default:
                        throw new System.ApplicationException();
                }
            }
        }
        private double _Minimum = double.MinValue;
        /// <summary>
        /// Determines the minimum value allowed in the input.
        /// </summary>
        [Category("Behavior"), Description("Sets the Minimum allowed value")]
        [DefaultValue(double.MinValue)]
        public double Minimum
        {
            get { return _Minimum; }
            // Assigned bounds pass through CheckMin and CheckMax.
            set { _Minimum = CheckMin(value); }
        }
        private double _Maximum = double.MaxValue;
        /// <summary>
        /// Determines the maximum value allowed in the input.
        /// </summary>
        [Category("Behavior"), Description("Sets the Maximum allowed value")]
        [DefaultValue(double.MaxValue)]
        public double Maximum
        {
            get
            {
                return _Maximum;
            }
            set { _Maximum = CheckMax(value); }
        }

        /// <summary>
        /// Represents the value of the input.
        /// </summary>
        protected double _Value = 0;

        /// <summary>
        /// Gets or sets the base value of the BNumberBox as a double-precision floating point number.
        /// </summary>
        /// <value>
        /// The value of the BNumberBox as a double-precision floating point number. 
        /// </value>
        [Bindable(true)]
        [Category("Behavior"), Description("Sets the Initial Value if not bound.")]
        [DefaultValue(0)]
        public double Value
        {
            get
            {
                // Rounds away from zero to DecimalPlaces: 2.5 with 0 places reads as 3, and -2.5
                // as -3. _Value keeps the unrounded number.
                return Math.Round(this._Value, this._DecimalPlaces, MidpointRounding.AwayFromZero);
            }
            set
            {
                if (value.Equals(System.DBNull.Value))
                {
                    value = 0;
                }
                // An unchanged value still marks a negative number and renders once. A box first
                // assigned its current value, such as 0, still shows formatted text.
                // renderedCurrentValue is only ever set to true.
                if (_Value == value)
                {
                    if (_Value < 0)
                    {
                        Negative = true;
                    }
                    if (!renderedCurrentValue)
                    {
                        this.Render();
                        renderedCurrentValue = true;
                    }
                    return;
                }
                // oldValue holds the incoming value, so after the switch it differs from _Value
                // only when the value was refused.
                double oldValue = value;

                // In implied mode the value holds the entry scaled by 10^savedDecimals. It is
                // scaled back before the type range check, so 1250 with 2 saved decimals is
                // checked as 12.5.
                double tempInput = value;
                if (this.switchedType)
                    tempInput = tempInput / System.Math.Pow(10, this.savedDecimals);
                //Boundary Set-In
                switch (InputType)
                {
                    // A value outside the range of InputType leaves _Value unchanged. The box is
                    // still rendered and ValueChanged is still raised.
                    case NumEditType.Double:
                        if (MelveTor.Tools.RangeTools.IsDoubleInValidRange(tempInput, LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType))
                            _Value = value;
                        break;
                    case NumEditType.Integer:
                        if (tempInput <= int.MaxValue && tempInput >= int.MinValue)
                            _Value = value;
                        break;
                    case NumEditType.Short:
                        if (tempInput <= short.MaxValue && tempInput >= short.MinValue)
                            _Value = value;
                        break;
                    case NumEditType.Long:
                        if (tempInput <= long.MaxValue && tempInput >= long.MinValue)
                            _Value = value;
                        break;
                }
                if (_Value == 0)
                    Negative = false;

                // Outside edit mode, or without focus, the text is always rebuilt and the sign
                // updated. While the focused box is being edited, the text is rebuilt only for a
                // refused value, with no parent, or in the designer. Accepted keystrokes are
                // therefore not reformatted under the caret.
                if ((!this.EditMode) || (!this.Focused))
                {
                    if (_Value < 0)
                        Negative = true;
                    else
                        Negative = false;
                    this.Render();
                    renderedCurrentValue = true;
                }
                else if ((this.Parent == null) || (this.DesignMode) || (oldValue != _Value))
                {
                    this.Render();
                    renderedCurrentValue = true;
                }

                OnValueChanged(this, new EventArgs());
            }
        }
        public double ValueWithCommit
        {
            set
            {
                // Commits only when the rounded Value actually changes.
                if (this.Value == value)
                    return;
                this.Value = value;
                CommitControl();
            }
        }

        /// <summary>
        /// Gets the integer equivalent of the current value.
        /// </summary>
        /// <value>
        /// The rounded value as an integer.
        /// </value>
        [Browsable(false)]
        public int RoundedValue
        {
            get
            {
                // Convert.ToInt32 rounds halves to even, so a Value of 2.5 gives 2 and 3.5 gives
                // 4. Values outside the int range throw OverflowException.
                return (Convert.ToInt32(Value));
            }
        }

        /// <summary>
        /// Shows the user that the control is in edit mode upon true and that it is not in edit mode upon false.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditMode
        {
            get
            {
                return this._EditMode;
            }
            protected set
            {
                // The mode can't change in a read-only box or while the expression dialog is open.
                // Missing access blocks only entering edit mode, not leaving it.
                if (this.ReadOnly || inExpressionEditor) return;
                //Make sure we have access before we go into Edit mode.
                if (value && !SecurityManager.HasAccess(SecurityItem)) return;
                if (this._EditMode == value) { return; }

                // A handler returning false vetoes the change.
                if ((OnEditModeChanging != null) && (!OnEditModeChanging(this, value)))
                {
                    return;
                }

                this._EditMode = value;
                ControlTools.SetParentEditMode(this, value);

                // The restore path puts back the value saved on entry without calling
                // CommitControl. PreviousValue is in real units, so it is rescaled while implied
                // mode is active: 12.5 with 2 saved decimals is restored as 1250.
                if (this.RestoreValue)
                {
                    RestoreValue = false;
                    ControlTools.RecordAction(this, "Restore value to " + PreviousValue.ToString());
                    if (SwitchedTypeForImpliedDecimal)
                        Value = PreviousValue * Math.Pow(10, savedDecimals);
                    else
                        Value = PreviousValue;
                    WindowsAPI.HideCaret(this.Handle.ToInt32());
                    if (hitEnter && (!inCommitControlData) && EditingControlDataGridView == null)
                    {
                        ControlTools.AdvanceFocus(this);
                    }
                }
                else if (value)
                {
                    //Convert formatted text to unformatted.
                    Text = ReplaceAlphaCharacters(Text);

                    // The restore point is stored in real units. It is not overwritten by a
                    // re-entry during a commit, so Escape after a failed commit still returns to
                    // the value from before editing.
                    if (!switchedType)
                    {
                        if (!inCommitControlData)
                        {
                            PreviousValue = Value;
                        }
                    }
                    else
                    {
                        if (!inCommitControlData)
                        {
                            PreviousValue = Value / Math.Pow(10, savedDecimals);
                        }
                    }

                    // With implied decimals, entering edit mode multiplies the value, so 12.5 with
                    // 2 places is edited as 1250.
                    FormatForImpliedDecimal(true);

                    ControlTools.RecordAction(this, "Enter Edit Mode");
                    WindowsAPI.ShowCaret(this.Handle.ToInt32());
                    WindowsAPI.ShowCaret(this.Handle.ToInt32());
                    //Show full number in edit mode
                    this.SelectionStart = this.Text.Length;
                    this.SelectionLength = 0;
                    // The caret goes just before the point so typed digits land in the
                    // whole-number part. "12.50" puts it at 2.
                    if (DecimalPlaces > 0)
                    {
                        int dpIndex = this.Text.IndexOf(".");
                        if (dpIndex != -1)
                        {
                            this.SelectionStart = dpIndex;
                        }
                    }
                }
                else if (!value)
                {
                    // Leaving edit mode commits. A failed commit returns the box to edit mode
                    // through the field, without re-running the guards, the handlers or the
                    // commit.
                    bool result = this.CommitControl();
                    if ((!result) && (!inCommitControlData))
                    {
                        //If we can't leave the control - get back into edit mode.
                        _EditMode = true;
                        ControlTools.SetParentEditMode(this, true);
                        return;
                    }
                    else if (result && hitEnter && (!inCommitControlData))
                    {
                        // Focus is advanced only outside a grid. A grid moves its own current
                        // cell.
                        if (EditingControlDataGridView == null)
                        {
                            ControlTools.AdvanceFocus(this);
                        }
                    }
                    else if (result && (!hitEnter) && (!inCommitControlData) && EditingControlDataGridView != null && _EditMode != value)
                    {
                        _EditMode = value;
                        ControlTools.SetParentEditMode(this, value);
                    }
                    this.Render();
                }
            }//End-set
        }

        /// <summary>
        /// Indicates the Label whose Enabled property should be tied to the Control Enabled property.
        /// </summary>
        [Category("Associated Controls"), Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property.")]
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
                    return;
                _AssociatedLabel = value;
                if (_AssociatedLabel != null)
                {
                    // The label type is only known at run time, so its AssociatedControl back-link
                    // is set by reflection when that property exists. It is written only when it
                    // doesn't already point to this box.
                    Type labelType = _AssociatedLabel.GetType();
                    PropertyInfo associatedControlProperty = labelType.GetProperty("AssociatedControl");
                    if (associatedControlProperty != null && associatedControlProperty.GetValue(_AssociatedLabel, null) != (object)this)
                    {
                        associatedControlProperty.SetValue(_AssociatedLabel, this, null);
                    }
                }
                if (_AssociatedLabel != null)
                {
                    // The label's Enabled state follows the box from the moment it is linked.
                    _AssociatedLabel.Enabled = this.Enabled;
                }
            }
        }

        /// <summary>
        /// Draw visual queues indicating this field is required.
        /// </summary>
        [Category("_RequiredField"), Description("Draw visual queues indicating this field is required.")]
        [DefaultValue(false)]
        public bool RequiredField
        {
            get
            {
                return _RequiredField;
            }
            set
            {
                if (_RequiredField == value)
                    return;
                _RequiredField = value;
                // Only a BLabel shows the required marker. Other labels are left as they are.
                if (AssociatedLabel != null && AssociatedLabel is BLabel)
                {
                    (AssociatedLabel as BLabel).RequiredField = _RequiredField;
                }
                PaintControl();
                this.Invalidate();
            }
        }

        /// <summary>
        /// If true - automatically validate that the field is unique when saving.
        /// </summary>
        [Category("_RequiredField"), Description("If true - automatically validate that the field is unique when saving.")]
        [DefaultValue(false)]
        public bool RequireUnique
        {
            get
            {
                return _RequireUnique;
            }
            set
            {
                if (_RequireUnique == value)
                    return;
                _RequireUnique = value;
            }
        }

        /// <summary>
        /// Error message to give when attempting to save a non-unique value.
        /// </summary>
        [Category("_RequiredField"), Description("Error message to give if the control is empty when attempting to save a non-unique value.")]
        [DefaultValue("")]
        public string NotUniqueMessage
        {
            get
            {
                return _NotUniqueMessage;
            }
            set
            {
                if (_NotUniqueMessage == value)
                    return;
                _NotUniqueMessage = value;
            }
        }

        /// <summary>
        /// If true - automatically validate that the field isn't empty when saving.
        /// </summary>
        [Category("_RequiredField"), Description("If true - automatically validate that the field isn't empty when saving.")]
        [DefaultValue(true)]
        public bool ValidateField
        {
            get
            {
                return _ValidateField;
            }
            set
            {
                if (_ValidateField == value)
                    return;
                _ValidateField = value;
            }
        }

        /// <summary>
        /// Error message to give if the control is empty when attempting to save.
        /// </summary>
        [Category("_RequiredField"), Description("Error message to give if the control is empty when attempting to save.")]
        [DefaultValue("")]
        public string EmptyValueMessage
        {
            get
            {
                return _EmptyValueMessage;
            }
            set
            {
                if (_EmptyValueMessage == value)
                    return;
                _EmptyValueMessage = value;
            }
        }

        /// <summary>
        /// The security item that controls access to this control.
        /// </summary>
        [DefaultValue(null)]
        public SecurityItem SecurityItem
        {
            get
            {
                return _SecurityItem;
            }
            set
            {
                // Changing access repaints, since the secured colours depend on it.
                _SecurityItem = value;
                PaintControl();
            }
        }

        #endregion//Necessary Global Properties

        #region Implied Decimal Handling

        /// <summary>
        /// Gets whether the implied decimal place functionality is switched on.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance switched type; otherwise, <c>false</c>.
        /// </value>
        public bool SwitchedTypeForImpliedDecimal
        {
            get
            {
                return this.switchedType;
            }
        }

        /// <summary>
        /// Gets the saved decimals.
        /// </summary>
        /// <value>
        /// The saved decimals.
        /// </value>
        public int SavedDecimals
        {
            get
            {
                return this.savedDecimals;
            }
        }

        /// <summary>
        /// Sets the implied decimal logic based on the user settings.
        /// </summary>
        private void SetImpliedDecimal()
        {
            // Only runtime Double boxes take implied decimals. ProgramDefault follows the user's
            // application setting and falls back to Normal without settings. When called from the
            // constructor, the state rests on default property values.
            if (!this.DesignMode && InputType == NumEditType.Double)
            {
                if (DecimalIsImplied == DecimalImpliedOptions.ProgramDefault)
                {
                    if (ApplicationGlobal.UserApplicationSettings != null)
                    {
                        if (ApplicationGlobal.UserApplicationSettings.UseImpliedDecimal)
                            impliedDecimalState = DecimalImpliedOptions.Implied;
                        else
                            impliedDecimalState = DecimalImpliedOptions.Normal;
                    }
                    else
                    {
                        impliedDecimalState = DecimalImpliedOptions.Normal;
                    }
                }
                else
                {
                    impliedDecimalState = DecimalIsImplied;
                }

                EnsureMaxMinWithinRange();
            }
        }

        /// <summary>
        /// Gets the prefix that should be entered in corresponding to the dropdown settings.
        /// </summary>
        /// <returns>The prefix.</returns>
        private string GetPrefix()
        {
            // UseDollarSign takes precedence over Prefix.
            if (UseDollarSign)
            {
                return "$";
            }
            return Prefix;
        }

        /// <summary>
        /// Sets the value of the control according to what the user has typed
        /// </summary>
        private void SetValue()
        {
            // Any text that fails to parse sets Value to 0 and clears the sign.
            try
            {
                //Check if the text box contains any alphabetical Characters ($ , !, -) and replace them
                string prefix = GetPrefix();
                string cleanText = Text;
                if (prefix.HasValue())
                {
                    cleanText = cleanText.Replace(prefix, "");
                }
                if (Suffix.HasValue())
                {
                    cleanText = cleanText.Replace(Suffix, "");
                }
                // Accounting brackets mark a negative: "(12.00)" parses as -12.00.
                cleanText = cleanText.Replace("(", "-").Replace(")", "");

                // With no decimals allowed, a point in the text is cut off. In implied mode while
                // editing, the typed figure is first scaled by 10^savedDecimals. So "12.5" with 2
                // saved decimals becomes 1250 rather than 12.
                if(DecimalPlaces == 0 && !String.IsNullOrEmpty(cleanText) && cleanText.Contains(".")) {
                    double tempVanishedDecimalValue;
                    if (this.savedDecimals > 0
                        && this.EditMode
                        && double.TryParse(cleanText, out tempVanishedDecimalValue))
                    {
                        tempVanishedDecimalValue *= System.Math.Pow(10, this.savedDecimals);
                        cleanText = tempVanishedDecimalValue.ToString();
                    }
                    //Truncate the value at the decimal if the decimal places = 0
                    if (cleanText.IndexOf(".") >= 0)
                    {
                        cleanText = cleanText.Substring(0, (cleanText.IndexOf(".")));
                        base.Text = cleanText;
                    }
                }

                // A lone minus parses as 0 instead of failing.
                if (cleanText == "-")
                    cleanText += "0";
                //Set Value
                double result = 0;
                if (!String.IsNullOrEmpty(cleanText))
                {
                    result = Convert.ToDouble(cleanText.Replace("$",string.Empty));
                }
                bool inEditMode = EditMode;
                // Compares the unrounded _Value. An unchanged number is re-rendered only when not
                // editing.
                if (_Value == result)
                {
                    if (!inEditMode)
                        Render();
                    return; //No change
                }
                Value = result;
                // A zero result drops the sign, so "-0" is not kept or painted as negative.
                if (result == 0)
                {
                    Negative = false;
                    base.Text = base.Text.Replace("-", "");
                }
                if (!inEditMode)
                    Render();
            }
            catch
            {
                //Setting the value to zero
                this.Value = 0;
                this.Negative = false;
            }
        }

        /// <summary>
        /// Checks the lower bound / min of the input according to the selected data type.
        /// </summary>
        /// <param name="Min">The min.</param>
        /// <returns></returns>
        private double CheckMin(double Min)
        {
            // _ActualInputType is set only in the constructor, where InputType still holds its
            // default of Double. So Minimum and Maximum are only held to the double range here,
            // and the implied-mode switch to Integer doesn't narrow them.
            switch (_ActualInputType)
            {
                case BNumberBox.NumEditType.Double:
                    return double.MinValue >= Min ? double.MinValue : Min;
                case BNumberBox.NumEditType.Integer:
                    return int.MinValue >= Min ? int.MinValue : Min;
                case BNumberBox.NumEditType.Short:
                    return short.MinValue >= Min ? short.MinValue : Min;
                case BNumberBox.NumEditType.Long:
                    return long.MinValue >= Min ? long.MinValue : Min;
                default:
                    throw new System.ApplicationException();
            }
        }

        /// <summary>
        /// Checks the upper bound / max of the input according to the selected data type.
        /// </summary>
        /// <param name="Max">The max.</param>
        /// <returns></returns>
        private double CheckMax(double Max)
        {
            double returnValue = Max;
            switch (_ActualInputType)
            {
                case BNumberBox.NumEditType.Double:
                    returnValue = double.MaxValue <= Max ? double.MaxValue : Max;
                    break;
                case BNumberBox.NumEditType.Integer:
                    returnValue = int.MaxValue <= Max ? int.MaxValue : Max;
                    break;
                case BNumberBox.NumEditType.Short:
                    returnValue = short.MaxValue <= Max ? short.MaxValue : Max;
                    break;
                case BNumberBox.NumEditType.Long:
                    returnValue = long.MaxValue <= Max ? long.MaxValue : Max;
                    break;
                default:
                    throw new System.ApplicationException();
            }
            return returnValue;
        }

        /// <summary>
        /// To Handle the negative value scenario
        /// </summary>
        /// <param name="e">Event argument of the KeyPress Event</param>
        private void HandlePlusMinusKey(KeyPressEventArgs e)
        {
            string newText = String.Empty;
            int saveSelectionPos = 0;
            // "-" is refused when Minimum is not below zero. Adding the sign moves the caret right
            // by one so it stays on the same digit, and removing it moves the caret left.
            if (e.KeyChar.ToString() == "-")
            {
                if (Minimum >= 0)
                {
                    e.Handled = true;
                    return;
                }
                if (!Negative)
                {
                    newText = "-" + this.Text;
                    saveSelectionPos = this.SelectionStart;
                    Negative = true;
                    base.Text = newText;
                    this.SelectionStart = saveSelectionPos;
                    if (this.SelectionStart < this.Text.Length)
                        this.SelectionStart++;
                }
            }
            else if (e.KeyChar.ToString() == "+")
            {
                if (Negative)
                {
                    newText = this.Text.Replace("-", ""); ;
                    Negative = false;
                    saveSelectionPos = this.SelectionStart;
                    base.Text = newText;
                    this.SelectionStart = saveSelectionPos;
                    if (this.SelectionStart > 0 && saveSelectionPos <= this.Text.Length)
                        this.SelectionStart--;
                }
            }
        }

        /// <summary>
        /// Handles the changes to the textbox appropriately when the first character is typed
        /// </summary>
        /// <param name="e">Event argument of the KeyPress Event</param>
        private bool HandleFirstInput(KeyPressEventArgs e)
        {
            string newText = String.Empty;

            // Only digits, signs and the point start an entry. Other keys are swallowed.
            if (!Char.IsDigit(e.KeyChar))
            {
                if ((e.KeyChar.ToString() != "-") && (e.KeyChar.ToString() != "+") && (e.KeyChar.ToString() != "."))
                {
                    e.Handled = true;
                }
            }
            if (!e.Handled)
            {
                // If edit mode is refused (read-only, no access or a vetoing handler), the key is
                // reported handled and ignored.
                EditMode = true;
                if (!EditMode)
                    return true;

                FormatForImpliedDecimal(false);

                // A new entry starts from 0. A sign key keeps the value and only changes its sign.
                if (Value != 0)
                {
                    if (((e.KeyChar.ToString() != "-") && (e.KeyChar.ToString() != "+")))
                    {
                        this.Value = 0;
                    }
                }
                double temp = Value; //Fixes a decimal stripping issue...
                // The text is rebuilt as plain digits, so 0 with 2 places gives "0.00".
                base.Text = (temp).ToString("F" + DecimalPlaces.ToString());
                if (e.KeyChar.ToString() == ".")
                {
                    Negative = false;
                }
                // "-" shows as "-.00" with the caret after the sign, so the next digit fills the
                // whole part.
                if (e.KeyChar.ToString() == "-")
                {
                    if (!Negative)
                    {
                        newText = "-" + this.Text;
                        base.Text = "-" + this.Text;
                        Negative = true;
                    }
                    EditMode = true;
                    this.PaintControl();
                    base.Text = this.Text.Replace("-0", "-");
                    this.SelectionStart = 1;
                    e.Handled = true;
                }
                if (e.KeyChar.ToString() == "+")
                {
                    newText = this.Text.Replace("-", ""); ;
                    Negative = false;
                    base.Text = this.Text.Replace("-", "");
                    EditMode = true;
                    this.PaintControl();
                    // "+" places the caret after a leading 0.
                    if (this.Text[0] == '0')
                        this.SelectionStart = 1;
                    else
                        this.SelectionStart = 0;
                    e.Handled = true;
                }
                if (System.Char.IsDigit(e.KeyChar))
                {
                    Negative = false;
                    // A digit replaces the first character: "0.00" with 5 typed becomes "5.00",
                    // caret after the digit.
                    newText = e.KeyChar.ToString() + this.Text.Substring(1);
                    base.Text = newText;
                    e.Handled = true;
                    EditMode = true;
                    // In a grid a first 0 leaves the text unchanged, so the changed flag is set
                    // directly for the cell to count as edited.
                    if (this.editFromDataGridView)
                    {
                        if (e.KeyChar == '0')
                            this.EditingControlValueChanged = true;
                    }
                    this.PaintControl();
                    this.SelectionStart = 1;
                }
            }//End If !e.Handled
            this.PaintControl();
            return e.Handled;
        }

        /// <summary>
        /// Sets new _InputType value such that control operates with implied decimals.
        /// </summary>
        /// <param name="needToMultiply">If true, multiply the value by 10^_DecimalPlaces.  Which should be the case when entering
        /// a value into a control for the first time, but not needed if the control
        /// is already displaying a value that has already been adjusted via
        /// implied decimal logic.</param>
        private void FormatForImpliedDecimal(bool needToMultiply)
        {
            double tempValue = 0;
            // The implied state is resolved again on each call, so a change to DecimalIsImplied or
            // the user setting applies from the next edit.
            SetImpliedDecimal();
            //InputType set methodology - When designing, it is forced to have min and max for range of sub-type
            if ((!this.DesignMode) && (InputType == NumEditType.Double))
            {
                if (this.impliedDecimalState == DecimalImpliedOptions.Implied)
                {
                    // Implied mode is used only when this check passes. Otherwise the box keeps
                    // running as Double and the user types the point.
                    if (this.MinMaxValOk())					//Only change the way the control works
                    {
                        // Outside design mode the InputType setter only stores the type, so the
                        // bounds and decimals are kept and are scaled here by hand. With Integer
                        // set, the DecimalPlaces setter below stores 0.
                        this.InputType = NumEditType.Integer;
                        // The bounds are scaled with the value. With 2 places, a Maximum of 99.99
                        // becomes 9999, so the range check still works on the whole-number entry.
                        this.Minimum *= System.Math.Pow(10, DecimalPlaces);
                        this.Maximum *= System.Math.Pow(10, DecimalPlaces);
                        // savedDecimals remembers the real decimal count while DecimalPlaces is 0.
                        // Rendering, restore and commit divide by 10^savedDecimals to get back to
                        // real units.
                        savedDecimals = DecimalPlaces;
                        this.switchedType = true;
                        // Value rounds to _DecimalPlaces, so the scaled value is read before
                        // DecimalPlaces drops to 0. With 2 places, 12.5 becomes 1250. Read
                        // afterwards, it would first round to 13 and give 1300.
                        tempValue = Value * System.Math.Pow(10, savedDecimals);
                        this.DecimalPlaces = 0;
                        if (needToMultiply)
                        {
                            this.Value = tempValue;
                            Text = this.Value.ToString();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Verify that Min and Max values are logical, given the selected <see cref="impliedDecimalState"/> and <see cref="DecimalPlaces"/>
        /// </summary>
        private void EnsureMaxMinWithinRange()
        {
            // In implied mode the bounds must survive multiplying by 10^DecimalPlaces. With 2
            // places, a Maximum of double.MaxValue is lowered to double.MaxValue / 100. A Minimum
            // of 0 is kept, so a non-negative box stays non-negative.
            if ((this.impliedDecimalState == DecimalImpliedOptions.Implied) && (!this.MinMaxValOk()))
            {
                if (this.Minimum != 0)
                {
                    this.Minimum = double.MinValue / System.Math.Pow(10, DecimalPlaces);
                }

                this.Maximum = double.MaxValue / System.Math.Pow(10, DecimalPlaces);
            }
        }

        #endregion Implied Decimal Handling

        #region Private and Friend Methods

        /// <summary>
        /// Checks whether to replace the control value with unformatted value.
        /// </summary>
        /// <param name="text">String in the textbox</param>
        /// <returns>Replaced String</returns>
        private string ReplaceAlphaCharacters(string text)
        {
            // Unlike SetValue, this also strips commas: "(1,234.50)" becomes "-1234.50".
            string prefix = this.GetPrefix();

            if (prefix.HasValue())
            {
                text = text.Replace(prefix, string.Empty);
            }
            if (Suffix.HasValue())
            {
                text = text.Replace(Suffix, string.Empty);
            }
            //Check if the text box contains any alphabetical Characters ($ , !, -) and replace them
            text = text.Replace("(", "-");
            text = text.Replace(")", string.Empty);
            text = text.Replace(",", string.Empty);

            return text;
        }

        /// <summary>
        /// Verifies the new Max and Min value will both be within the valid range of the number type, based on
        /// the <see cref="DecimalPlaces"/> property.
        /// </summary>
        /// <returns>True if Min and Max are valid, else False</returns>
        private bool MinMaxValOk()
        {
            bool returnVal = true;

            if (((Maximum > 0) && (Maximum > (double.MaxValue / System.Math.Pow(10, DecimalPlaces)))) ||
                ((Minimum > 0) && (Minimum > (double.MaxValue / System.Math.Pow(10, DecimalPlaces)))) ||
                ((Maximum < 0) && (Maximum < (double.MinValue / System.Math.Pow(10, DecimalPlaces)))) ||
                ((Minimum < 0) && (Minimum < (double.MinValue / System.Math.Pow(10, DecimalPlaces)))) ||
                ((Value > 0) && (Value > (double.MaxValue / System.Math.Pow(10, DecimalPlaces)))) ||
                ((Value < 0) && (Value < (double.MinValue / System.Math.Pow(10, DecimalPlaces)))))
            {
                returnVal = false;
            }
            return returnVal;
        }

        protected virtual bool CommitControl()
        {
            // A re-entrant call during a commit reports failure. Callers check inCommitControlData
            // to tell this apart from a real refusal.
            if (inCommitControlData)
            {
                return false;
            }
            if (switchedType)
            {
                switchedType = false;
                // switchedType is cleared first so the Value setter stops dividing by
                // 10^savedDecimals during its range check. InputType must be Double before
                // DecimalPlaces is set, because the setter stores 0 for the whole-number types.
                // Worked: 1250 with 2 saved decimals becomes 12.50, and a Maximum of 9999 becomes
                // 99.99.
                InputType = NumEditType.Double;
                DecimalPlaces = savedDecimals;
                Minimum = Minimum / Math.Pow(10, DecimalPlaces);
                Maximum = Maximum / Math.Pow(10, DecimalPlaces);
                Value /= Math.Pow(10, DecimalPlaces);
            }
            // Validation runs after the switch back, so validators see the value in real units. A
            // failed validation returns before inCommitControlData is set.
            if (!ControlTools.CheckEditingControlPassesValidation(this))
                return false;
            this.inCommitControlData = true;
            CancelEventArgs cargs = new CancelEventArgs();

            try
            {
                if (this.switchedType)
                {
                    this.switchedType = false;
                    this.InputType = NumEditType.Double;
                    this.DecimalPlaces = this.savedDecimals;
                    this.Minimum = Minimum / Math.Pow(10, DecimalPlaces);
                    this.Maximum = Maximum / Math.Pow(10, DecimalPlaces);
                    this.Value /= Math.Pow(10, DecimalPlaces);
                }

                //This is in the event that the Validation for the parent is not triggered by the Focussing event of the next field (Buttons).
                if ((this.Value < this.Minimum) || (this.Value > this.Maximum))
                {
                    //revert the value
                    string message = string.Empty;
                    if (_DecimalPlaces > 0)
                    {
                        message = string.Format("You must enter a value between {0} and {1}, with {2} or less decimal places.", Minimum, Maximum, DecimalPlaces);
                    }
                    else
                    {
                        message = string.Format("You must enter a value between {0} and {1}", Minimum, Maximum);
                    }
                    // In a BDoubleBufferDataGridView the error balloon appears on the current
                    // cell. Elsewhere the balloon points at the box.
                    if ((EditingControlDataGridView != null) && (EditingControlDataGridView is BDoubleBufferDataGridView) && (EditingControlDataGridView.CurrentCell != null))
                    {
                        int grdRowIndex = this.EditingControlRowIndex;
                        int grdColumnIndex = this.EditingControlDataGridView.CurrentCell.ColumnIndex;
                        (EditingControlDataGridView as BDoubleBufferDataGridView).ShowGridErrorBalloon(grdRowIndex, grdColumnIndex, message);
                    }
                    else
                    {
                        var baln= BalloonTip.GetBallonTip();
                        baln.Format(this, BalloonTipType.MessageBalloon, string.Empty, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                        baln.Show();
                    }
                    ControlTools.RecordAction(this, "Commit Control Cancelled");
                    // An out-of-range value is put back to the value saved on entering edit mode,
                    // and the commit fails. The EditMode setter then keeps the box in edit mode.
                    this.Value = PreviousValue;

                    return false;
                }
                this.Value = Math.Max(this.Value, this.Minimum);
                this.Value = Math.Min(this.Value, this.Maximum);
                // The form-level commit and the grid write-back run only under a BRALANORForm.
                // Elsewhere a value in range commits with no further check.
                if ((this.TopLevelControl != null) && (this.TopLevelControl is BRALANORForm))
                {
                    BRALANORForm parent = (BRALANORForm)this.TopLevelControl;
                    DataGridViewCell activeGridCell = null;
                    // A changed value from grid editing is pushed into the cell by marking it
                    // dirty and ending the edit. Editing then resumes on the same cell, and grid
                    // exceptions during the push are ignored. The cell is remembered only when
                    // exactly one is selected, so a cancel can write the old value back into it.
                    if (this.editFromDataGridView && !this.Value.Equals(this.PreviousValue))
                    {
                        if (dataGridView != null)
                        {
                            if (dataGridView.SelectedCells.Count == 1)
                            {
                                activeGridCell = dataGridView.SelectedCells[0];
                            }
                            try
                            {
                                dataGridView.NotifyCurrentCellDirty(true);
                                dataGridView.EndEdit();
                            }
                            catch (Exception)
                            { }
                            dataGridView.BeginEdit(false);
                        }
                        this.EditingControlValueChanged = true;
                    }
                    else
                    {
                        // Otherwise the changed flag is cleared, and in a grid the current cell is
                        // still marked dirty.
                        this.EditingControlValueChanged = false;
                        if (this.EditingControlDataGridView != null)
                        {
                            try
                            {
                                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
                            }
                            catch (Exception)
                            { }
                        }
                    }

                    //Do all the necessary Record Actions
                    ControlTools.RecordAction(this, "Begin Commit Control");

                    //Throws the commit control of the parent form and checks if the data has changed.
                    parent.OnCommitControlData(PreviousValue, this, cargs);

                    // The form receives the previous value and may cancel. A cancel reverts the
                    // box and, when known, the grid cell, and the commit reports failure.
                    if (cargs.Cancel)
                    {
                        ControlTools.RecordAction(this, "Commit Control Cancelled");
                        this.Value = PreviousValue;
                        if (activeGridCell != null)
                        {
                            activeGridCell.Value = PreviousValue;
                            try
                            {
                                dataGridView.NotifyCurrentCellDirty(true);
                                dataGridView.EndEdit();
                            }
                            catch (Exception)
                            { }
                            dataGridView.BeginEdit(false);
                        }
                    }
                    else
                    {
                        ControlTools.RecordAction(this, "Control Value Committed");
                    }
                }
                // Reading Handle on a disposed control throws ObjectDisposedException. The caret
                // is hidden only after a successful commit on a live control.
                if ((!cargs.Cancel) && (!IsDisposed))
                {
                    WindowsAPI.HideCaret(this.Handle.ToInt32());
                }
            }
            finally
            {
                this.inCommitControlData = false;
            }
            return cargs.Cancel == false;
        }

        /// <summary>
        /// Sets the appropriate backcolor and forecolor properties
        /// for the base control based on the current control status.
        /// </summary>
        protected void PaintControl()
        {
            // Colour priority is disabled, then read-only, then focused, then missing access, then
            // required and sign. A focused box shows focus colours even without access.
            if (!Enabled)
            {
                this.BackColor = BControlColors.DisabledBackColor;
                this.ForeColor = BControlColors.NumberBoxNegativeForeColor;
                return;
            }
            //ReadOnly
            else if (this.ReadOnly)
            {
                if (this.Focused == true)
                {
                    this.BackColor = BControlColors.ReadOnlyBackColorFocused;
                    this.ForeColor = BControlColors.SelectedForeColor;
                }
                else
                {
                    this.BackColor = BControlColors.ReadOnlyBackColor;
                    if (Negative)
                        ForeColor = BControlColors.ReadOnlyNumberBoxNegativeForeColor;
                    else
                        ForeColor = BControlColors.ReadOnlyNumberBoxPositiveForeColor;
                }
            }
            //Focussed Not ReadOnly
            else if (this.Focused == true)
            {
                if (EditMode)
                {
                    this.BackColor = BControlColors.EditModeColor;
                    if (Negative)
                        ForeColor = BControlColors.NumberBoxNegativeForeColor;
                    else
                        ForeColor = BControlColors.NumberBoxPositiveForeColor;
                }
                else
                {
                    this.BackColor = BControlColors.SelectedBackColor;
                    this.ForeColor = BControlColors.SelectedForeColor;
                }
            }
            //Secured
            else if (!SecurityManager.HasAccess(SecurityItem))
            {
                //not focus sec
                this.BackColor = BControlColors.SecuredControlBackColor;
                this.ForeColor = BControlColors.SecuredControlForeColor;
            }
            //Normal not Readonly
            else
            {
                //Check if the user wants the control to have visual queues showing that it is required.
                if (RequiredField)
                {
                    this.BackColor = BControlColors.RequiredTextBoxBackColor;
                }
                else
                {
                    this.BackColor = BControlColors.NumberBoxBackColor;
                }

                if (Negative)
                {
                    this.ForeColor = BControlColors.NumberBoxNegativeForeColor;
                }
                else
                    this.ForeColor = BControlColors.NumberBoxPositiveForeColor;
            }
        }

        #endregion Private and Friend Methods

        #region Overridden Methods


        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool result = base.ProcessDialogKey(keyData);

            // In a grid, Enter leaves edit mode here only when the box has no parent. Otherwise
            // OnKeyDown and EditingControlWantsInputKey handle it.
            if ((keyData == Keys.Enter) && (Parent == null) && EditMode && editFromDataGridView)
            {
                this.EditMode = false;
            }
            return result;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A click starts editing, subject to the same guards as the EditMode setter.
            this.EditMode = true;
            PaintControl();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.PaintControl();
        }

        protected override void Dispose(bool disposing)
        {
            // Subscriptions are removed only once. A second Dispose finds IsDisposed set.
            if (!IsDisposed && bControlShared != null)
            {
                bControlShared.RemoveSubscriptions();
            }
            if (this.ContextMenu != null)
            {
                ContextMenu.Dispose();
            }
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            PaintControl();
            if (AssociatedLabel != null)
            {
                ControlTools.SetReadOnly(AssociatedLabel, ReadOnly);
            }
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            PaintControl();
            if (this._AssociatedLabel != null)
            {
                _AssociatedLabel.Enabled = Enabled;
                if (this._AssociatedLabel is BLabel)
                {
                    (this._AssociatedLabel as BLabel).PaintControl();
                }
            }
        }

        /// <summary>
        /// If by some chance the focus is gotten from a way beyond the EnterEditMode event,
        /// we need a way to catch this control into the 'edit' mode otherwise the user can alter the value without being edited.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The caret stays hidden until edit mode starts. The first key then goes through
            // HandleFirstInput.
            if (!EditMode)
            {
                WindowsAPI.HideCaret(this.Handle.ToInt32());
            }
            PaintControl();
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);

            if (Value == 0)
                Negative = false;
            // Text left in the box is parsed before edit mode ends. Inside a BEditAndLookupBase,
            // the parent decides when editing ends.
            SetValue();
            if ((Parent == null) || (!(Parent is BEditAndLookupBase)))
            {
                EditMode = false;
            }
            PaintControl();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (Value == 0)
                Negative = false;

            SetValue();
            // Outside a grid, losing focus commits. A grid editing control inside a
            // BEditAndLookupBase hands the previous value to the lookup for validation instead,
            // unless the control is being detached. Other grid hosts commit.
            if (EditingControlDataGridView == null)
            {
                EditMode = false;
            }
            else if ((Parent != null) && (Parent is BEditAndLookupBase))
            {
                BEditAndLookupBase temp = (Parent as BEditAndLookupBase);
                if(!this.DetachingControl)
                    temp.ValidateValue(true, PreviousValue.ToString());
            }
            else
            {
                this.EditMode = false;
            }
            SelectionStart = 0;
            SelectionLength = 0;
            PaintControl();
        }

        /// <summary>
        /// Catches the Uparrow, Downarrow, Enter, and Tab commands.
        /// 
        /// In addition to replacing the actual delete and backspace function of the control, a lot of string manipulation
        /// is being done to emulate the minimal masked edit object in VB6.  The specific mask of this control is using
        /// '^', allowing all keystrokes, and the prompt being VbNullString.
        /// </summary>
        /// <param name="e">Event argument of the KeyDown Event</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.ReadOnly)
                return;
            //This is for check making sure that the current value being deleted doesn't go out of range.
            if (e.KeyCode == Keys.Delete || (e.KeyCode == Keys.Back && SelectionLength > 1))
            {
                // Outside edit mode, Delete and Backspace over a selection do nothing, so a
                // displayed value can't be cut before editing starts.
                if (!EditMode)
                {
                    e.Handled = true;
                    return;
                }
            }

            else if (e.KeyCode == Keys.Return)
            {
                //See ProcessDialogKeys & EditingControlWantsInputKey for other KeyDown events.
                hitEnter = true;
                e.Handled = true;
                // Enter toggles edit mode: it starts editing, or commits and moves on. hitEnter is
                // set only around this toggle so the EditMode setter can tell Enter from other
                // exits.
                EditMode = !EditMode;
                PaintControl();
                hitEnter = false;
                return;
            }

            else if (e.KeyCode == Keys.Escape)
            {
                if (EditMode)
                {
                    e.Handled = true;
                    // Escape while editing restores the value saved on entry instead of
                    // committing. Outside edit mode the key passes on.
                    RestoreValue = true;
                    EditMode = false;
                    PaintControl();
                    return;
                }
            }

            else if (e.Control && e.KeyCode == Keys.V)
            {
                EditMode = true;
                PaintControl();
            }

            //Ignore the CTRL+Q - bordland uses it entering the edit control.  We don't want code to fire on it.
            if (e.KeyData == (Keys.Q | Keys.Control))
            {
                e.Handled = true;
            }

            if (EditMode)
            {
                // Delete and multi-character Backspace go through DeleteSelection so the decimal
                // layout is kept.
                if (e.KeyCode == Keys.Delete || (e.KeyCode == Keys.Back && SelectionLength > 1))
                {
                    if (this.SelectionStart < this.Text.Length)
                    {
                        DeleteSelection();
                        e.Handled = true;
                        base.OnKeyDown(e);
                        return;
                    }
                }
                // Manual Backspace keeps a fixed number of decimals. Left of the point a digit is
                // removed. Right of it, the digit is removed and a "0" appended: "12.34" with the
                // caret at the end gives "12.30", and with the caret after the 3 gives "12.40".
                if (e.KeyCode == Keys.Back && this.SelectionStart > 0)
                {
                    string newText = String.Empty;
                    int saveSelectionPos = this.SelectionStart;
                    int saveSelectionLength = this.SelectionLength;

                    // Backspacing over the sign removes it and clears Negative.
                    if (this.Text[this.SelectionStart-1].ToString() == "-")
                    {
                        newText = this.Text.Replace("-", ""); ;
                        this.Negative = false;
                        base.Text = newText;
                    }
                    else
                    {
                        // Backspace just after the point steps over it and removes the digit
                        // before it, so "12.34" with the caret at 3 gives "1.34". A point left at
                        // the front gets a leading zero, or "-0" for a negative entry.
                        if (this.Text[this.SelectionStart-1].ToString() == ".")
                        {
                            this.SelectionStart--;
                            saveSelectionPos = this.SelectionStart;
                            if (this.Negative)
                            {
                                if (this.Text[1].ToString() == "." || this.Text[0].ToString() == ".")
                                {
                                    base.Text = this.Text.Replace("-", "-0");
                                    this.SelectionStart = this.SelectionStart + 1;
                                    saveSelectionPos = saveSelectionPos + 1;
                                }
                            }
                            if (!this.Negative)
                            {
                                if (this.Text[0].ToString() == ".")
                                {
                                    base.Text = "0" + this.Text;
                                    this.SelectionStart = this.SelectionStart + 1;
                                    saveSelectionPos = saveSelectionPos + 1;
                                }
                            }
                        }
                        if (Char.IsDigit(this.Text[this.SelectionStart-1]))
                        {
                            // If the point is missing, it is first restored with DecimalPlaces
                            // zeros, keeping the caret.
                            if (_DecimalPlaces > 0)
                            {
                                int FormatForImpliedDecimalIndex = this.Text.IndexOf(".");
                                if ((FormatForImpliedDecimalIndex) == -1)
                                {
                                    StringBuilder Decimal = new StringBuilder(this.Text + ".");
                                    for (int i = 0; i < _DecimalPlaces; i++)
                                    {
                                        Decimal.Append("0");
                                    }
                                    base.Text = Decimal.ToString();
                                    this.SelectionStart = saveSelectionPos;
                                    this.SelectionLength = saveSelectionLength;
                                    FormatForImpliedDecimalIndex = this.Text.IndexOf(".");
                                }
                                if (FormatForImpliedDecimalIndex != -1)
                                {
                                    if (this.SelectionStart <= FormatForImpliedDecimalIndex)
                                    {
                                        newText = this.Text.Substring(0, this.SelectionStart-1) + this.Text.Substring(this.SelectionStart);
                                        if (this.Negative)
                                        {
                                            if (newText[1].ToString() == "." || newText[0].ToString() == ".")
                                            {
                                                newText = newText.Replace("-", "");
                                                newText = "-0" + newText;
                                                saveSelectionPos = saveSelectionPos + 1;
                                            }
                                        }
                                        if (!this.Negative)
                                        {
                                            if (newText[0].ToString() == ".")
                                            {
                                                newText = "0" + newText;
                                                saveSelectionPos = saveSelectionPos + 1;
                                            }
                                        }
                                        base.Text = newText;
                                        this.SelectionStart = saveSelectionPos-1;
                                    }
                                    else
                                    {
                                        if (this.SelectionStart == this.Text.Length)
                                        {
                                            newText = this.Text.Substring(0, this.SelectionStart-1) + "0";
                                        }
                                        else
                                        {
                                            newText = this.Text.Substring(0, this.SelectionStart-1) + this.Text.Substring(this.SelectionStart,this.Text.Length - this.SelectionStart ) + "0";
                                        }
                                        base.Text = newText;
                                        this.SelectionStart = saveSelectionPos-1;
                                    }
                                }
                            }
                            else
                            {
                                // With no decimals, emptying the box leaves "0", or "-0" for a
                                // negative entry.
                                if (this.SelectionStart == this.Text.Length)
                                {
                                    newText = this.Text.Substring(0,this.SelectionStart-1);
                                    if (newText.Length == 0 && !this.Negative)
                                    {
                                        newText = "0";
                                    }
                                    else if (newText == "-" && this.Negative)
                                    {
                                        newText = "-0";
                                    }
                                    base.Text = newText;
                                    this.SelectionStart = this.Text.Length;
                                }
                                else
                                {
                                    newText = this.Text.Substring(0, this.SelectionStart-1) + this.Text.Substring(this.SelectionStart, this.Text.Length - this.SelectionStart);
                                    base.Text = newText;
                                    this.SelectionStart = saveSelectionPos-1;
                                }
                            }
                        }
                    }
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Deletes the highlited selection
        /// </summary>
        private void DeleteSelection()
        {
            string newText = string.Empty;
            int saveSelectionPos = this.SelectionStart;
            int saveSelectionLength = this.SelectionLength;
            int deleteLength = Math.Max(this.SelectionLength, 1);
            bool textExistsAndValidPosition = !string.IsNullOrEmpty(this.Text) && this.SelectionStart < this.Text.Length;
            if (textExistsAndValidPosition)
            {
                // Deleting at the sign only removes the sign.
                if (this.Text[this.SelectionStart].ToString() == "-")
                {
                    newText = this.Text.Replace("-", ""); ;
                    this.Negative = false;
                    base.Text = newText;
                    return;
                }
            }

            if (textExistsAndValidPosition)
            {
                // On the point, deletion steps past it to the first decimal.
                if (this.Text[this.SelectionStart].ToString() == ".")
                {
                    this.SelectionStart++;
                    saveSelectionPos = this.SelectionStart;
                }
            }

            if (textExistsAndValidPosition && Char.IsDigit(this.Text[this.SelectionStart]))
            {
                if (_DecimalPlaces > 0)
                {
                    int decimalIndex = this.Text.IndexOf(".");
                    if (decimalIndex == -1)
                    {
                        StringBuilder Decimal = new StringBuilder(this.Text + ".");
                        for (int i = 0; i < _DecimalPlaces; i++)
                        {
                            Decimal.Append("0");
                        }
                        base.Text = Decimal.ToString();
                        this.SelectionStart = saveSelectionPos;
                        this.SelectionLength = saveSelectionLength;
                        decimalIndex = this.Text.IndexOf(".");
                    }
                    if (decimalIndex != -1)
                    {
                        int selectedLength = this.SelectionLength;
                        // Left of the point, digits are removed up to the point. "12.34" with the
                        // caret at 0 gives "2.34".
                        if (this.SelectionStart < decimalIndex)
                        {
                            int deleteChars = Math.Min(deleteLength, decimalIndex - this.SelectionStart);
                            if (this.SelectionStart == 0)
                            {
                                newText = this.Text.Substring(deleteChars);
                                if (Negative)
                                {
                                    newText = "-" + newText;
                                    saveSelectionPos = saveSelectionPos + 1;
                                }
                                else if (!Negative)
                                {
                                    if (newText[0].ToString() == ".")
                                    {
                                        newText = "0" + newText;
                                        saveSelectionPos = saveSelectionPos + 1;
                                        saveSelectionLength = saveSelectionLength - 1;
                                    }
                                }
                            }
                            else
                            {
                                newText = this.Text.Substring(0, this.SelectionStart) + Text.Substring(this.SelectionStart + deleteChars);
                            }
                            base.Text = newText;
                            this.SelectionStart = saveSelectionPos;
                            deleteLength = saveSelectionLength;
                        }
                        // Right of the point, digits shift left and the decimals are refilled with
                        // zeros. "12.34" with the caret at 3 gives "12.40", and with "34" selected
                        // gives "12.00".
                        if ((this.SelectionStart + deleteLength) > (decimalIndex + 1))
                        {
                            int decimalChars = deleteLength;
                            if (this.SelectionStart <= decimalIndex)
                            {
                                decimalChars = this.SelectionStart + deleteLength - (decimalIndex + 1);
                            }
                            //Fix Automattic adding of 0 after ".".
                            int start = Math.Max(decimalIndex + 1, this.SelectionStart);
                            int decimalStart = Text.IndexOf(".");
                            if (decimalStart < decimalIndex)
                            {
                                start -= decimalIndex - decimalStart;
                            }
                            if (decimalChars < 2)
                            {
                                newText = this.Text.Substring(0, start) + Text.Substring(start + decimalChars, this.Text.Length - start - 1) + "0";
                            }
                            else
                            {
                                newText = this.Text.Substring(0, start) + "00";
                            }
                            if (Negative)
                            {
                                if (newText[1].ToString() == "." || newText[0].ToString() == ".") //If we delete the "2" in "-.2" this will handle it.
                                {
                                    newText = newText.Replace("-", "-0");
                                    this.SelectionStart = this.SelectionStart + 1;
                                    saveSelectionPos = saveSelectionPos + 1;
                                }
                            }
                            if (!Negative)
                            {
                                if (newText[0].ToString() == ".") //If you then backspace on the above mentioned, it will show "0.0"
                                {
                                    newText = "0" + newText;
                                    this.SelectionStart = this.SelectionStart + 1;
                                    saveSelectionPos = saveSelectionPos + 1;
                                }
                            }
                            //End Fix
                            this.Text = newText;
                            this.SelectionStart = saveSelectionPos;
                        }
                    }
                }
                else
                {
                    // With no decimals, deleting the last digit leaves "0", or "-0" for a negative
                    // entry. Text is assigned, so the value is parsed at once.
                    if (this.SelectionStart == (this.Text.Length - 1))
                    {
                        newText = Text.Substring(0, this.SelectionStart);
                        if (newText.Length == 0 && !this.Negative)
                        {
                            newText = "0";
                            saveSelectionPos = newText.Length;
                        }
                        else if (newText == "-" && this.Negative) //Special condition. If you enter a negative and a zero, "-0" appears.
                        {
                            newText = "-0";
                            saveSelectionPos = newText.Length;
                        }
                        this.Text = newText;
                        this.SelectionStart = saveSelectionPos;
                    }
                    else
                    {
                        newText = Text.Substring(0, SelectionStart) + Text.Substring(this.SelectionStart + deleteLength, Text.Length - this.SelectionStart - deleteLength);
                        this.Text = newText;
                        this.SelectionStart = saveSelectionPos;
                    }
                }//End else for _DecimalPlaces
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.ReadOnly || !this.Enabled)
                return base.ProcessCmdKey(ref msg, keyData);
            //Specific Control key's Event CallBacks
            if (keyData == (Keys.Control | Keys.E))
            {
                // While the dialog is open the EditMode setter refuses changes. The flag is
                // cleared before the result is applied so edit mode can then be entered.
                this.inExpressionEditor = true;
                DialogResult result = DialogResult.Cancel;
                using (ExpressionParserForm parser = new ExpressionParserForm(this))
                {
                    result = parser.ShowDialog();
                    this.inExpressionEditor = false;

                    if (result == DialogResult.OK)
                    {
                        Value = parser.ResultValue.Value;
                        // Not editing: entering edit mode formats and scales the new value.
                        // Already editing: the value is rendered, then stripped back to plain
                        // digits with the caret before the point.
                        if (!EditMode)
                        {
                            this.EditMode = true;
                        }
                        else
                        {
                            this.Render();
                            //Convert formatted text to unformatted.
                            Text = ReplaceAlphaCharacters(Text);
                            this.SelectionStart = this.Text.Length;
                            this.SelectionLength = 0;
                            if (DecimalPlaces > 0)
                            {
                                int dpIndex = this.Text.IndexOf(".");
                                if (dpIndex != -1)
                                {
                                    this.SelectionStart = dpIndex;
                                }
                            }
                            WindowsAPI.ShowCaret(this.Handle.ToInt32());
                        }
                    }
                }
            }
            if (keyData == (Keys.Control | Keys.M))
            {
                // Ctrl+M loads Minimum and Ctrl+Shift+M loads Maximum. In implied mode these are
                // the scaled bounds, matching the scaled value.
                Value = Minimum;
                return true;
            }
            else if (keyData == (Keys.Control | Keys.Shift | Keys.M))
            {
                Value = Maximum;
                return true;
            }
            else if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                // Enter and Tab parse the typed text before the key goes on to its default
                // handling.
                if (EditMode)
                {
                    SetValue();
                }
            }
                //Handle the Paste Function via Clipboard.
            else if (keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Tab))
            {
                // The second key combination is Shift+Insert: LButton, MButton, Back, Space and
                // Tab together give 45, the code of Keys.Insert.
                IDataObject iData = Clipboard.GetDataObject();
                string clipText = (string)(iData.GetData(DataFormats.Text));
                double o;
                // Clipboard text that isn't a number is ignored. Returning true keeps the TextBox
                // from pasting it as is. TryParse of null returns false, so a clipboard without
                // text is ignored too.
                if (!double.TryParse(clipText, out o))
                    return true;
                int pasteDecimalIndex = clipText.IndexOf('.');
                // A trailing point is dropped, so "12." pastes as "12".
                if ((pasteDecimalIndex > 0) && (pasteDecimalIndex == clipText.Length - 1))
                {
                    clipText = clipText.Substring(0, clipText.Length - 1);
                    pasteDecimalIndex = -1;
                }
                if (pasteDecimalIndex > 0)
                {
                    // Types without decimals take only the whole part, so "12.75" pastes as "12".
                    if ((this.DecimalPlaces == 0) || (this.InputType == NumEditType.Integer) || (this.InputType == NumEditType.Short) || (this.InputType == NumEditType.Long))
                    {
                        clipText = clipText.Substring(0, pasteDecimalIndex);
                        pasteDecimalIndex = -1;
                    }
                }
                if (pasteDecimalIndex >= 0)
                {
                    string leftPaste = string.Empty;
                    if (pasteDecimalIndex > 0)
                    {
                        leftPaste = clipText.Substring(0, pasteDecimalIndex);
                    }
                    string rightPaste = clipText.Substring(pasteDecimalIndex + 1, clipText.Length - (pasteDecimalIndex + 1));
                    // Pasted decimals are cut, not rounded, to DecimalPlaces. "1.2345" with 2
                    // places keeps "23".
                    if (rightPaste.Length > this.DecimalPlaces)
                    {
                        rightPaste = rightPaste.Substring(0, this.DecimalPlaces);
                    }
                    int leftDecimalIndex = this.Text.IndexOf('.');
                    // A paste with decimals is ignored when the box text has no point.
                    if (leftDecimalIndex == -1)
                    {
                        return true;
                    }
                    string newText = string.Empty;
                    if (!EditMode)
                    {
                        // Outside edit mode the paste replaces the whole entry: "3.5" with 2
                        // places becomes "3.50".
                        newText = leftPaste + "." + rightPaste.PadRight(DecimalPlaces, '0');
                    }
                    else if (this.SelectionStart <= leftDecimalIndex)
                    {
                        // Caret left of the point: the whole part is inserted at the caret, and
                        // existing whole digits after the selection are kept. Pasted decimals
                        // shorter than DecimalPlaces are followed by the existing decimals.
                        string rightRemainder = string.Empty;
                        if (rightPaste.Length < DecimalPlaces)
                        {
                            int rightRemainderIndex = Math.Max(this.SelectionStart + this.SelectionLength, leftDecimalIndex + 1);
                            rightRemainder = this.Text.Substring(rightRemainderIndex, Math.Max(0, this.Text.Length - rightRemainderIndex));
                        }
                        newText = Text.Substring(0, this.SelectionStart) + leftPaste +
                            this.Text.Substring(Math.Min(leftDecimalIndex, this.SelectionStart + this.SelectionLength),
                            leftDecimalIndex - Math.Min(leftDecimalIndex, this.SelectionStart + this.SelectionLength)) +
                            "." + StringTools.MakeExactLength(rightPaste + rightRemainder, DecimalPlaces, '0');
                    }
                    else
                    {
                        if (!GetPasteDecimalPartString(rightPaste, out newText))
                        {
                            return true;
                        }
                    }
                    // Assigning Text parses the result into Value.
                    this.Text = newText;
                    return true;
                }
                else
                {
                    string newText;
                    int leftDecimalIndex = this.Text.IndexOf('.');
                    if (!EditMode)
                    {
                        // Outside edit mode a whole-number paste replaces the entry padded with
                        // DecimalPlaces zeros, so "42" becomes "42.00".
                        newText = clipText + "." + ("".PadRight(DecimalPlaces, '0'));
                    }
                    else if ((this.SelectionStart <= leftDecimalIndex) || (leftDecimalIndex == -1))
                    {
                        // Left of the point, or with no point, the digits replace the selection.
                        newText = this.Text.Substring(0, this.SelectionStart) + clipText +
                                   this.Text.Substring(this.SelectionStart + this.SelectionLength, this.Text.Length - this.SelectionStart - this.SelectionLength);
                    }
                    else
                    {
                        // Right of the point the pasted digits go into the decimal part.
                        if (!GetPasteDecimalPartString(clipText, out newText))
                        {
                            return true;
                        }
                    }
                    this.Text = newText;
                    return true;
                }
            }

            //Left, Right, and PageDown PageUp support.
            if (EditMode)
            {
                //Ignore these keys for consistency or else the right and left gets out of sync on handling events.
                if (keyData == Keys.Next || keyData == Keys.Prior)
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private bool GetPasteDecimalPartString(string decimalPart, out string newText)
        {
            newText = string.Empty;
            int leftDecimalIndex = this.Text.IndexOf('.');
            string rightRemainder = string.Empty;
            if (this.SelectionLength > 0)
            {
                rightRemainder = Text.Substring(leftDecimalIndex + 1, Math.Max(0, this.SelectionStart - leftDecimalIndex - 1)) + decimalPart + this.Text.Substring(this.SelectionStart + this.SelectionLength, this.Text.Length - this.SelectionStart - this.SelectionLength);
            }
            else
            {
                if ((this.Text.Length - this.SelectionStart) == 0)
                {
                    return false; // cannot paste an entire decimal value since the cursor is at the very end
                }
                // Without a selection the pasted digits go in at the caret, and the decimals are
                // fitted to DecimalPlaces. "12.34" with the caret after the 3 and "7" pasted gives
                // "12.37".
                rightRemainder = this.Text.Substring(leftDecimalIndex + 1, Math.Max(0, this.SelectionStart - leftDecimalIndex - 1)) + decimalPart + this.Text.Substring(this.SelectionStart, this.Text.Length - this.SelectionStart - 1);
            }
            // The whole-number part before the point is kept.
            newText = this.Text.Substring(0, leftDecimalIndex) + "." + StringTools.MakeExactLength(rightRemainder, DecimalPlaces, PadType.Right, '0');
            return true;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            //Added to Handle the scenario where when it becomes negative, you cannot delete it back unless we press a key after.
            //We Ignore the -1*10 scenario		
            if (SelectionStart == 0 && Negative)
            {
                this.SelectionStart = 1;
                if (this.SelectionLength > 0)
                    this.SelectionLength--;
            }
        }


        protected override void OnTextChanged(EventArgs e)
        {
            // The flag is set at the end of OnKeyPress when the TextBox is left to insert the key.
            // The text change that follows then parses the result once.
            if (setValueOnNextChange)
            {
                setValueOnNextChange = false;
                SetValue();
            }
            //NOTE - TEXT CHANGED is currently called before onkeypress.
            //If we render that will undo any chanage.
            base.OnTextChanged(e);
        }

        /// <summary>
        /// To handle the user-entered inputs. This is a Merged version of Various EventHandlers.
        /// </summary>
        /// <param name="e">Event argument of the KeyPress Event</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            bool allowIfUnsecure = true;
            if (!EditMode && e.KeyChar == (char)Keys.Escape)
                allowIfUnsecure = false;
            if (!SecurityManager.HasAccess(SecurityItem, allowIfUnsecure))
            {
                e.Handled = true;
                return;
            }
            if (ReadOnly)
                return;
            // Space outside edit mode starts a new entry as a typed 0.
            if (!this.EditMode && e.KeyChar == (char)Keys.Space)
            {
                e.KeyChar = '0';
            }
			
            string newText = "";
            //Is it a Control Character?
            char intKeyAscii = e.KeyChar;
            bool isNextTextEditMode = false;
            if (!Char.IsControl(intKeyAscii))
            {
                //Is it a Digit or a Period or -
                if (((!Char.IsDigit(e.KeyChar)) && ((e.KeyChar.ToString() != "-") && ((e.KeyChar.ToString() != "+") && (e.KeyChar.ToString() != ".")))) || ((this.InputType == NumEditType.Integer || this.InputType == NumEditType.Short || this.InputType == NumEditType.Long) && ((intKeyAscii.ToString() == ".") && (this.impliedDecimalState != DecimalImpliedOptions.Implied))))
                {
                    // Only digits, signs and the point pass. A point is refused in whole-number
                    // types unless implied decimals are on, since implied mode runs the box as
                    // Integer and the point then ends the entry.
                    e.Handled = true;
                    return;
                }
                // In implied mode the point is not entered. The box switches back to Double, in
                // the same order as CommitControl, and the entry is committed. In a
                // BDataGridViewEdit the cell is marked dirty and the grid moves to the next cell.
                // Elsewhere the point acts like Enter.
                if (e.KeyChar.ToString().Equals(".") && (this.impliedDecimalState == DecimalImpliedOptions.Implied) && this.savedDecimals > 0)
                {
                    if (this.switchedType)
                    {
                        this.InputType = NumEditType.Double;
                        this.DecimalPlaces = this.savedDecimals;
                        this.switchedType = false;
                        this.Minimum /= System.Math.Pow(10, DecimalPlaces);
                        this.Maximum /= System.Math.Pow(10, DecimalPlaces);
                    }

					// We are modifying behavior on "." implied decimal press for the numberbox in a datagridview.  It will now commit data instead of additional "."
                    if(this.EditingControlDataGridView is BDataGridViewEdit)
					{
                        if (this.EditingControlDataGridView is BDataGridViewEdit)
                        {
                            BDataGridViewEdit dgvControl = this.EditingControlDataGridView as BDataGridViewEdit;
                            try
                            {
                                dgvControl.NotifyCurrentCellDirty(true);
                            }
                            catch (Exception)
                            { }
                            dgvControl.AdvanceToNextCell();
                            this.EditMode = false;
                        }
                        else
                        {
                            System.Windows.Forms.SendKeys.Send("{ENTER}");
                        }
					}
					else
					{
						this.hitEnter = true;
						e.Handled=true;
						this.EditMode= !this.EditMode;
						this.PaintControl();
						this.hitEnter = false;
					}					
                    e.Handled = true;
                    return;
                }
                // A point is refused when no decimals are allowed.
                if (e.KeyChar.ToString().Equals(".") && _DecimalPlaces == 0)
                {
                    e.Handled = true;
                    return;
                }
                if (e.KeyChar.ToString() == "-" || e.KeyChar.ToString() == "+")
                {
                    // Signs are refused when the range has no negatives.
                    if (Minimum >= 0)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                //Check to make sure the decimal value entered doesn't go over the decimal limit.
                if (Char.IsNumber(e.KeyChar))
                {
                    // A digit beyond the last decimal place is refused. With 2 places in "12.34",
                    // a caret at 5 is past 2 + 2.
                    int dpIndex = this.Text.IndexOf(".");
                    if ((dpIndex > 0) && (this.SelectionStart > dpIndex + this.DecimalPlaces))
                    {
                        e.Handled = true;
                        return;
                    }
                }

                // base.OnKeyPress raises KeyPress, so handlers can still mark the key handled
                // before the first-input logic runs.
                base.OnKeyPress(e);
                isNextTextEditMode = EditMode;
                // A key outside edit mode, or over a full selection, starts a new entry through
                // HandleFirstInput.
                if (!isNextTextEditMode || (this.SelectionLength == Text.Length && this.SelectionStart == 0))
                {
                    if (!e.Handled)
                    {
                        if (HandleFirstInput(e))
                            e.Handled = true;
                    }
                }
                // In edit mode, signs are applied by HandlePlusMinusKey rather than inserted.
                if (((e.KeyChar.ToString() == "-") || (e.KeyChar.ToString() == "+")) & isNextTextEditMode)
                {
                    HandlePlusMinusKey(e);
                    e.Handled = true;
                }
                // Strips formatting. Assigning Text also parses the value.
                Text = ReplaceAlphaCharacters(Text);
                if ((_DecimalPlaces > 0) && (!e.Handled))
                {
                    int FormatForImpliedDecimalIndex = Text.IndexOf(".");
                    // Typing the point where one exists moves the caret just past it. A selection
                    // spanning the point is replaced by it, and a lone point becomes "0.".
                    if (intKeyAscii.ToString() == ".")
                    {
                        if ((FormatForImpliedDecimalIndex) != -1)
                        {
                            EditMode = true;
                            PaintControl();
                            if (this.SelectionStart < FormatForImpliedDecimalIndex && (this.SelectionStart + this.SelectionLength > FormatForImpliedDecimalIndex))
                            {
                                if ((this.SelectionStart + this.SelectionLength) < Text.Length)
                                {
                                    newText = Text.Substring(0, this.SelectionStart) + e.KeyChar.ToString() + Text.Substring(this.SelectionStart + base.SelectionLength, this.Text.Length - (this.SelectionStart + base.SelectionLength));
                                }
                                else
                                {
                                    newText = Text.Substring(0, this.SelectionStart) + e.KeyChar.ToString();
                                }
                                if (newText == ".")
                                {
                                    base.Text = "0.";
                                }
                                else
                                {
                                    base.Text = newText;
                                }
                                FormatForImpliedDecimalIndex = this.Text.IndexOf(".");
                            }

                            this.SelectionStart = FormatForImpliedDecimalIndex + 1;
                            e.Handled = true;
                        }
                        else
                        {
                            newText = Text.Substring(0, this.SelectionStart) + e.KeyChar.ToString() + Text.Substring(this.SelectionStart + base.SelectionLength, this.Text.Length - (this.SelectionStart + base.SelectionLength));
                            base.Text = newText;
                            FormatForImpliedDecimalIndex = this.Text.IndexOf(".");
                            this.SelectionStart = FormatForImpliedDecimalIndex + 1;
                            e.Handled = true;
                        }
                    }
                    else if (FormatForImpliedDecimalIndex == -1)
                    {
                        // A digit with no point in the text first restores the point with
                        // DecimalPlaces zeros, keeping the caret.
                        StringBuilder Decimal = new StringBuilder(this.Text + ".");
                        for (int i = 0; i < _DecimalPlaces; i++)
                        {
                            Decimal.Append("0");
                        }
                        int start = this.SelectionStart;
                        int length = this.SelectionLength;
                        base.Text = Decimal.ToString();

                        FormatForImpliedDecimalIndex = this.Text.IndexOf(".");
                        this.SelectionStart = start;
                        this.SelectionLength = length;
                    }

                    //Reducing the decimal points to be kept within limits after pressing a number.
                    if (((this.SelectionStart) > FormatForImpliedDecimalIndex) & (((this.SelectionStart) + this.SelectionLength) != this.Text.Length) && (!e.Handled))
                    {
                        // Right of the point, the last decimal is dropped before the TextBox
                        // inserts the digit, so the count stays fixed. "12.30" with the caret just
                        // after the point and 5 typed becomes "12.53".
                        if (this.Text.Substring(FormatForImpliedDecimalIndex).Length >= _DecimalPlaces + 1)
                        {
                            if (this.SelectionLength == 0)
                                newText = Text.Substring(0, this.SelectionStart) + e.KeyChar.ToString() + Text.Substring(this.SelectionStart + base.SelectionLength, this.Text.Length - (this.SelectionStart) + base.SelectionLength - 1);
                            else
                                newText = Text.Substring(0, this.SelectionStart) + e.KeyChar.ToString() + Text.Substring(this.SelectionStart + base.SelectionLength);
                            int saveSelectionStart = this.SelectionStart;
                            if (this.SelectionLength == 0)
                                base.Text = Text.Substring(0, this.SelectionStart) + Text.Substring(this.SelectionStart + base.SelectionLength, this.Text.Length - (this.SelectionStart) + base.SelectionLength - 1);
                            else
                                base.Text = Text.Substring(0, this.SelectionStart) + Text.Substring(this.SelectionStart + base.SelectionLength);
                            this.SelectionStart = saveSelectionStart;
                        }
                    }
                    else if (this.Text.Substring(0, FormatForImpliedDecimalIndex) == "0")
                    {

                        // A leading 0 is replaced by the digit: "0.00" with 7 typed becomes
                        // "7.00", and "-0.00" becomes "-7.00".
                        if ((this.SelectionStart <= FormatForImpliedDecimalIndex) && (base.SelectionLength == 0))
                        {
                            base.Text = e.KeyChar.ToString() + Text.Substring(1, Text.Length - 1);
                            this.SelectionStart = 1;
                            e.Handled = true;
                        }
                    }
                    else if (this.Text.Length > 1 && FormatForImpliedDecimalIndex >= 1 && Text.Substring(0, 1) == "-" && Text.Substring(1, 1) == "0")
                    {
                        if ((this.SelectionStart <= FormatForImpliedDecimalIndex) && (base.SelectionLength == 0))
                        {
                            base.Text = "-" + e.KeyChar.ToString() + Text.Substring(2, Text.Length - 2);
                            this.SelectionStart = 2;
                            e.Handled = true;
                        }
                    }

                }
                // With no decimals, a lone "0" is replaced by the digit.
                if (_DecimalPlaces == 0 && this.Text == "0")
                {
                    base.Text = e.KeyChar.ToString();
                    this.SelectionStart = 1;
                    e.Handled = true;
                }
                if (!e.Handled)
                {
                    int FormatForImpliedDecimalIndex = this.Text.IndexOf(".");
                    // This occurs whenever we are selecting the range of text that should be replaced, but FormatForImpliedDecimalIndex is past the decimal index.
                    if ((this.SelectionStart < FormatForImpliedDecimalIndex) && ((this.SelectionStart + this.SelectionLength) > FormatForImpliedDecimalIndex))
                    {
                        // Then use the decimal point as where this range starts.
                        newText = Text.Substring(0, this.SelectionStart) + e.KeyChar.ToString() + "." + Text.Substring(this.SelectionStart + base.SelectionLength).PadRight(_DecimalPlaces,'0');
                        base.Text = newText;
                        FormatForImpliedDecimalIndex = this.Text.IndexOf(".");
                        this.SelectionStart = FormatForImpliedDecimalIndex;
                        e.Handled = true;
                    }
                    else
                    {
                        newText = Text.Substring(0, this.SelectionStart) + e.KeyChar.ToString() + Text.Substring(this.SelectionStart + base.SelectionLength);
                    }
                }
            }
            else
            {
                //This will render the entire text if the user hits escape or enter.
                if (intKeyAscii.ToString() == "\r")
                {
                    // Enter strips formatting before the key is processed.
                    Text = ReplaceAlphaCharacters(Text);
                }
                if (Control.ModifierKeys != Keys.Control)
                {
                    // Control characters, Backspace included, are swallowed unless Ctrl alone is
                    // held. OnKeyDown has already done the Backspace deletion, so the TextBox
                    // doesn't delete a second character.
                    e.Handled = true;
                }
                base.OnKeyPress(e);
            }
            // A key left to the TextBox is parsed on the following text change. SetValue also runs
            // now on the current text.
            if (e.Handled == false)
            {
                PaintControl();
                this.setValueOnNextChange = true;
            }
            SetValue();
        }


        #endregion//Overridden Methods

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            ControlTools.SetFontSize(this);
        }

        #region Rendering, Painting, and Event Handling Methods

        /// <summary>
        /// Renders the current value as a string and sets the selection rectangle accordingly
        /// </summary>
        protected virtual void Render()
        {
            // currentlyRendering stops the Text setter from parsing the rendered text back into
            // Value.
            currentlyRendering = true;
            this.PaintControl();

            int newSelectionStart = this.SelectionStart;
            int newSelectionLength = this.SelectionLength;
            //Convert formatted text to unformatted.
            string tempText = string.Format("{0}", this.Text).Replace("(","").Replace(")","");
            string prefix = this.GetPrefix();
            // When a prefix is about to be added, the selection moves right by its length to stay
            // on the same characters.
            if (prefix.HasValue() && !tempText.StartsWith(prefix))
            {
                newSelectionStart += prefix.Length;
            }
            if (Suffix.HasValue() && !tempText.EndsWith(Suffix))
            {
                newSelectionLength -= Suffix.Length;
            }
            //For some reason, newSelectionLength goes negative on first load
            if (newSelectionLength < 0)
            {
                newSelectionLength = 0;
            }
            // Commas are shown only when not editing or not focused, so edited text stays as plain
            // digits.
            bool hideNegativeOrPosIndicator = (!EditMode || !Focused);
            string textRender;
            if (switchedType)
                textRender = StringTools.RenderNumberText(_Value, true, this.savedDecimals, _UseComma && hideNegativeOrPosIndicator, prefix.HasValue(),
                    Suffix.HasValue(), Negative, prefix, Suffix);
            else
                textRender = StringTools.RenderNumberText(Value, true, DecimalPlaces, _UseComma && hideNegativeOrPosIndicator, prefix.HasValue(),
                    Suffix.HasValue(), Negative, prefix, Suffix);
            this.SelectionStart = newSelectionStart;
            this.SelectionLength = newSelectionLength;
            Text = textRender;
            currentlyRendering = false;
        }
        #endregion//Rendering, Painting, and Event Handling Methods

        #region Events
        /// <summary>
        /// Event will be raised whenever the value changes. Validation and Committing data should be done here.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Event that has access to event arguments for the new mode.
        /// </summary>
        public event EditModeChanging OnEditModeChanging;
        #endregion

        protected void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }


        #region IDataGridViewEditingControl Members


        #region IDataGridViewEditingControl Members

        /// <summary>
        /// Gets or sets the formatted value of the cell.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Object" /> that represents the formatted value of the cell or null if the cell is using the default value.
        /// </returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object EditingControlFormattedValue
        {
            get
            {
                // In implied mode the grid receives the value in real units: 1250 with 2 saved
                // decimals is rendered from 12.5 with 2 decimals.
                if (this.SwitchedTypeForImpliedDecimal)
                {
                    double dblText = this.Value / Math.Pow(10, this.savedDecimals);
                    return StringTools.RenderNumberText(dblText, true, this.savedDecimals, this._UseComma, this.UseDollarSign, this.Negative, "$");
                }
                return this.Text;
            }
            set
            {
                // Values other than strings are ignored.
                if (value is string)
                {
                    this.Text = (string)value;
                    SetValue();
                }
            }
        }

        /// <summary>
        /// Returns the formatted value of the cell.
        /// </summary>
        /// <param name="context">Checks the context of the Datagridview error. </param>
        /// <returns>
        /// An <see cref="T:System.Object" /> that represents the formatted value of the cell or null if the cell is using the default value.
        /// </returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        /// <summary>
        /// Applies the DataGridViewCellStyle to the control
        /// </summary>
        /// <param name="dataGridViewCellStyle">Datagridview cell style</param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            // The back colour follows the theme, not the cell style.
            this.BackColor = BControlColors.TextBoxBackColor;
        }

        int rowIndex = 0;
        /// <summary>
        /// Used by Datagridview. This gets or sets the row the BNumbertextbox will be created on.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),DefaultValue(0)]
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

        /// <summary>
        /// Gets or sets a value indicating whether this instance wants if DataggridView specific key is pressed
        /// </summary>
        /// <returns>
        /// true if the wants the <see cref="T:System.Windows.Forms.Keys"/> argument which is <see cref="System.Windows.Forms.Keys.KeyCode"/> 
        /// property key on Datagridview; otherwise, false.
        /// </returns>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // While editing, Enter and Escape are processed by this box through OnKeyDown, then
            // false lets the grid handle them too. All other keys stay with the box. In a
            // BDataGridViewEdit, a cell that fails ValidateCell skips the Enter processing.
            if (EditMode)
            {//Handle any keypress with possible navigation implications here for if we are behind in processing.
                KeyEventArgs e = new KeyEventArgs(key);

                switch (e.KeyCode & Keys.KeyCode)
                {
                    case Keys.Return:
                        if ((this.dataGridView != null) && (this.dataGridView is BDataGridViewEdit))
                        {
                            BDataGridViewEdit dgv = this.dataGridView as BDataGridViewEdit;
                            bool cancelEvent = false;
                            dgv.ValidateCell(dgv.CurrentCell.RowIndex, dgv.CurrentCell.ColumnIndex, this.EditingControlFormattedValue, true, ref cancelEvent);
                            if (cancelEvent)
                                return false;
                        }
                        this.OnKeyDown(e);
                        return false;
                    case Keys.Escape:
                        this.OnKeyDown(new KeyEventArgs(key));
                        return false;
                    default:
                        return true;
                }
            }
            else
            {
                // Outside edit mode, Enter, Home, End and the arrows go to the grid for
                // navigation.
                switch (key & Keys.KeyCode)
                {
                    case Keys.Return:
                    case Keys.End:
                    case Keys.Home:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Prepares a control as child control of DGV and specifies whether the control should select all its text.
        /// </summary>
        /// <param name="selectAll">
        /// Indicates whether the control should select all its test.
        /// </param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (this.DetachingControl)
                return;

            //This will ensure that on the grid the control will go into edit mode properly without having to hit enter.
            this.editFromDataGridView = true;
            if (!EditMode)
            {
                EditMode = true;
                PaintControl();
            }
            // Selecting all makes the next key start a new entry through HandleFirstInput.
            if (this.ValidGridKeyPress)
            {
                this.SelectionStart = 0;
                this.SelectionLength = this.Text.Length;
            }
        }

        /// <summary>
        /// Gets whether the Location will always change while editing control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        DataGridView dataGridView;
        /// <summary>
        /// Gets or sets the dataGridView that this control is associated with
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        [DefaultValue(null)]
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

        bool valueChanged = false;
        /// <summary>
        /// Gets or sets a Boolean value indicating whether the EditingControlFormattedValue 
        /// property has changed since the control was last painted.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        /// <summary>
        /// Gets the cursor used when the mouse pointer is over the hosted control's visible area.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        #endregion

        #endregion

        #region IThemedControl Members

        void IThemedControl.RefreshColors()
        {
            this.PaintControl();
        }

        #endregion

        #region Explicit Interface Members

        bool IControlEdit.Focus()
        {
            return this.Focus();
        }

        bool IReadOnly.ReadOnly
        {
            get { return this.ReadOnly; }
            set { this.ReadOnly = value; }
        }

        bool MelveTor.Interfaces.ControlInterfaces.IBTextBox.ReadOnly
        {
            get { return this.ReadOnly; }
            set { this.ReadOnly = value; }
        }

        bool MelveTor.Interfaces.ControlInterfaces.IBTextBox.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        #endregion
    }
}
