using System.Windows.Forms;
using LanbeLia.Controls.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The asterisk cells read their asterisk flag from the grid's row, and must still give their value in an ordinary grid.</summary>
    public class DataGridViewAsteriskCellTests
    {
        [Fact]
        public void AsteriskCellsGiveTheirValueInAnOrdinaryGrid()
        {
            using (DataGridView grid = new DataGridView())
            {
                // None of the rows holds a "flag" value, so the asterisk lookup finds nothing and
                // Value must still work.
                grid.Columns.Add(new DataGridViewBAsteriskLinkLabelColumn { Name = "link", AsteriskDataPropertyName = "flag" });
                grid.Columns.Add(new DataGridViewBAsteriskNumberBoxColumn { Name = "number", AsteriskDataPropertyName = "flag" });
                grid.Columns.Add(new DataGridViewBAsteriskTextBoxColumn { Name = "text", AsteriskDataPropertyName = "flag" });
                grid.Columns.Add("plain1", "plain1");
                grid.Columns.Add("plain2", "plain2");
                grid.Columns.Add("plain3", "plain3");
                // Values go in column order: link, number and text, then the three plain columns.
                grid.Rows.Add("a", 2.0, "c", "x", "y", "z");

                Assert.Equal("a", grid.Rows[0].Cells["link"].Value);
                Assert.Equal(2.0, grid.Rows[0].Cells["number"].Value);
                Assert.Equal("c", grid.Rows[0].Cells["text"].Value);

                // Cells made without a column, placed in ordinary columns.
                grid.Rows[0].Cells["plain1"] = new DataGridViewBAsteriskLinkLabelCell { Value = "x" };
                grid.Rows[0].Cells["plain2"] = new DataGridViewBAsteriskNumberBoxCell { Value = 5.0 };
                grid.Rows[0].Cells["plain3"] = new DataGridViewBAsteriskTextBoxCell { Value = "z" };
                // These cells have no asterisk column of their own to name the flag property.
                // Their Value must still give what was set.
                Assert.Equal("x", grid.Rows[0].Cells["plain1"].Value);
                Assert.Equal(5.0, grid.Rows[0].Cells["plain2"].Value);
                Assert.Equal("z", grid.Rows[0].Cells["plain3"].Value);
            }
        }
    }
}
