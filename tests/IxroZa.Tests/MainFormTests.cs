using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxroZa.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Starts the main window in a folder without FTPDB.mdb. The program's own message box is
        /// read and closed from a timer on the UI thread; the window then ends the program (Mono
        /// throws from the closed window's menu once Load has called Application.Exit).
        /// </summary>
        [Fact]
        public void StartWithoutDatabaseShowsTheMissingDatabaseMessage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "IxroZaTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string oldFolder = Directory.GetCurrentDirectory();
            string shownMessage = null;

            Thread ui = new Thread(() =>
            {
                try
                {
                    Directory.SetCurrentDirectory(folder);
                    System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 200 };
                    watcher.Tick += (sender, e) =>
                    {
                        foreach (Form form in Application.OpenForms)
                        {
                            if (form is MainForm)
                                continue;
                            // Mono draws the message box text itself from this field.
                            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            shownMessage = text != null ? (string)text.GetValue(form) : form.Text;
                            watcher.Stop();
                            form.Close();
                            return;
                        }
                    };
                    watcher.Start();
                    Application.Run(new MainForm());
                }
                catch (NullReferenceException)
                {
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            bool ended = ui.Join(TimeSpan.FromSeconds(60));
            Directory.SetCurrentDirectory(oldFolder);
            Directory.Delete(folder, true);

            Assert.True(ended, "the main window did not end after its message");
            Assert.Equal("Cannot find " + folder + "\\FTPDB.mdb", shownMessage);
        }
    }
}
