/*
 * Two ways to present a message: a message box or a balloon tip.
 */
namespace LanbeLia.Security
{
    public enum MessageType
    {
        MessageBox,
        BalloonTip
    }
}
