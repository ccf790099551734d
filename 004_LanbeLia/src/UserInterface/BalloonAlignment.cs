/*
 * Eight balloon anchor points: four corners and four edge midpoints, with no centre.
 */
namespace LanbeLia.UserInterface
{
    public enum BalloonAlignment { TopLeft, TopMiddle, TopRight, LeftMiddle, RightMiddle, BottomLeft, BottomMiddle, BottomRight }
}
