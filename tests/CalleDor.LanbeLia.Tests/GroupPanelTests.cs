using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The grouping panel: where its content lies under the header, and what its two header kinds paint.</summary>
    public class GroupPanelTests
    {
        [Fact]
        public void ContentLiesBelowTheHeaderInsideTheBorder()
        {
            using (GroupPanel panel = new GroupPanel { Size = new Size(200, 100), HeaderText = "Totals" })
            using (Label content = new Label { Dock = DockStyle.Fill })
            {
                panel.Controls.Add(content);
                // The border is 1 px and the header fills y 0–19. Content is 200 - 2 = 198 wide
                // and 100 - 20 - 1 = 79 high.
                Assert.Equal(new Rectangle(1, 20, 198, 79), content.Bounds);
                panel.ShowHeader = false;
                // With the header hidden, only the border remains: 100 - 2 = 98 high.
                Assert.Equal(new Rectangle(1, 1, 198, 98), content.Bounds);
                panel.ShowHeader = true;
                panel.HeaderText = string.Empty;
                // An empty header text takes no header band, the same as a hidden header.
                Assert.Equal(new Rectangle(1, 1, 198, 98), content.Bounds);
            }
        }

        [Fact]
        public void PanelBoxFillsItsHeaderBarAndGroupBoxDrawsItsBorderThroughTheHeaderText()
        {
            using (GroupPanel panel = new GroupPanel { Size = new Size(200, 100), HeaderText = "Totals", ContentColor = Color.White, BorderColor = Color.Blue, HeaderBackgroundColor = Color.Red })
            {
                panel.PanelType = GroupPanelType.PanelBox;
                using (Bitmap bitmap = Render(panel))
                {
                    // (190, 5) lies in the header bar, to the right of the text.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(190, 5).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(0, 50).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(100, 60).ToArgb());
                }

                panel.PanelType = GroupPanelType.GroupBox;
                int borderTop;
                using (Graphics g = panel.CreateGraphics())
                {
                    // In GroupBox mode the top border runs through the header at half its height.
                    borderTop = panel.GetHeaderBounds(g).Height / 2;
                }
                using (Bitmap bitmap = Render(panel))
                {
                    // Above the border line there is no header bar, only the content colour.
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(190, 0).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(190, borderTop).ToArgb());
                    // Five pixels below the border line lies inside the content.
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(190, 5 + borderTop).ToArgb());
                }
            }
        }

        private static Bitmap Render(GroupPanel panel)
        {
            Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
            return bitmap;
        }
    }
}
