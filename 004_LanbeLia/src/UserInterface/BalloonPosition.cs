/*
 * Two balloon positioning modes; Absolute is zero, so it is the default.
 */
namespace LanbeLia.UserInterface
{
    public enum BalloonPosition { Absolute, Track }
}
