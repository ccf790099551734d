using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Dialog.Internal;
using TemplateProject;
using Xunit;

namespace CalleDor.LanbeLia.Start.Tests
{
    /// <summary>
    /// Items of the main window's designer reach their dialogs through its own wiring, with no database.
    /// </summary>
    public class MenuJobsTests
    {
        [Fact]
        public void ItemsOpenTheirDialogs()
        {
            using (TemplateProjectForm form = new TemplateProjectForm(new string[0]))
            {
                MainForm mainForm = form.Controls.OfType<MainForm>().Single();
                Assert.Equal(typeof(DefaultProgramSettingsGeneratorForm), DialogOpenedBy(mainForm, "createDefaultXMLFile"));
                Assert.Equal(typeof(ToastMessageSummary), DialogOpenedBy(mainForm, "tsbMessages"));
            }
        }

        /// <summary>Clicks the designer's item and closes the first dialog it opens; its type, or null when none opened.</summary>
        private static Type DialogOpenedBy(MainForm mainForm, string itemName)
        {
            ToolStripItem item = (ToolStripItem)typeof(MainForm).GetField(itemName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mainForm);
            Type opened = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog != null)
                    {
                        opened = dialog.GetType();
                        dialog.Close();
                    }
                };
                timer.Start();
                item.PerformClick();
            }
            return opened;
        }
    }
}
