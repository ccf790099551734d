using System.Drawing.Design;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Defines a field that combines the functionality of labels and textboxes to allow a record's associated label the ability to show in audmins properly.
    /// 
    /// This control combines a BReadOnlyField with a BLabel on a TableLayoutPanel.
    /// </summary>
    public partial class BReadOnlyFieldWithLabel : BBindableControlBase
    {
        #region Constructors


        /// <summary>
        /// Creates a new instance of BReadOnlyFieldWithLabel.
        /// </summary>
        public BReadOnlyFieldWithLabel()
        {
            // Required designer code.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Make sure we have no tabstop.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Set after base creation so it overrides any earlier TabStop value. The wrapper
            // itself is then skipped when tabbing.
            this.TabStop = false;
        }
    }
}
