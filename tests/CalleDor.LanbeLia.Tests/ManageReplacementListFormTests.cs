using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Database.Conversion;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The replacement list form: its table list follows the "Show All" box.</summary>
    public class ManageReplacementListFormTests
    {
        [Fact]
        public void UntickingShowAllWithNoListedTablesKeepsEveryTable()
        {
            DataSet data = new DataSet();
            data.Tables.Add("People").Columns.Add("Name", typeof(string));
            // The replacement list has no rows, so no table is listed in it.
            DataTable replacementList = data.Tables.Add("ReplacementList");
            using (ManageReplacementListForm form = new ManageReplacementListForm(data, replacementList))
            {
                form.Show();
                // Find with true searches nested containers. Single fails if the name is missing
                // or repeated.
                CheckBox showAll = (CheckBox)form.Controls.Find("ckShowAllColumns", true).Single();
                showAll.Checked = true;
                showAll.Checked = false;
                ComboBox tables = (ComboBox)form.Controls.Find("cbTables", true).Single();
                // After ticking and unticking, the combo still holds People. The ReplacementList
                // table itself is not offered.
                Assert.Equal(new[] { "People" }, tables.Items.Cast<string>());
                form.Close();
            }
        }
    }
}
