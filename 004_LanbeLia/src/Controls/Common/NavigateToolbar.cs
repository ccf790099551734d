using System;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Used in conjunction with notebook and controls to implement previous and next toolbar function.
    /// This control and all of its functionality is being phazed out.
    /// </summary>

    [Obsolete( "This control is being phazed out" )]
    public partial class NavigateToolbar : UserControl
    {
        public NavigateToolbar()
        {
            // Must run before any Show or record property is used, since those touch the strip
            // items.
            this.InitializeComponent();
        }
    }
}
