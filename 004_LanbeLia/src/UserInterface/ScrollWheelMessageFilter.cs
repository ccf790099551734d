/*
 * Forwards mouse-wheel messages to the given control when the cursor is over it but none of its
 * leaf child controls has focus. The constructor hooks focus events on every leaf descendant
 * present at that time, and these keep one shared flag up to date. PreFilterMessage reads that
 * flag, whether the control (or its top-level form) can take focus, and where the cursor is. If
 * all checks pass, it resends the message to the control's handle and returns true so that normal
 * dispatch of the original message stops.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Implements a message filter used to check if the mouse wheel is scrolling
    /// </summary>
    internal class ScrollWheelMessageFilter : IMessageFilter
    {
        private Control control;

        /// <summary>
        /// Shared by all hooked leaves: any leaf gaining focus sets it and any leaf losing focus
        /// clears it.
        /// </summary>
        private bool controlHasFocus;

        private int WM_MOUSEWHEEL = 0x020A;

        public ScrollWheelMessageFilter(Control control)
        {
            this.control = control;
            AddFocusEvent(control);
        }

        /// <summary>
        /// Recurses through the control tree and hooks only controls with no children, so
        /// containers are descended into but get no handlers themselves.
        /// </summary>
        private void AddFocusEvent(Control parentControl)
        {
            foreach (Control control in parentControl.Controls)
            {
                if (control.Controls.Count == 0)
                {
                    control.GotFocus += control_GotFocus;
                    control.LostFocus += control_LostFocus;
                }
                else
                {
                    AddFocusEvent(control);
                }
            }
        }

        private void control_GotFocus(object sender, EventArgs e)
        {
            controlHasFocus = true;
        }

        private void control_LostFocus(object sender, EventArgs e)
        {
            controlHasFocus = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            bool canFocus = false;
            if (control.TopLevelControl == null)
            {
                canFocus = control.CanFocus;
            }
            else
            {
                canFocus = (control.TopLevelControl as Form).CanFocus;
            }
            

            if (m.Msg == WM_MOUSEWHEEL && canFocus && !controlHasFocus)
            {
                Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
                Point p = new Point();
                GetCursorPos(ref p);
                // The comparisons are strict, so the edges are excluded: with bounds.X 100 and
                // Width 50, only p.X from 101 to 149 passes.
                if (p.X > bounds.X && p.X < bounds.X + bounds.Width)
                {
                    if (p.Y > bounds.Y && p.Y < bounds.Y + bounds.Height)
                    {
                        // WParam and LParam are cut to 32 bits to fit the int parameters of this
                        // SendMessage declaration.
                        SendMessage(
                        control.Handle.ToInt32(), m.Msg, unchecked((int)m.WParam.ToInt64()), unchecked((int)m.LParam.ToInt64()));
                        return true;
                    }
                }
            }
            return false;
        }

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(ref Point lpPoint);

        [DllImport("User32.dll")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);
    }
}
