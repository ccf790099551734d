using System.IO;
using MelveTor.Settings;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    /// <summary>
    /// Settings are saved to an XML file and read back.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void WindowSettingsRoundTripThroughTheXmlFile()
        {
            // The file sits in a random folder that does not exist yet, so Save has to create the
            // folder. The last line removes the folder together with the file.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "WindowSettings.xml");
            var settings = new WindowsUserSettings { TreeViewWidth = 321, WindowPosMaximized = true, ReportWindowPosX = -7,
                UseMemoryFlush = true, DoInspectionTreeViewWidth = 250, AttachmentWindowPosX = 12, HelpVideoWindowPosWidth = 640 };

            SettingsManager<WindowsUserSettings>.Save(settings, file);
            WindowsUserSettings loaded = SettingsManager<WindowsUserSettings>.Load(file);

            // The XML element is named after the property, as the file holds it.
            Assert.Contains("<TreeViewWidth>321</TreeViewWidth>", File.ReadAllText(file));
            Assert.Equal(321, loaded.TreeViewWidth);
            Assert.True(loaded.WindowPosMaximized);
            // -7 checks that a negative window position keeps its sign through the file.
            Assert.Equal(-7, loaded.ReportWindowPosX);
            Assert.True(loaded.UseMemoryFlush);
            Assert.Equal(250, loaded.DoInspectionTreeViewWidth);
            Assert.Equal(12, loaded.AttachmentWindowPosX);
            Assert.Equal(640, loaded.HelpVideoWindowPosWidth);
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
