/*
 * Declares one callback type whose only argument is the sending BRALANORUserControl.
 */
namespace LanbeLia.Controls.Base
{
    public delegate void UserControlLoadEvent(BRALANORUserControl sender);
}
