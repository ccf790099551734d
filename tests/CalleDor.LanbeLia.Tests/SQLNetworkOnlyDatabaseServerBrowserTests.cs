using System.Linq;
using System.Windows.Forms;
using LanbeLia.Database;
using LanbeLia.Dialog;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The SQL Server browser: a server list that cannot be read is reported.</summary>
    public class SQLNetworkOnlyDatabaseServerBrowserTests
    {
        [Fact]
        public void AFailedServerListIsReportedInAMessage()
        {
            string message = null;
            int ticks = 0;
            using (SQLNetworkOnlyDatabaseServerBrowser browser = new SQLNetworkOnlyDatabaseServerBrowser())
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    BMessageBoxForm box = Application.OpenForms.OfType<BMessageBoxForm>().FirstOrDefault(f => f.Visible);
                    if (box != null)
                    {
                        message = box.Message;
                        box.Close();
                    }
                    // Any other form opened meanwhile is closed so it cannot hold up the dialog.
                    foreach (Form other in Application.OpenForms.OfType<Form>().Where(f => f != browser && !(f is BMessageBoxForm)).ToList())
                        other.Close();
                    // After 100 ticks, about 20 seconds at 200 ms, the browser is closed anyway so
                    // the test cannot hang. The message then stays null and the assert fails.
                    if (message != null || ++ticks > 100)
                        browser.Close();
                };
                timer.Start();
                browser.ShowDialog();
            }
            Assert.Equal("Error attempting to load SQL Servers.", message);
        }
    }
}
