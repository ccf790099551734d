using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Internal;
using LanbeLia.Reporting;
using LanbeLia.Settings;
using MelveTor.Settings;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The report watermark settings: the checks on the chosen image file when saving.</summary>
    public class ReportWatermarkSetupTests
    {
        [Fact]
        public void ALocalFileWithANetworkDatabaseAsksBeforeSaving()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (Bitmap bitmap = new Bitmap(4, 4))
                bitmap.Save(file);
            ApplicationGlobal.ApplicationSettings = new ApplicationSettings();
            ApplicationGlobal.ReportManager = new ReportManager();
            ApplicationGlobal.DatabaseSettings = new DatabaseSettings { DatabaseConfigurationType = DatabaseConfigurationType.Custom };
            string warning = null;
            try
            {
                using (ReportWatermarkSetup form = new ReportWatermarkSetup())
                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        BMessageBoxForm box = Application.OpenForms.OfType<BMessageBoxForm>().FirstOrDefault(f => f.Visible);
                        if (box != null)
                        {
                            warning = box.Message;
                            box.Close();
                        }
                    };
                    timer.Start();
                    form.Controls.Find("tbWatermarkImageFile", true)[0].Text = file;
                    Assert.False(form.OnSaveClick());
                }
            }
            finally
            {
                File.Delete(file);
            }
            Assert.StartsWith("The specified file is located on a local drive", warning);
        }
    }
}
