using System.Drawing;
using LanbeLia.Controls.Common;
using MelveTor;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>BTablePicker: the stacked layout without buttons below each table puts the buttons in one row, None after All; columns of every type the program adds.</summary>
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

        /// <summary>The report pickers of the watermark and approval setups use these column types.</summary>
        [Fact]
        public void ReadOnlyAndSpecialColumnsCanBeAdded()
        {
            using (BTablePicker picker = new BTablePicker())
            {
                picker.AddColumn("ReportName", "Report Name", GridColumnTypes.Special, "reportName");
                picker.AddColumn("ReportTitle", "Report Title", GridColumnTypes.ReadOnly, "reportTitle");
            }
        }
    }
}
