using System.Windows.Forms;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// The KeyPressArrowKeyEvent is used to give notice that an arrow key was pressed.
    /// </summary>
    /// <param name="gainedFocus">The Control that is about to receive focus after the key press was detected.</param>
    /// <param name="lostFocus">The control that is about to lose focus after the key press was detected.</param>
    /// <param name="keyCode">The Keys enum return the arrow key that was pressed.</param>
    /// <param name="Handled">Indicates whether the KeyEvemt was handled.</param>
    public delegate void KeyPressArrowKeyEvent(Control gainedFocus, Control lostFocus, Keys keyCode, ref bool Handled);
}
