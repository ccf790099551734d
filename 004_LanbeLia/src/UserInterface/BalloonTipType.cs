/*
 * Three balloon kinds; MessageBalloon is zero, so it is the default value.
 */
namespace LanbeLia.UserInterface
{
    public enum BalloonTipType { MessageBalloon, HoverBalloon, EditBalloon }
}
