/*
 * A text box that evaluates arithmetic typed by the user and stores the result as a formatted
 * number. The first printable key goes to EnterEditMode, which replaces the shown text with that
 * key and starts editing; OnKeyPress then blocks letters while the expression is typed. On Return,
 * or before the base control commits, ProcessExpression sends the text through ScrubExpression and
 * the ExpParser/ExpEvaluator pair. It clamps the result to Minimum..Maximum and stores it in
 * Value, which raises ValueChanged and rewrites Text using GetFormat. PaintControl picks colours
 * from the control's state, and Negative reads the sign from the text on screen.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using LanbeLia.UserInterface;
using LanbeLia.Tools.ExpressionParser;

namespace LanbeLia.Controls.Common
{
    public class BCalcNumberBox : BTextBox
    {
        #region -- [ Variables and Constants ] --

        /// <summary>
        /// Number of digits appended to the format letter in GetFormat. Changing it does not
        /// reformat the current text; the new setting shows after the next OnUpdateText or
        /// ProcessExpression.
        /// </summary>
        protected int _DecimalPlaces = 0;
        protected bool _UseComma = true;
        /// <summary>
        /// Minimum and Maximum start at the full double range, so ProcessExpression clamps nothing
        /// until narrower bounds are set.
        /// </summary>
        protected double _Minimum = double.MinValue;
        protected double _Maximum = double.MaxValue;
        /// <summary>
        /// The committed number. Text can differ from it while the user is typing an expression.
        /// </summary>
        protected double _Value = 0;
        private bool _UseDollarSign = false;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region -- [ Properties ] --

        [DefaultValue(0)]
        public int DecimalPlaces
        {
            get {
                return _DecimalPlaces; 
            }
            set 
            {
                if (_DecimalPlaces == value)
                    return;

                _DecimalPlaces = value;
            }
        }

        [DefaultValue(true)]
        public bool UseComma
        {
            get { 
                return _UseComma; 
            }
            set 
            {
                if (_UseComma == value)
                    return;

                _UseComma = value;
            }
        }

        [DefaultValue(double.MinValue)]
        public double Minimum
        {
            get { 
                return _Minimum; 
            }
            set 
            {
                if (_Minimum == value)
                    return;

                _Minimum = value;
            }
        }

        [DefaultValue(double.MaxValue)]
        public double Maximum
        {
            get { 
                return _Maximum; 
            }
            set 
            {
                if (_Maximum == value)
                    return;

                _Maximum = value;
            }
        }

        [DefaultValue(0)]
        [Bindable(true)]
        public double Value
        {
            get { 
                return _Value; 
            }
            // Assigning the current value still reformats and repaints, which restores the display
            // after unfinished typing. When the value changes, ValueChanged fires before
            // OnUpdateText, so handlers see the new Value while Text may still show the old
            // string.
            set 
            {
                if (_Value == value)
                {
                    OnUpdateText();
                    PaintControl();
                    return;
                }

                _Value = value;
                OnValueChanged(this, new EventArgs());
                OnUpdateText();
                PaintControl();
            }
        }

        [DefaultValue(false)]
        public bool UseDollarSign
        {
            get { return _UseDollarSign; }
            set 
            {
                if (_UseDollarSign == value)
                    return;

                _UseDollarSign = value;
            }
        }

        #endregion

        #region -- [ Events and Handling Methods ] --

        public event EventHandler ValueChanged;

        /// <summary>
        /// Handlers run first and the text is then reformatted, so a change made through the Value
        /// setter formats the text twice.
        /// </summary>
        protected void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);

            OnUpdateText();
        }

        /// <summary>
        /// Example: Value 1234.5 with DecimalPlaces 2 and UseComma gives the format "n2" and the
        /// text "1,234.50" in a culture that uses commas for grouping.
        /// </summary>
        protected virtual void OnUpdateText()
        {
            Text = _Value.ToString(GetFormat());
        }

        #endregion

        #region -- [ Constructors ] --

        public BCalcNumberBox()
        {
            InitializeComponent();

            // Numbers are shown right-aligned, as in a spreadsheet cell.
            TextAlign = HorizontalAlignment.Right;
        }

        #endregion

        #region -- [ Control Paint Methods ] --

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Reads the displayed Text, not _Value, so during editing the colour follows what is
        /// typed. Commas are removed first, so "-1,250.00" parses as -1250 and gives true. Empty
        /// text, or text that fails to parse, counts as not negative.
        /// </summary>
        public bool Negative
        {
            get
            {
                if (string.IsNullOrEmpty(Text))
                    return false;

                string filteredText = Text.Replace(",", "");

                double tempValue = 0;
                if (double.TryParse(filteredText, out tempValue))
                {
                    if (tempValue < 0)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        #endregion

        #region -- Format --

        /// <summary>
        /// UseDollarSign takes precedence over UseComma. "C" is the .NET currency format, "n" adds
        /// group separators and "f" is fixed-point without grouping, so the default settings give
        /// "f0".
        /// </summary>
        public string GetFormat()
        {
            if (UseDollarSign)
                return "C" + DecimalPlaces.ToString();
            else if (UseComma)
                return "n" + DecimalPlaces.ToString();
            else
                return "f" + DecimalPlaces.ToString();
        }

        #endregion

        #region -- [ Paint Control ] --

        /// <summary>
        /// States are checked in priority order and each branch returns early: disabled, read-only,
        /// focused, no security access, then the normal state. Negative chooses the foreground
        /// colour only in the read-only unfocused, focused edit-mode and normal states.
        /// </summary>
        protected override void PaintControl()
        {
            if (!Enabled)
            {
                BackColor = BControlColors.DisabledBackColor;
                ForeColor = BControlColors.NumberBoxNegativeForeColor;

                return;
            }

            if (ReadOnly)
            {
                if (Focused)
                {
                    BackColor = BControlColors.ReadOnlyBackColorFocused;
                    ForeColor = BControlColors.SelectedForeColor;
                }
                else
                {
                    BackColor = BControlColors.ReadOnlyBackColor;

                    if (Negative)
                        ForeColor = BControlColors.ReadOnlyNumberBoxNegativeForeColor;
                    else
                        ForeColor = BControlColors.ReadOnlyNumberBoxPositiveForeColor;
                }
                return;
            }

            if (Focused)
            {
                if (EditMode)
                {
                    BackColor = BControlColors.EditModeColor;

                    if (Negative)
                        ForeColor = BControlColors.NumberBoxNegativeForeColor;
                    else
                        ForeColor = BControlColors.NumberBoxPositiveForeColor;
                }
                else
                {
                    BackColor = BControlColors.SelectedBackColor;
                    ForeColor = BControlColors.SelectedForeColor;
                }
                return;
            }


            // Reached only when the control is enabled, editable and unfocused, so a focused
            // control shows focus colours whatever its security access.
            if (!LanbeLia.Security.SecurityManager.HasAccess(SecurityItem))
            {
                BackColor = BControlColors.SecuredControlBackColor;
                ForeColor = BControlColors.SecuredControlForeColor;
                return;
            }

            // RequiredField affects only the background here; the foreground still follows the
            // sign.
            if (RequiredField)
                BackColor = BControlColors.RequiredTextBoxBackColor;
            else
                BackColor = BControlColors.NumberBoxBackColor;

            if (Negative)
                ForeColor = BControlColors.NumberBoxNegativeForeColor;
            else
                ForeColor = BControlColors.NumberBoxPositiveForeColor;
        }

        #endregion

        #region -- [ Control Events ] --

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Letters are swallowed, while digits, operators, parentheses, separators and control
            // keys pass through, so expressions can be typed but words cannot.
            if (char.IsLetter(e.KeyChar))
                e.Handled = true;

            if (!e.Handled)
                base.OnKeyPress(e);
        }

        /// <summary>
        /// Runs on the first key of an edit. It does nothing while already editing or when the key
        /// is a control character such as Backspace.
        /// </summary>
        public override void EnterEditMode(char keyChar)
        {
            if (EditMode)
                return;

            if (!char.IsControl(keyChar))
            {
                EditMode = true;
                // Covers the case where EditMode is still false after the assignment; then the
                // text is left untouched.
                if (!EditMode)
                    return;

                // We except the first keypress to start editing, so preselect the ALL the text ....
                SelectionStart = 0;
                SelectionLength = Text.Length;

                // Space empties the text for a fresh entry and sets _ignoreSpaceKey. In read-only
                // mode only the select-all above takes effect.
                if (keyChar == ' ')
                {
                    if (!ReadOnly)
                    {
                        Text = string.Empty;
                        SelectionStart = 0;
                        _ignoreSpaceKey = true;
                    }
                }
                else if (keyChar == '.')
                {
                    // A leading '.' starts a fraction: the text becomes "." with the caret after
                    // it.
                    if (!ReadOnly)
                    {
                        Text = keyChar.ToString();
                        SelectionStart = 1;
                    }
                }
                else
                {
                    // Any other printable key replaces the whole text, so pressing "5" over
                    // "1,200.00" leaves "5" with the caret after it.
                    Text = keyChar.ToString();
                    SelectionStart = 1;
                }

                // Ensure the paintcontrol method is called
                PaintControl();
            }
        }

        /// <summary>
        /// Every commit evaluates the text. ce is never cancelled here, so a bad expression resets
        /// the value to zero rather than blocking the commit.
        /// </summary>
        protected override void OnBeforeCommitControl(string previousText, CancelEventArgs ce)
        {
            ProcessExpression();
        }

        /// <summary>
        /// Empty or blank text becomes "0" and evaluates to zero. Otherwise the scrubbed text is
        /// evaluated, clamped, stored in Value and reformatted. Example: with Minimum 0, typing
        /// "5-8" evaluates to -3, which is clamped to 0 with a balloon warning.
        /// </summary>
        private void ProcessExpression()
        {
            try
            {
                //*******************************************************************
                // Ensure that 'empty' is really zero 
                //*******************************************************************
                if (string.IsNullOrEmpty(Text) || Text.Trim().Length<=0)
                    Text = "0";
 
                //*******************************************************************
                // Text contains an expression
                //*******************************************************************
                if (!string.IsNullOrEmpty(Text) && Text.Trim().Length > 0)
                {
                    // Ensure that the givin expression is acceptable to the api calculator
                    string scrubbedExpression = ScrubExpression();

                    IParser parser = new ExpParser();
                    ExpEvaluator evaluator = new ExpEvaluator(parser);
                    evaluator.SetExpression(scrubbedExpression);
                    double result = evaluator.Evaluate();

                    // A result below Minimum is clamped with a balloon at the top right. A result
                    // above Maximum is clamped with a balloon at the bottom right that names both
                    // bounds.
                    if (result < Minimum)
                    {
                        result = Minimum;
                        string body = "You must enter a value that is greater or equal to "
                            + Minimum.ToString(GetFormat()) + ".";
                        string title = "Invalid Value!";

                        BalloonTip balloonTip = BalloonTip.GetBallonTip();
                        balloonTip.Format(this, BalloonTipType.MessageBalloon, title, body,
                            BalloonAlignment.TopRight, BalloonTipIcon.Error);
                        balloonTip.Show();
                    }
                    else if (result > Maximum)
                    {
                        result = Maximum;
                        string body = "You must enter a value that is between "
                            + Minimum.ToString(GetFormat()) + " and "
                            + Maximum.ToString(GetFormat()) + ".";
                        string title = "Invalid Value!";

                        BalloonTip balloonTip = BalloonTip.GetBallonTip();
                        balloonTip.Format(this, BalloonTipType.MessageBalloon, title, body,
                            BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                        balloonTip.Show();
                    }

                    // Setting Value raises ValueChanged and formats the text. Text is then set
                    // again with the same format so the display matches even when the value did
                    // not change.
                    Value = result;
                    Text = Value.ToString(GetFormat());

                    PaintControl();
                }
            }
            catch (Exception ep)
            {
                // Any exception from scrubbing, parsing or evaluating ends here. Its message is
                // shown, and the value becomes zero without being checked against Minimum or
                // Maximum.
                string body = ep.Message;
                string title = "Invalid Expression!";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(this, BalloonTipType.MessageBalloon, title, body,
                    BalloonAlignment.TopRight, BalloonTipIcon.Error);
                balloonTip.Show();

                Value = 0;
                Text = Value.ToString(GetFormat());

                PaintControl();
            }
        }

        /// <summary>
        /// Turns displayed text back into a plain expression. Example: "+1,200" loses its commas to
        /// become "+1200", then loses the plus to become "1200".
        /// </summary>
        private string ScrubExpression()
        {
            string scrubbedExpression = Text.Replace(",", string.Empty);

            // A zero is placed before a leading minus, so "-5*2" becomes "0-5*2" and is read as a
            // subtraction.
            if (scrubbedExpression.StartsWith("-"))
                scrubbedExpression = "0" + scrubbedExpression;

            // "+1" does not work
            if (scrubbedExpression.StartsWith("+"))
                scrubbedExpression = scrubbedExpression.Substring(1); // chop off the +

            //******************************
            // remove any extra decimals
            //******************************
            scrubbedExpression = scrubbedExpression.Replace("$", "");
            // Replace works on pairs that do not overlap, so the loop repeats until no pair
            // remains: "1...5" becomes "1..5" and then "1.5".
            while (scrubbedExpression.Contains(".."))
                scrubbedExpression = scrubbedExpression.Replace("..", ".");


            return scrubbedExpression;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return is evaluated before the base handler runs, so base key handling sees the
            // formatted result.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
                ProcessExpression();

            base.OnKeyDown(e);
        }

        #endregion

        #region -- [ Designer generated code ] --

        /// <summary>
        /// Frees the container created in InitializeComponent before the base text box is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
