using System.Data;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialogs.Common;
using LanbeLia.Settings;
using MelveTor.Settings;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The update log's advanced editor reads back the entries it saved in the details.</summary>
    public class UpdateLogAdvancedTextEditorTests
    {
        [Fact]
        public void ReEditKeepsTheEntriesWhenAnEntryHoldsAnArrow()
        {
            WebUpdateDataSet saved = new WebUpdateDataSet();
            saved.UpdateSummary.AddUpdateSummaryRow("Renamed a field");
            // The entry holds "-->", the text that ends an HTML comment. The details carry the
            // saved data set inside a trailing comment, and the editor must still read the summary
            // back from it.
            saved.UpdateEntry.Rows.Add("Changes", "Owner Name --> Taxpayer Name");
            DataTable log = new DataTable();
            log.Columns.Add("details", typeof(string));
            log.Rows.Add("<table><tr><td>Owner Name --> Taxpayer Name</td></tr></table><!--" + saved.GetXml() + "-->");

            // The global settings are replaced by a fresh object and put back in finally, so later
            // tests see the old value.
            ApplicationDatabaseSettings settings = ApplicationGlobal.ApplicationDatabaseSettings;
            ApplicationGlobal.ApplicationDatabaseSettings = new ApplicationDatabaseSettings();
            try
            {
                // Not disposed: under Mono, disposing its grid while bound to rows throws.
                UpdateLogAdvancedTextEditor editor = new UpdateLogAdvancedTextEditor(log.Rows[0]);
                Assert.Equal("Renamed a field", editor.Controls.Find("tbChangeSummary", true)[0].Text);
            }
            finally
            {
                ApplicationGlobal.ApplicationDatabaseSettings = settings;
            }
        }
    }
}
