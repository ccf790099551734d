using System.Windows.Forms;
using LanbeLia.UserInterface;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>Moving to a grid row: a row already in view with a hidden or unset column still gets a current cell.</summary>
    public class ControlManagerTests
    {
        [Fact]
        public void GotoRowOnAVisibleRowSkipsAHiddenOrUnsetColumn()
        {
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add("hidden", "Hidden");
                grid.Columns.Add("shown", "Shown");
                grid.Columns[0].Visible = false;
                grid.Rows.Add(3);
                form.Controls.Add(grid);
                form.Show();

                ControlManager.GotoRow(grid, 2, 0);
                Assert.Equal(2, grid.CurrentCell.RowIndex);
                Assert.Equal(1, grid.CurrentCell.ColumnIndex);

                ControlManager.GotoRow(grid, 1, -1);
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.Equal(1, grid.CurrentCell.ColumnIndex);
            }
        }
    }
}
