using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Internal;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The program setup page: each group of buttons gets its header and its rows.</summary>
    public class ProgramSetupTests
    {
        [Fact]
        public void GroupWithSeveralRowsIsFollowedByTheNextGroupsHeader()
        {
            using (ProgramSetup setup = new ProgramSetup())
            {
                // The three "User Management" buttons each end a row, so that group fills rows 1
                // to 3 under its header on row 0. The "Miscellaneous" header therefore lands on
                // row 4, and that row is auto-sized.
                foreach (string text in new[] { "One...", "Two...", "Three..." })
                    setup.AdministrationTab.Buttons.Add(new ProgramSetupButton(text, text, "User Management") { EndOfRow = true });
                setup.AdministrationTab.Buttons.Add(new ProgramSetupButton("Four...", "Four", "Miscellaneous"));

                // The tab's table is built from the buttons here.
                setup.Refresh();

                TableLayoutPanel table = setup.Controls.Find("tpAdministration", true).Single().Controls.OfType<TableLayoutPanel>().Single();
                Control header = table.Controls.OfType<ProgramSetupCategoryHeader>().Single(h => h.CategoryText == "Miscellaneous");
                Assert.Equal(4, table.GetRow(header));
                Assert.Equal(SizeType.AutoSize, table.RowStyles[4].SizeType);
            }
        }
    }
}
