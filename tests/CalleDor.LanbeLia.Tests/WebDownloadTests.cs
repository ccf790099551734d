using System.Linq;
using System.Windows.Forms;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The download dialog: a download that cannot start ends the dialog as cancelled.</summary>
    public class WebDownloadTests
    {
        [Fact]
        public void DownloadThatCannotStartClosesTheDialogAsCancelled()
        {
            int ticks = 0;
            using (WebDownload download = new WebDownload("update.exe", System.IO.Path.GetTempFileName(), "no address/", false))
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The error message is answered; a dialog still open after 5 s is closed here.
                    foreach (BMessageBoxForm box in Application.OpenForms.OfType<BMessageBoxForm>().Where(f => f.Visible).ToList())
                        box.Close();
                    if (++ticks == 25 && download.Visible)
                        download.Close();
                };
                timer.Start();
                download.ShowDialog();
                Assert.True(download.cancelled, "a download that could not start is reported as done");
                Assert.True(ticks < 25, "the dialog stayed open after the download failed");
            }
        }
    }
}
