/*
 * Records the wrapped control as the last focused control through ControlTools whenever it gains
 * focus. RemoveSubscriptions detaches that handler and drops the reference, after which BControl
 * returns null.
 */
using System;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public class BControlShared 
    {
        private Control _BControl;
        public Control BControl
        {
            get { return _BControl; }
        }

        public BControlShared(Control bControl)
        {
            _BControl = bControl;
            _BControl.GotFocus += new EventHandler(_BControl_GotFocus);
        }

        private void _BControl_GotFocus(object sender, EventArgs e)
        {
            ControlTools.SetMainControlLastFocusedControl(_BControl);
        }

        public void RemoveSubscriptions()
        {
            if (_BControl != null)
            {
                // A new delegate still removes the handler, because delegates with the same target
                // and method compare equal. A second call does nothing since the field is already
                // null.
                _BControl.GotFocus -= new EventHandler(_BControl_GotFocus);
                _BControl = null;
            }
        }

    }
}
