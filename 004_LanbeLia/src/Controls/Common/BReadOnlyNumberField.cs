/*
 * A numeric read-only field that keeps a double Value and shows it as text built by
 * StringTools.RenderNumberText, with optional commas, a dollar sign and a decimal count. Render
 * builds the text from Value and then calls PaintControl, which colors the field black when it is
 * ReadOnly and otherwise by the sign of Value. Changes to the formatting flags, Value, Enabled and
 * Refresh all go through Render, which does nothing while painting is frozen or binding is
 * suspended. Text assigned from outside is reformatted when it parses as a double, but that does
 * not change Value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MelveTor.Tools;
using LanbeLia.UserInterface;
using LanbeLia.Tools;

namespace LanbeLia.Controls.Common
{
    public class BReadOnlyNumberField : BReadOnlyField
    {
        #region instance varables

        private bool _UseComma = false;
        private bool _UseDollarSign = false;
        private bool _UseSetDecimalCount = false;

        private int _DecimalPlaces = 0;

        private bool _overrideForeColorChanging = false;

        #endregion

        [Category("Behavior"), Description("Separate value with commas")]
        public bool UseComma
        {
            get { return _UseComma; }
            set
            {
                if (_UseComma == value) return;
                _UseComma = value;
                // Reformats the text at once with the new comma setting; UseDollarSign does the
                // same.
                Render();
            }
        }

        [Category("Behavior"), Description("Show Dollar Sign Prefix")]
        public bool UseDollarSign
        {
            get { return _UseDollarSign; }
            set
            {
                if (_UseDollarSign == value) return;
                _UseDollarSign = value;
                Render();
            }
        }

        [Category("Behavior"), Description("Set whether or not to actual use the DecimalCount")]
        public bool UseSetDecimalCount
        {
            get { return _UseSetDecimalCount; }
            set
            {
                if (_UseSetDecimalCount == value) return;
                // No render happens here; the new setting shows on the next Render.
                _UseSetDecimalCount = value;
            }
        }

        [Category("Behavior"), Description("Sets the allowed decimal places")]
        public int DecimalPlaces
        {
            get { return _DecimalPlaces; }
            set
            {
                if (_DecimalPlaces == value) return;
                _DecimalPlaces = value;
                // Renders immediately only while visible; otherwise the new count is used on the
                // next Render.
                if (this.Visible)
                {
                    Render();
                }
            }
        }

        [DefaultValue(false)]
        public bool OverrideForeColorChanging
        {
            get { return _overrideForeColorChanging; }
            set { _overrideForeColorChanging = value; }
        }

        [Category("Behavior"), Bindable(true), Description("Sets the Initial Value if not bound.")]
        public virtual double Value
        {
            get
            {
                // Rounds half away from zero, so with DecimalPlaces 0 a stored 2.5 reads as 3 and
                // -2.5 reads as -3; the stored value itself keeps full precision.
                if (UseSetDecimalCount)
                {
                    return Math.Round(_Value, _DecimalPlaces, MidpointRounding.AwayFromZero);
                }
                else
                {
                    return _Value;
                }
            }
            set
            {
                if (value.Equals(DBNull.Value)) value = 0;

                // Assigning the same value still re-renders, so the text and colors are rebuilt
                // even when a binding pushes an unchanged number.
                if (_Value == value)
                {
                    this.Render();
                    return;
                }

                _Value = value;
                Render();
            }
        }

        private double _Value = 0;

        #region .Net minimum public override stuff
        /// <summary>
        /// Backing field that is also pushed to the base Label, so alignment starts at TopRight.
        /// </summary>
        private ContentAlignment _TextAlign = ContentAlignment.TopRight;
        [System.ComponentModel.DefaultValue(ContentAlignment.TopRight)]
        public new ContentAlignment TextAlign
        {
            get { return _TextAlign; }
            set
            {
                _TextAlign = value;
                base.TextAlign = _TextAlign;
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Assignments made while binding is suspended are dropped entirely.
                if (ControlTools.IsBindingSuspended(this)) return;

                double test = 0;
                string valueToSet = value;
                // Any text assigned here that parses as a double is formatted again with
                // DecimalPlaces.
                if (double.TryParse(valueToSet, out test))
                {
                    valueToSet = StringTools.RenderNumberText(test, true, DecimalPlaces, UseComma, UseDollarSign, false);
                }

                // Text is written only when it differs, and an empty or null result is ignored, so
                // the previous text stays; non-numeric text is shown as given.
                if (this.Text != valueToSet)
                {
                    if (!string.IsNullOrEmpty(valueToSet))
                    {
                        base.Text = valueToSet;
                    }
                }
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// TextAlign and Size are set before InitializeComponent replaces the font with Tahoma 8.25
        /// point; the base constructor has already added its own context menu item.
        /// </summary>
        public BReadOnlyNumberField()
        {
            this.TextAlign = ContentAlignment.TopRight;

            this.Size = new Size(100, 13);
            InitializeComponent();

            DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, false);


        }

        #endregion

        #region More Overrides
        /// <summary>
        /// Base handling recolors and updates the associated label, then Render rebuilds the text
        /// and applies the sign-based colors.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            this.Render();
        }

        /// <summary>
        /// Text is rebuilt from Value before the base Refresh repaints, so a refresh always shows
        /// the current value.
        /// </summary>
        public override void Refresh()
        {
            Render();
            base.Refresh();
        }

        #endregion

        #region PaintControl Override

        /// <summary>
        /// Replaces the base color rules: the two override-with-default flags are not consulted,
        /// and BackColor always follows the parent color. The sign test uses the Value getter, so
        /// -0.004 with UseSetDecimalCount and 2 places rounds to zero and gets the positive color.
        /// </summary>
        public override void PaintControl()
        {
            if (!OverrideForeColorChanging)
            {
                if (ReadOnly)
                {
                    ForeColor = Color.Black;
                }
                else if (Value < 0)
                {
                    ForeColor = BControlColors.NumberBoxNegativeForeColor;
                }
                else
                {
                    ForeColor = BControlColors.NumberBoxPositiveForeColor;
                }
            }

            if (this.BackColor != ControlManager.FindParentControlColor(this))
            {
                this.BackColor = ControlManager.FindParentControlColor(this);
            }
        }
        #endregion

        #region Overrides

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            ControlTools.SetFontSize(this);
        }

        #endregion

        #region Render
        /// <summary>
        /// Applies the numbers a US currency format and applies a color to negative numbers
        /// </summary>
        internal protected void Render()
        {
            if (this.FreezePainting) return;
            if (ControlTools.IsBindingSuspended(this)) return;

            // With UseSetDecimalCount false and DecimalPlaces 0, the count passed on becomes 2; in
            // every other case DecimalPlaces is passed unchanged together with the flag.
            int dc = DecimalPlaces;
            if (UseSetDecimalCount == false && DecimalPlaces == 0)
            {
                dc = 2;
            }

            string a = StringTools.RenderNumberText(Value, UseSetDecimalCount, dc, UseComma, UseDollarSign, false);

            // Writing only when the text differs avoids needless text-change repaints.
            if (this.Text != a)
            {
                // The assignment goes to the base Label, so the text is not formatted again.
                base.Text = a;
            }

            // Colors are applied after the text so they match the value just shown.
            PaintControl();
        }
        #endregion
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BReadOnlyNumberField
            // 
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
