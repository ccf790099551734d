using System.Drawing;
using System.Drawing.Drawing2D;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Outlines of rectangles with rounded corners, for painting overlays.
    /// </summary>
    public static class RoundedRectangle
    {
        /// <summary>
        /// A closed path around the rectangle whose corners are quarter circles of the radius.
        /// </summary>
        public static GraphicsPath Create(Rectangle rectangle, int radius)
        {
            int diameter = radius * 2;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(rectangle.X, rectangle.Y, diameter, diameter, 180, 90);
            path.AddArc(rectangle.Right - diameter, rectangle.Y, diameter, diameter, 270, 90);
            path.AddArc(rectangle.Right - diameter, rectangle.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(rectangle.X, rectangle.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
