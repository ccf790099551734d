using System.Drawing;
using LanbeLia.Controls.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>BTablePicker's stacked layout without buttons below each table: the buttons sit in one row, None after All.</summary>
    public class BTablePickerTests
    {
        private class StackedPicker : BTablePicker
        {
            public override bool SideBySide { get { return false; } }
            public Rectangle DownBounds { get { return btnMoveToRightTable.Bounds; } }
            public Rectangle AllBounds { get { return btnAll.Bounds; } }
            public Rectangle NoneBounds { get { return btnNone.Bounds; } }
        }

        [Fact]
        public void StackedLayoutPlacesNoneAfterAll()
        {
            using (StackedPicker picker = new StackedPicker())
            {
                Assert.False(picker.NoneBounds.IntersectsWith(picker.DownBounds));
                Assert.Equal(picker.AllBounds.Right + 6, picker.NoneBounds.Left);
            }
        }
    }
}
