/*
 * Icon choices for a balloon tip; None is zero, so the default shows no icon.
 */
namespace LanbeLia.UserInterface
{
    public enum BalloonTipIcon { None, Info, Warning, Error }
}
