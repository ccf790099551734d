/*
 * Lets the user build an arithmetic formula one token at a time from digit, sign, parenthesis,
 * point and configurable field buttons, and shows it as text in tbFormula. Each accepted token is
 * appended in step to three parallel lists: its text in formula, its length in lastLengths and a
 * one-letter kind in lastType ('D' digit, 'P' point, 'S' sign, 'L' and 'R' parentheses, 'F'
 * field). The enabled state of the button groups works as a state machine: each entry method sets
 * which groups may come next from the token just added, and SetParenEnabling and
 * SetDecimalEnabling can then only narrow the ')' and point buttons. Undo pops the last token and
 * UndoEnabling rebuilds the state from the new last token, while the Formula property converts the
 * lists to and from CalculatorFormulaSegment values. Keyboard input goes through the same guarded
 * methods as the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    [DefaultEvent("ButtonListRequested")]
    public partial class Calculator : LanbeLia.Controls.Base.BRALANORUserControl
    {
        /// <summary>
        /// Reading builds a new segment list from the token lists each time; assigning appends the
        /// given segments to the tokens already entered, because neither the lists nor tbFormula
        /// are cleared first.
        /// </summary>
        [Browsable(false)]
        public List<CalculatorFormulaSegment> Formula
        {
            get { return GetFormattedFormula(); }
            set { SetFormattedFormula(value); }
        }
        /// <summary>
        /// leftParenCount rises with each '(' and falls with each ')', and undo reverses both, so
        /// any nonzero value means the parentheses do not pair up; e.g. "(1+(2)" leaves 1.
        /// </summary>
        [Browsable(false)]
        public bool ParenthesesMismatched
        {
            get { return leftParenCount != 0; }
        }
        /// <summary>
        /// Only the last token is checked: true for an empty formula or one ending in a sign such
        /// as "3+", false otherwise, so parenthesis balance has to be checked separately through
        /// ParenthesesMismatched.
        /// </summary>
        [Browsable(false)]
        public bool InvalidFormula
        {
            get
            {
                if (lastType.Count == 0)
                    return true;
                if (lastType[lastType.Count - 1] == 'S')
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Setting the list calls LoadButtons, which adds one button per string to flpButtons;
        /// buttons made by an earlier assignment are not removed there.
        /// </summary>
        [Browsable(false)]
        public string[] ButtonList
        {
            get { return buttons; }
            set { buttons = value; LoadButtons(); }
        }
        /// <summary>
        /// Read only when LoadButtons creates buttons, so a new size applies to field buttons
        /// created after it is set, not to existing ones.
        /// </summary>
        public Size ButtonSize
        {
            get { return buttonSize; }
            set { buttonSize = value; }
        }
        /// <summary>
        /// Count of '(' tokens not yet matched by ')'; SetParenEnabling keeps ')' disabled while it
        /// is zero or below.
        /// </summary>
        private int leftParenCount;
        /// <summary>
        /// True once the number currently being typed contains a point; SetDecimalEnabling then
        /// keeps the point button disabled.
        /// </summary>
        private bool alreadyUsedDecimal;
        private string[] buttons;
        /// <summary>
        /// Text length of each token, so undo can cut exactly that many characters off tbFormula; a
        /// field button's whole caption goes in one step.
        /// </summary>
        private List<int> lastLengths = new List<int>();
        /// <summary>
        /// Kind letter of each token; the last entry decides which buttons are enabled after an
        /// entry, a load or an undo.
        /// </summary>
        private List<char> lastType = new List<char>();
        private List<string> formula = new List<string>();
        private Size buttonSize = new Size(50, 25);
        /// <summary>
        /// Holds whether Shift is down between its KeyDown and KeyUp, because the shifted symbols
        /// are matched by key value rather than by character.
        /// </summary>
        private bool shiftClicked;
        /// <summary>
        /// Start state: digits, fields and '(' keep their designer-enabled state, while signs,
        /// point and ')' are disabled, so a formula cannot begin with them. LoadButtons does
        /// nothing here since no list has been set yet.
        /// </summary>
        public Calculator()
        {
            InitializeComponent();
            gpSigns.Enabled = false;
            leftParenCount = 0;
            alreadyUsedDecimal = false;
            SetParenEnabling();
            btnDecimal.Enabled = false;
            LoadButtons();
        }
        private void LoadButtons()
        {
            if (buttons == null)
                return;
            foreach (string button in buttons)
            {
                Button btnFormula = new Button();
                btnFormula.Text = button;
                btnFormula.Size = buttonSize;
                btnFormula.Click += new System.EventHandler(this.button_Click);
                flpButtons.Controls.Add(btnFormula);
            }
        }
        /// <summary>
        /// Needs a non-empty lastType whose last entry is still the token just removed from the
        /// other two lists by btnUndoClicked. Removing ')' reopens a parenthesis and removing '('
        /// closes one, so leftParenCount is adjusted before the entry is popped. Example: "(1+2)"
        /// ends at count 0; undoing ')' raises it to 1 and, with a digit now last, ')' is enabled
        /// again.
        /// </summary>
        private void UndoEnabling()
        {
            int i = lastType.Count;
            if (lastType[i - 1] == 'R')
            {
                leftParenCount++;
                SetParenEnabling();
            }
            else if (lastType[i - 1] == 'L')
            {
                leftParenCount--;
                SetParenEnabling();
            }
            lastType.RemoveAt(i - 1);
            i--;
            // With nothing left, the control returns to its start state and skips the final
            // SetParenEnabling.
            if (i == 0)
            {
                gpDigits.Enabled = true;
                gpFields.Enabled = true;
                btnLeftParentheses.Enabled = true;
                btnRightParentheses.Enabled = false;
                gpSigns.Enabled = false;
                btnDecimal.Enabled = false;
                return;
            }
            // Applies the same rules as right after the new last token was entered; 'F' and any
            // other kind fall to the default branch.
            switch (lastType[i - 1])
            {
                case 'S':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = true;
                        btnLeftParentheses.Enabled = true;
                        btnRightParentheses.Enabled = false;
                        gpSigns.Enabled = false;
                        btnDecimal.Enabled = false;
                        break;
                    }
                case 'R':
                    {
                        gpDigits.Enabled = false;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = true;
                        gpSigns.Enabled = true;
                        btnDecimal.Enabled = false;
                        break;
                    }
                case 'L':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = true;
                        btnLeftParentheses.Enabled = true;
                        btnRightParentheses.Enabled = false;
                        gpSigns.Enabled = false;
                        btnDecimal.Enabled = false;
                        break;
                    }
                // A trailing digit may belong to a number that already has a point, so
                // CheckForDecimal rescans the run of digits and points to decide whether the point
                // button stays enabled.
                case 'D':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = true;
                        gpSigns.Enabled = true;
                        btnDecimal.Enabled = true;
                        CheckForDecimal();
                        break;
                    }
                // After a trailing point only digits are allowed, so the number must get a
                // fractional digit before a sign or parenthesis can follow.
                case 'P':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = false;
                        gpSigns.Enabled = false;
                        btnDecimal.Enabled = false;
                        break;
                    }
                default:
                    {
                        gpDigits.Enabled = false;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = true;
                        gpSigns.Enabled = true;
                        btnDecimal.Enabled = false;
                        break;
                    }
            }
            // Can only switch ')' off: it stays on when the case above enabled it, a '(' is still
            // open and the last token is not '('.
            SetParenEnabling();
        }
        /// <summary>
        /// Only narrows: it never enables a disabled ')' button, so callers set the tentative state
        /// first. Because of the &amp;&amp; order, lastType is read only when leftParenCount is
        /// positive and the button is on. Example: "(3" has count 1 and last 'D', so ')' stays
        /// enabled; after "(" alone the last kind is 'L', so it is turned off and "()" cannot be
        /// typed.
        /// </summary>
        public void SetParenEnabling()
        {
            if (leftParenCount > 0 && btnRightParentheses.Enabled == true && lastType[lastType.Count - 1] != 'L')
                btnRightParentheses.Enabled = true;
            else
                btnRightParentheses.Enabled = false;
        }
        /// <summary>
        /// Also only narrows: a point already used in the current number disables the button even
        /// if the caller has just enabled it.
        /// </summary>
        public void SetDecimalEnabling()
        {
            if (alreadyUsedDecimal == false && btnDecimal.Enabled == true)
                btnDecimal.Enabled = true;
            else
                btnDecimal.Enabled = false;
        }
        /// <summary>
        /// Walks backwards over the trailing run of 'D' and 'P' tokens, stopping at the first other
        /// kind, and sets alreadyUsedDecimal if a point occurs in that run. Example: "2+1.5" ends
        /// D, P, D, so the point is found; "1.5+45" stops at the sign after two digits and leaves
        /// it false.
        /// </summary>
        private void CheckForDecimal()
        {
            alreadyUsedDecimal = false;
            for (int i = lastType.Count - 1; i >= 0; i--)
            {
                if (lastType[i] != 'D' && lastType[i] != 'P')
                    break;
                if (lastType[i] == 'P')
                {
                    alreadyUsedDecimal = true;
                    break;
                }
            }
            SetDecimalEnabling();
        }
        /// <summary>
        /// Merges each run of consecutive digit and point tokens into one 'N' segment and emits
        /// every other token as its own segment of kind 'S', 'R' or 'L', or 'F' for anything else,
        /// numbering segments in order from 0. Example: tokens "1", ".", "5", "*", "(" become (0,
        /// "1.5", N), (1, "*", S), (2, "(", L).
        /// </summary>
        private List<CalculatorFormulaSegment> GetFormattedFormula()
        {
            List<CalculatorFormulaSegment> list = new List<CalculatorFormulaSegment>();
            string tempnumber = "";
            int lineNum = 0;
            for (int i = 0; i < lastType.Count; i++)
            {
                // Digits and points only extend the pending number; it is flushed when another
                // kind arrives or after the loop.
                if (lastType[i] == 'D' || lastType[i] == 'P')
                {
                    tempnumber += formula[i].ToString();
                }
                else if (tempnumber.Length > 0)
                {
                    // The pending number is emitted before the current token so segment order
                    // matches typing order.
                    CalculatorFormulaSegment cfs = new CalculatorFormulaSegment(lineNum, tempnumber, 'N');
                    lineNum++;
                    list.Add(cfs);
                    tempnumber = "";
                    char lastTypeValue = 'F';
                    if (lastType[i] == 'S' || lastType[i] == 'R' || lastType[i] == 'L')
                    {
                        lastTypeValue = lastType[i];
                    }
                    else
                    {
                        lastTypeValue = 'F';
                    }
                    cfs = new CalculatorFormulaSegment(lineNum, formula[i].ToString(), lastTypeValue);
                    lineNum++;
                    list.Add(cfs);
                }
                else
                {
                    char lastTypeValue = 'F';
                    if (lastType[i] == 'S' || lastType[i] == 'R' || lastType[i] == 'L')
                    {
                        lastTypeValue = lastType[i];
                    }
                    else
                    {
                        lastTypeValue = 'F';
                    }
                    CalculatorFormulaSegment cfs = new CalculatorFormulaSegment(lineNum, formula[i].ToString(), lastTypeValue);
                    lineNum++;
                    list.Add(cfs);
                }
            }
            // A formula ending in a number still has it pending, so it becomes the last segment
            // here.
            if (tempnumber.Length > 0)
            {
                CalculatorFormulaSegment cfs = new CalculatorFormulaSegment(lineNum, tempnumber, 'N');
                list.Add(cfs);
            }
            return list;
        }
        /// <summary>
        /// Replays the segments as tokens appended to the current lists and tbFormula, calling
        /// SetEnabling after each one so the buttons match the formula once loading ends. Unlike
        /// the entry methods it tests no enabled state, and a segment whose Type is none of N, S,
        /// R, L or F adds no token.
        /// </summary>
        private void SetFormattedFormula(List<CalculatorFormulaSegment> value)
        {
            foreach (CalculatorFormulaSegment cfs in value)
            {
                switch (cfs.Type)
                {
                    case 'N':
                        {
                            BreakDownNumber(cfs.FormulaValue);
                            break;
                        }
                    case 'S':
                        {
                            lastLengths.Add(1);
                            lastType.Add(cfs.Type);
                            formula.Add(cfs.FormulaValue);
                            tbFormula.Text += cfs.FormulaValue;
                            break;
                        }
                    case 'R':
                        {
                            lastLengths.Add(1);
                            lastType.Add(cfs.Type);
                            formula.Add(cfs.FormulaValue);
                            leftParenCount--;
                            tbFormula.Text += cfs.FormulaValue;
                            break;
                        }
                    case 'L':
                        {
                            lastLengths.Add(1);
                            lastType.Add(cfs.Type);
                            formula.Add(cfs.FormulaValue);
                            leftParenCount++;
                            tbFormula.Text += cfs.FormulaValue;
                            break;
                        }
                    case 'F':
                        {
                            // A field keeps its full length so one undo removes the whole field
                            // text, as with button_Click.
                            lastLengths.Add(cfs.FormulaValue.Length);
                            lastType.Add(cfs.Type);
                            formula.Add(cfs.FormulaValue);
                            tbFormula.Text += cfs.FormulaValue;
                            break;
                        }
                }
                SetEnabling();
            }
        }
        /// <summary>
        /// Splits a number into one token per character, 'P' for '.' and 'D' for anything else,
        /// each of length 1, the same form the digit and point buttons produce; e.g. "12.5" adds D,
        /// D, P, D.
        /// </summary>
        private void BreakDownNumber(string number)
        {
            char[] chars = number.ToCharArray();
            foreach (char c in chars)
            {
                if (c == '.')
                {
                    lastLengths.Add(1);
                    lastType.Add('P');
                    formula.Add(".");
                    tbFormula.Text += ".";
                }
                else
                {
                    lastLengths.Add(1);
                    lastType.Add('D');
                    formula.Add(c.ToString());
                    tbFormula.Text += c.ToString();
                }
            }
        }
        /// <summary>
        /// Derives the button state only from the last token, as needed after tokens are added
        /// without the entry methods. On an empty list it resets the counters and the sign, point
        /// and ')' buttons but leaves the other groups as they are. For a trailing digit
        /// CheckForDecimal recomputes alreadyUsedDecimal from the current number; the other kinds
        /// set it directly.
        /// </summary>
        private void SetEnabling()
        {
            if (lastType.Count == 0)
            {
                gpSigns.Enabled = false;
                leftParenCount = 0;
                alreadyUsedDecimal = false;
                SetParenEnabling();
                btnDecimal.Enabled = false;
                return;
            }
            switch (lastType[lastType.Count - 1])
            {
                case 'S':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = true;
                        btnLeftParentheses.Enabled = true;
                        btnRightParentheses.Enabled = false;
                        gpSigns.Enabled = false;
                        btnDecimal.Enabled = false;
                        alreadyUsedDecimal = false;
                        break;
                    }
                case 'R':
                    {
                        gpDigits.Enabled = false;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = true;
                        gpSigns.Enabled = true;
                        btnDecimal.Enabled = false;
                        alreadyUsedDecimal = false;
                        break;
                    }
                case 'L':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = true;
                        btnLeftParentheses.Enabled = true;
                        btnRightParentheses.Enabled = true;
                        gpSigns.Enabled = false;
                        btnDecimal.Enabled = false;
                        alreadyUsedDecimal = false;
                        break;
                    }
                case 'P':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = false;
                        gpSigns.Enabled = false;
                        btnDecimal.Enabled = false;
                        alreadyUsedDecimal = true;
                        break;
                    }
                case 'D':
                    {
                        gpDigits.Enabled = true;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = true;
                        btnDecimal.Enabled = true;
                        gpSigns.Enabled = true;
                        CheckForDecimal();
                        break;
                    }
                case 'F':
                    {
                        gpDigits.Enabled = false;
                        gpFields.Enabled = false;
                        btnLeftParentheses.Enabled = false;
                        btnRightParentheses.Enabled = true;
                        gpSigns.Enabled = true;
                        btnDecimal.Enabled = false;
                        alreadyUsedDecimal = false;
                        break;
                    }
            }
            // Narrowing runs last, after the case above has set the tentative state both helpers
            // depend on.
            SetParenEnabling();
            SetDecimalEnabling();
        }
        /// <summary>
        /// Being public, it can also be called from outside the control. The gpSigns.Enabled guard
        /// makes every route obey the same rule: a sign only follows a digit, ')' or field.
        /// Example: after "3" the signs are on, so "3+" is accepted, but a second "+" is ignored
        /// because the first turned the group off.
        /// </summary>
        public void SignClicked(string text)
        {
            if (gpSigns.Enabled == false)
                return;
            tbFormula.Text += text;
            lastLengths.Add(text.Length);
            formula.Add(text);
            lastType.Add('S');
            gpDigits.Enabled = true;
            gpFields.Enabled = true;
            btnLeftParentheses.Enabled = true;
            btnRightParentheses.Enabled = false;
            gpSigns.Enabled = false;
            btnDecimal.Enabled = false;
            // A sign ends the current number, so the next number may take its own point.
            alreadyUsedDecimal = false;
            SetParenEnabling();
            SetDecimalEnabling();
        }
        /// <summary>
        /// After ')' only a sign or another ')' may follow; leftParenCount drops by one, and
        /// SetParenEnabling turns ')' off again once every '(' is closed.
        /// </summary>
        private void RightParenthesesClicked()
        {
            if (btnRightParentheses.Enabled == false)
                return;
            tbFormula.Text += ")";
            lastLengths.Add(1);
            formula.Add(")");
            lastType.Add('R');
            gpDigits.Enabled = false;
            gpFields.Enabled = false;
            btnLeftParentheses.Enabled = false;
            btnRightParentheses.Enabled = true;
            gpSigns.Enabled = true;
            btnDecimal.Enabled = false;
            alreadyUsedDecimal = false;
            leftParenCount--;
            SetParenEnabling();
            SetDecimalEnabling();
        }
        /// <summary>
        /// '(' may be followed by a digit, a field or another '('; the ')' enabled here is switched
        /// off at once by SetParenEnabling because the last token is '('.
        /// </summary>
        private void LeftParenthesesClicked()
        {
            if (btnLeftParentheses.Enabled == false)
                return;
            tbFormula.Text += "(";
            lastLengths.Add(1);
            formula.Add("(");
            lastType.Add('L');
            gpDigits.Enabled = true;
            gpFields.Enabled = true;
            btnLeftParentheses.Enabled = true;
            btnRightParentheses.Enabled = true;
            gpSigns.Enabled = false;
            btnDecimal.Enabled = false;
            alreadyUsedDecimal = false;
            leftParenCount++;
            SetParenEnabling();
            SetDecimalEnabling();
        }
        /// <summary>
        /// A number holds at most one point: alreadyUsedDecimal stays true until a sign,
        /// parenthesis or field ends the number, and only digits are enabled next, so no
        /// SetParenEnabling call is needed.
        /// </summary>
        private void DecimalClicked()
        {
            if (btnDecimal.Enabled == false)
                return;
            tbFormula.Text += ".";
            lastLengths.Add(1);
            formula.Add(".");
            lastType.Add('P');
            gpDigits.Enabled = true;
            gpFields.Enabled = false;
            btnLeftParentheses.Enabled = false;
            btnRightParentheses.Enabled = false;
            gpSigns.Enabled = false;
            btnDecimal.Enabled = false;
            alreadyUsedDecimal = true;
            SetDecimalEnabling();
        }
        /// <summary>
        /// Digits enable the point button tentatively; SetDecimalEnabling turns it back off when
        /// the current number already has a point, since a digit does not reset alreadyUsedDecimal.
        /// Example: "1.2" then "3" keeps the point disabled.
        /// </summary>
        private void DigitClicked(string text)
        {
            if (gpDigits.Enabled == false)
                return;
            tbFormula.Text += text;
            lastLengths.Add(text.Length);
            formula.Add(text);
            lastType.Add('D');
            gpDigits.Enabled = true;
            gpFields.Enabled = false;
            btnLeftParentheses.Enabled = false;
            btnRightParentheses.Enabled = true;
            btnDecimal.Enabled = true;
            gpSigns.Enabled = true;
            SetParenEnabling();
            SetDecimalEnabling();
        }
        /// <summary>
        /// Does nothing on an empty formula. Otherwise it trims the last token's length from the
        /// end of tbFormula, e.g. 3 characters for a field button captioned "Tax", pops lastLengths
        /// and formula, and leaves lastType for UndoEnabling, which reads the removed kind before
        /// popping it.
        /// </summary>
        private void btnUndoClicked(object sender, EventArgs e)
        {
            if (lastLengths.Count <= 0)
                return;
            int i = lastLengths[lastLengths.Count - 1];
            tbFormula.Text = tbFormula.Text.Substring(0, tbFormula.Text.Length - i);
            lastLengths.RemoveAt(lastLengths.Count - 1);
            formula.RemoveAt(formula.Count - 1);
            UndoEnabling();
        }
        /// <summary>
        /// The clicked button's caption is the sign appended, so the sign buttons' Text values are
        /// what the formula receives.
        /// </summary>
        private void btnSignClicked(object sender, EventArgs e)
        {
            string text = (sender as Button).Text;
            SignClicked(text);
        }
        private void btnRightParentheses_Click(object sender, EventArgs e)
        {
            RightParenthesesClicked();
        }
        private void btnLeftParentheses_Click(object sender, EventArgs e)
        {
            LeftParenthesesClicked();
        }
        private void btnDecimal_Click(object sender, EventArgs e)
        {
            DecimalClicked();
        }
        /// <summary>
        /// The digit text likewise comes from the caption of the clicked button.
        /// </summary>
        private void btnDigitClicked(object sender, EventArgs e)
        {
            string text = (sender as Button).Text;
            DigitClicked(text);
        }
        /// <summary>
        /// Handles the field buttons made by LoadButtons; it has no enabled guard of its own and
        /// relies on a disabled gpFields also disabling flpButtons and the buttons inside it. A
        /// field acts as a complete operand: signs and ')' may follow, but not digits, fields or
        /// '('.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button btnFormula = sender as Button;
            tbFormula.Text += btnFormula.Text;
            lastLengths.Add(btnFormula.Text.Length);
            lastType.Add('F');
            formula.Add(btnFormula.Text);
            gpDigits.Enabled = false;
            gpFields.Enabled = false;
            btnLeftParentheses.Enabled = false;
            btnRightParentheses.Enabled = true;
            gpSigns.Enabled = true;
            btnDecimal.Enabled = false;
            alreadyUsedDecimal = false;
            SetParenEnabling();
            SetDecimalEnabling();
        }
        /// <summary>
        /// Maps key presses onto the same guarded methods as the buttons, so a key that is not
        /// allowed at that point is ignored. Branch order matters: with Shift held, key values 48,
        /// 56, 57 and 187 are taken as ')', '*', '(' and '+' before the plain branches below can
        /// read 48, 56 and 57 as the digits 0, 8 and 9. Numpad keys are matched by KeyCode. Shift
        /// itself only sets the flag.
        /// </summary>
        private void Calculator_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Add || (shiftClicked == true && e.KeyValue == 187))
                SignClicked("+");
            else if (e.KeyCode == Keys.Subtract || e.KeyValue == 189)
                SignClicked("-");
            else if (e.KeyCode == Keys.Multiply || (shiftClicked == true && e.KeyValue == 56))
                SignClicked("*");
            else if (e.KeyCode == Keys.Divide || e.KeyValue == 191)
                SignClicked("/");
            else if (shiftClicked == true && e.KeyValue == 48)
                RightParenthesesClicked();
            else if (shiftClicked == true && e.KeyValue == 57)
                LeftParenthesesClicked();
            else if (e.KeyCode == Keys.Decimal || e.KeyValue == 190)
                DecimalClicked();
            else if (e.KeyCode == Keys.NumPad0 || e.KeyValue == 48)
                DigitClicked("0");
            else if (e.KeyCode == Keys.NumPad1 || e.KeyValue == 49)
                DigitClicked("1");
            else if (e.KeyCode == Keys.NumPad2 || e.KeyValue == 50)
                DigitClicked("2");
            else if (e.KeyCode == Keys.NumPad3 || e.KeyValue == 51)
                DigitClicked("3");
            else if (e.KeyCode == Keys.NumPad4 || e.KeyValue == 52)
                DigitClicked("4");
            else if (e.KeyCode == Keys.NumPad5 || e.KeyValue == 53)
                DigitClicked("5");
            else if (e.KeyCode == Keys.NumPad6 || e.KeyValue == 54)
                DigitClicked("6");
            else if (e.KeyCode == Keys.NumPad7 || e.KeyValue == 55)
                DigitClicked("7");
            else if (e.KeyCode == Keys.NumPad8 || e.KeyValue == 56)
                DigitClicked("8");
            else if (e.KeyCode == Keys.NumPad9 || e.KeyValue == 57)
                DigitClicked("9");
            else if (e.KeyCode == Keys.ShiftKey)
                shiftClicked = true;
        }

        /// <summary>
        /// Clears the Shift flag that KeyDown sets, so later presses of 48, 56 or 57 are read as
        /// digits again.
        /// </summary>
        private void Calculator_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
                shiftClicked = false;
        }
    }
}
