using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The separator line of the dialogs: where it lies and what it paints.</summary>
    public class BevelLineTests
    {
        private static Bitmap Render(BevelLine line)
        {
            // A white background makes both line colours differ from any unpainted pixel.
            line.BackColor = Color.White;
            Bitmap bitmap = new Bitmap(line.Width, line.Height);
            line.DrawToBitmap(bitmap, new Rectangle(0, 0, line.Width, line.Height));
            return bitmap;
        }

        [Fact]
        public void HorizontalLineRunsAcrossTheControl()
        {
            using (BevelLine line = new BevelLine { Angle = 90, Size = new Size(200, 2) })
            {
                Point start, end;
                line.GetLinePoints(out start, out end);
                Assert.Equal(new Point(0, 0), start);
                // Angle 90 is horizontal, running from (0, 0) to (Width - 1, 0) = (199, 0).
                Assert.Equal(new Point(199, 0), end);

                using (Bitmap bitmap = Render(line))
                {
                    Assert.Equal(SystemColors.ControlDark.ToArgb(), bitmap.GetPixel(100, 0).ToArgb());
                    // The dark line is on row 0, with the light line one pixel below it to give
                    // the bevel.
                    Assert.Equal(SystemColors.ControlLightLight.ToArgb(), bitmap.GetPixel(100, 1).ToArgb());
                }
            }
        }

        [Fact]
        public void UprightLineRunsDownTheControl()
        {
            using (BevelLine line = new BevelLine { Angle = 0, Size = new Size(2, 100) })
            {
                Point start, end;
                line.GetLinePoints(out start, out end);
                Assert.Equal(start.X, end.X);
                Assert.Equal(0, start.Y);
                // Angle 0 is upright. Its end is y = 98 = Height - 2, whereas the horizontal end
                // is Width - 1.
                Assert.Equal(98, end.Y);

                using (Bitmap bitmap = Render(line))
                {
                    Assert.Equal(SystemColors.ControlDark.ToArgb(), bitmap.GetPixel(0, 50).ToArgb());
                    Assert.Equal(SystemColors.ControlLightLight.ToArgb(), bitmap.GetPixel(1, 50).ToArgb());
                }
            }
        }

        [Fact]
        public void DocksLikeAnyControl()
        {
            using (Panel panel = new Panel { Size = new Size(300, 100) })
            using (BevelLine line = new BevelLine { Dock = DockStyle.Bottom })
            {
                panel.Controls.Add(line);
                panel.PerformLayout();
                // Docked at the bottom of a 300x100 panel, the line keeps a height of 2, so y =
                // 100 - 2 = 98.
                Assert.Equal(new Rectangle(0, 98, 300, 2), line.Bounds);
                Assert.False(line.TabStop);
            }
        }
    }
}
