using System.IO;
using System.Xml.Serialization;
using MelveTor.Settings;
using MelveTor.Settings.Formats;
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
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "WindowSettings.xml");
            var settings = new WindowsUserSettings { TreeViewWidth = 321, WindowPosMaximized = true, ReportWindowPosX = -7,
                UseMemoryFlush = true, DoInspectionTreeViewWidth = 250, AttachmentWindowPosX = 12, HelpVideoWindowPosWidth = 640 };

            SettingsManager<WindowsUserSettings>.Save(settings, file);
            WindowsUserSettings loaded = SettingsManager<WindowsUserSettings>.Load(file);

            Assert.Contains("<TreeViewWidth>321</TreeViewWidth>", File.ReadAllText(file));
            Assert.Equal(321, loaded.TreeViewWidth);
            Assert.True(loaded.WindowPosMaximized);
            Assert.Equal(-7, loaded.ReportWindowPosX);
            Assert.True(loaded.UseMemoryFlush);
            Assert.Equal(250, loaded.DoInspectionTreeViewWidth);
            Assert.Equal(12, loaded.AttachmentWindowPosX);
            Assert.Equal(640, loaded.HelpVideoWindowPosWidth);
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void AReadOnlyGLFormatKeepsItsFormatThroughXml()
        {
            var format = new GLFormat { String = "FF-DDDD-AAA" };
            format.ReadOnly = true;
            var serializer = new XmlSerializer(typeof(GLFormat));
            var xml = new StringWriter();
            serializer.Serialize(xml, format);

            var loaded = (GLFormat)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal("FF-DDDD-AAA", loaded.String);
            Assert.Equal("00-0000-000", loaded.Mask);
            // a format saved while read-only, as the files hold it
            loaded = (GLFormat)serializer.Deserialize(new StringReader("<GLFormat><ReadOnly>true</ReadOnly><String>FF-DDDD-AAA</String></GLFormat>"));
            Assert.Equal("FF-DDDD-AAA", loaded.String);
        }
    }
}
