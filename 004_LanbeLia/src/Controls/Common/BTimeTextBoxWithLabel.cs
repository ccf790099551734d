using LanbeLia.Interfaces;
using System.Drawing.Design;
using System.Windows.Forms;
using LanbeLia.Controls.Base;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// This control allows the user to enter time values.
    /// 
    /// This control combines a BTimeTextBox with a BLabel on a TableLayoutPanel.
    /// </summary>
    public partial class BTimeTextBoxWithLabel : BBindableControlBase
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of BTimeTextBoxWithLabel.
        /// </summary>
        public BTimeTextBoxWithLabel()
        {
            // Required designer code.
            InitializeComponent();
        }

        #endregion

        #region Interface Methods and Properties

        /// <summary>
        /// Gets the embedded edit control.
        /// </summary>
        public override Control EditControl
        {
            // Returns the time box built in InitializeComponent, the same instance the label's
            // AssociatedControl points at.
            get { return this.bTimeTextBox1; }
        }

        /// <summary>
        /// Gets the associated label.
        /// </summary>
        public override BLabel AssociatedLabel
        {
            // Returns the label the designer pairs with the time box through the box's
            // AssociatedLabel, so both sides refer to each other.
            get { return this.bLabel1; }
        }

        #endregion
    }
}
