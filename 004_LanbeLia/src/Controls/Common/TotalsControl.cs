/*
 * A user control that shows a label and a numeric total side by side in a two-column table.
 * TotalAlignment chooses which column stretches. Right keeps the total in a fixed-width column at
 * the far end; Left auto-sizes the label and lets the total follow it. The alignment and width
 * setters, and control creation, all lead to UpdateControlLayout, which rewrites the column styles
 * and text alignment.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    public partial class TotalsControl : UserControl
    {
        /// <summary>
        /// Right is the first member, so it is the alignment a new control starts with.
        /// </summary>
        public enum TotalAlignmentType
        {
            Right,
            Left
        }

        #region " Properties "

        /// <summary>
        /// Width of the total field in pixels; it is applied only under Right alignment, where the
        /// field is not auto-sized.
        /// </summary>
        int _TotalFieldWidth = 50;

        TotalAlignmentType _TotalAlignment;
        [Category("_Total Settings")]
        [Description("Indicates if your totals will be right aligned or left aligned.")]
        public TotalAlignmentType TotalAlignment
        {
            get { return _TotalAlignment; }
            set
            {
                if (_TotalAlignment == value)
                    return;
                _TotalAlignment = value;
                UpdateControlLayout();
            }
        }

        /// <summary>
        /// Reads and writes the label's own text; there is no backing field.
        /// </summary>
        [Category("_Total Settings")]
        [Description("Indicates what text will be displayed next to the total value.")]
        public string TotalLabelText
        {
            get { return lbTotalLabel.Text; }
            set
            {
                if (lbTotalLabel.Text == value)
                    return;
                lbTotalLabel.Text = value;
            }
        }

        /// <summary>
        /// With Content serialization, the designer saves the inner field's properties instead of
        /// replacing the field itself.
        /// </summary>
        [Category("_Total Settings")]
        [Description("BReadOnlyNumberField label control that you can modify to how you want the data formatted."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BReadOnlyNumberField TotalField
        {
            get { return rtTotal; }
        }

        [Category("_Total Settings")]
        [Description("Indicates the width that will be used for the total numeric field.")]
        public int TotalFieldWidth
        {
            get { return _TotalFieldWidth; }
            set
            {
                if (_TotalFieldWidth == value)
                    return;
                _TotalFieldWidth = value;
                UpdateControlLayout();
            }
        }

        #endregion


        public TotalsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The layout is applied here because setting TotalAlignment to its default, Right, returns
        /// early and never lays out.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            UpdateControlLayout();
        }

        private void UpdateControlLayout()
        {
            switch (_TotalAlignment)
            {
                // Column 0 takes all spare width and column 1 auto-sizes around the fixed-width
                // total. At the designed 185-pixel width with a 50-pixel field, the label column
                // takes what is left.
                case TotalAlignmentType.Right:
                    tableLayoutPanel.ColumnStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanel.ColumnStyles[0].Width = 100;
                    tableLayoutPanel.ColumnStyles[1].SizeType = SizeType.AutoSize;

                    lbTotalLabel.TextAlign = ContentAlignment.MiddleRight;

                    rtTotal.TextAlign = ContentAlignment.MiddleRight;
                    rtTotal.AutoSize = false;
                    rtTotal.Width = _TotalFieldWidth;
                    break;
                // The roles are swapped: the label column auto-sizes, the total column fills the
                // rest, and the field sizes itself, so TotalFieldWidth is ignored.
                case TotalAlignmentType.Left:
                    tableLayoutPanel.ColumnStyles[0].SizeType = SizeType.AutoSize;
                    tableLayoutPanel.ColumnStyles[1].SizeType = SizeType.Percent;
                    tableLayoutPanel.ColumnStyles[1].Width = 100;

                    lbTotalLabel.TextAlign = ContentAlignment.MiddleLeft;

                    rtTotal.TextAlign = ContentAlignment.MiddleLeft;
                    rtTotal.AutoSize = true;
                    break;
                default:
                    break;
            }
        }

        
    }
}
