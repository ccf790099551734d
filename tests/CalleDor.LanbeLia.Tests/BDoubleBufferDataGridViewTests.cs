using LanbeLia.Controls.Internal;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>BDoubleBufferDataGridView.DeleteRow with DeletionPrompt off deletes the row without asking.</summary>
    public class BDoubleBufferDataGridViewTests
    {
        [Fact]
        public void DeleteRowWithoutPromptDeletesTheRow()
        {
            using (BDoubleBufferDataGridView grid = new BDoubleBufferDataGridView { AllowUserToAddRows = false, DeletionPrompt = false })
            {
                grid.Columns.Add("name", "Name");
                grid.Rows.Add("a");
                grid.Rows.Add("b");

                grid.DeleteRow(0);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("b", grid.Rows[0].Cells[0].Value);
            }
        }
    }
}
