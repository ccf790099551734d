/*
 * Pairs a caption label with a text box in a two-column table and hands both to the bindable base
 * class through EditControl and AssociatedLabel. MaxLength and MultiLine read and write the inner
 * text box directly.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    public partial class BTextBoxWithLabel : BBindableControlBase
    {
        public override Control EditControl
        {
            get { return bTextBox1; }
        }

        public override BLabel AssociatedLabel
        {
            get { return bLabel1; }
        }

        [Category("_Custom Settings")]
        public int MaxLength
        {
            get { return bTextBox1.MaxLength; }
            set
            {
                // Setting a value equal to the current one returns early, so the inner text box is
                // left untouched.
                if (bTextBox1.MaxLength == value)
                {
                    return;
                }

                bTextBox1.MaxLength = value;
            }
        }

        [Category("_Custom Settings")]
        public bool MultiLine
        {
            get { return bTextBox1.Multiline; }
            set
            {
                if (bTextBox1.Multiline == value)
                {
                    return;
                }

                bTextBox1.Multiline = value;
            }
        }

        public BTextBoxWithLabel()
        {
            InitializeComponent();
        }
    }
}
