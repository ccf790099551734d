/*
 * Axis choice for centering: horizontal, vertical, or both at once.
 */
namespace LanbeLia.UserInterface
{
    public enum CenterStyle { Horizontal, Vertical, Both }
}
