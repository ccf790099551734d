using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Common;
using Telsavel.Administration.Forms;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Xunit;

namespace Telsavel.Administration.Tests
{
    public class AdministrationTests
    {
        /// <summary>
        /// Mono's Windows Forms hands the end of background work to the first UI thread of the
        /// process, so every window of these tests runs on that one thread.
        /// </summary>
        private static readonly BlockingCollection<Action> uiThreadWork = new BlockingCollection<Action>();

        static AdministrationTests()
        {
            var ui = new Thread(() => { foreach (Action work in uiThreadWork.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>
        /// Shows the window on the UI thread, runs the user's step once it is shown, and
        /// answers the program's modal dialogs from a timer: a GetValue prompt gets the next of
        /// the given answers, a message box is read and closed (Yes where it asks). Returns the
        /// messages shown.
        /// </summary>
        private static List<string> RunWindow(Func<Form> create, Action<Form> step, params string[] answers)
        {
            var messages = new List<string>();
            var answerQueue = new Queue<string>(answers);
            Exception error = null;
            var closed = new ManualResetEventSlim();
            uiThreadWork.Add(() =>
            {
                try
                {
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            if (dialog is GetValue prompt)
                            {
                                prompt.Value = answerQueue.Dequeue();
                                prompt.DialogResult = DialogResult.OK;
                            }
                            else if (dialog is BMessageBoxForm box)
                            {
                                messages.Add(box.Message);
                                box.DialogResult = box.Message.Contains("?") ? DialogResult.Yes : DialogResult.OK;
                            }
                        }
                    };
                    timer.Start();
                    Form window = create();
                    window.Shown += (sender, e) => window.BeginInvoke(new Action(() =>
                    {
                        step(window);
                        window.Close();
                    }));
                    // Mono posts a quit message for each message the last window's loop handled while
                    // it closed, and this loop would end at once on one left queued: let them through
                    // up to a message posted after them.
                    bool drained = false;
                    using (var marker = new Control())
                    {
                        marker.CreateControl();
                        marker.BeginInvoke(new Action(() => drained = true));
                        while (!drained)
                            Application.DoEvents();
                    }
                    Application.Run(window);
                    timer.Dispose();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                closed.Set();
            });
            Assert.True(closed.Wait(TimeSpan.FromSeconds(90)), "the window did not close");
            Assert.Null(error);
            return messages;
        }

        /// <summary>
        /// Started as the program starts, without arguments (one service per application, where
        /// Mono's missing service manager answers "not installed"), the main window makes the unit
        /// "Default" on a first start; renaming it and Add Unit each save UnitSettings.xml (the
        /// unit tab reloads the file before each change), and a new manager reads both units back,
        /// the added one with a row for every supported application.
        /// </summary>
        [Fact]
        public void UnitsAreSavedAndReadBack()
        {
            // The settings folder follows the user's configuration folder (under Mono, a part of its path).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            // Closing the window saves the settings with the certificate beside them, where the server host loads it.
            var messages = RunWindow(() => new MainForm(new string[0]), window =>
            {
                var unitName = (LinkLabel)window.Controls.Find("bLinkLabelUnitName", true).Single();
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(unitName, new object[] { new LinkLabelLinkClickedEventArgs(unitName.Links[0]) });
                var toolStrip = window.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single(strip => strip.Items.ContainsKey("tsbAdd"));
                toolStrip.Items["tsbAdd"].PerformClick();
            }, "Lansing", "Okemos");

            Assert.Empty(messages);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE), "TELSAVEL_Client.pfx")));
            using (var settings = new DotNetApplicationSettings())
            {
                Assert.True(new DotNetApplicationSettingsManager(settings).Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE).Success);
                Assert.Equal(new[] { "Lansing", "Okemos" }, settings.Unit.Select(unit => unit.UnitName).ToArray());
                var okemos = settings.Unit.Single(unit => unit.UnitName == "Okemos");
                Assert.Equal(DotNetApplicationSettingsManager.GetSupportedApplications().Select(app => (int)app).OrderBy(id => id),
                    okemos.GetApplicationSettingsRows().Select(row => row.ApplicationId).OrderBy(id => id));
            }
        }

        /// <summary>
        /// On a first start the site row is saved with the unit Default: a site setting saved on
        /// the Global Site Settings tab after a unit-tab change (each reloads the settings file)
        /// stays on that tab across the next one, and in the file.
        /// </summary>
        [Fact]
        public void SiteSettingIsKeptAcrossUnitTabChanges()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            bool notifyShown = false;
            RunWindow(() => new MainForm(new[] { "/RunInSingleServiceMode=true" }), window =>
            {
                var tabs = (TabControl)window.Controls.Find("tabControl1", true).Single();
                var unitName = (LinkLabel)window.Controls.Find("bLinkLabelUnitName", true).Single();
                var clickUnitName = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);
                clickUnitName.Invoke(unitName, new object[] { new LinkLabelLinkClickedEventArgs(unitName.Links[0]) });
                tabs.SelectedIndex = 1;
                var site = (Controls.GlobalSiteControl)window.Controls.Find("globalSiteControl1", true).Single();
                var notify = site.Controls.OfType<CheckBox>().Single(box => box.Text.StartsWith("Notify"));
                notify.Checked = true;
                site.Controls.OfType<Button>().Single(button => button.Text == "&Save").PerformClick();
                tabs.SelectedIndex = 0;
                clickUnitName.Invoke(unitName, new object[] { new LinkLabelLinkClickedEventArgs(unitName.Links[0]) });
                tabs.SelectedIndex = 1;
                notifyShown = site.RemoteSite.NotifyOnDynamicIpAddressChange && notify.Checked;
                tabs.SelectedIndex = 0;
            }, "Lansing", "Okemos");

            Assert.True(notifyShown);
            using (var settings = new DotNetApplicationSettings())
            {
                Assert.True(new DotNetApplicationSettingsManager(settings).Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE).Success);
                Assert.True(settings.RemoteSite.Single().NotifyOnDynamicIpAddressChange);
                Assert.Equal("Okemos", settings.Unit.Single().UnitName);
            }
        }

        /// <summary>
        /// Renaming a unit to the name of another unit with the same BS&A Online Unit ID is refused,
        /// and the file keeps both names.
        /// </summary>
        [Fact]
        public void RenamingAUnitToAnotherUnitsNameAndIdIsRefused()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            var messages = RunWindow(() => new MainForm(new string[0]), window =>
            {
                var click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);
                Action<string> clickLink = name =>
                {
                    var link = (LinkLabel)window.Controls.Find(name, true).Single();
                    click.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                };
                clickLink("bLinkLabelUnitName");
                clickLink("bLinkLabelUnitID");
                var toolStrip = window.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single(strip => strip.Items.ContainsKey("tsbAdd"));
                toolStrip.Items["tsbAdd"].PerformClick();
                clickLink("bLinkLabelUnitID");
                clickLink("bLinkLabelUnitName");
            }, "Lansing", "5", "Okemos", "5", "Lansing");

            Assert.Equal(new[] { "A unit with this Unit Name and BS&A Online Unit ID already exists." }, messages);
            using (var settings = new DotNetApplicationSettings())
            {
                Assert.True(new DotNetApplicationSettingsManager(settings).Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE).Success);
                Assert.Equal(new[] { "Lansing", "Okemos" }, settings.Unit.Select(unit => unit.UnitName).ToArray());
            }
        }

        /// <summary>
        /// The Dependencies link of a service that is not installed (under Mono, none is) tells so,
        /// and the window goes on.
        /// </summary>
        [Fact]
        public void DependenciesOfAServiceNotInstalledAreReported()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            Exception error = null;
            var messages = RunWindow(() => new MainForm(new string[0]), window =>
            {
                var service = (Controls.ServiceControllerControl)window.Controls.Find("telsavelServiceController", true).Single();
                var link = service.Controls.OfType<LinkLabel>().Single(label => label.Text == "Dependencies...");
                try
                {
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                }
                catch (TargetInvocationException ex)
                {
                    error = ex.InnerException;
                }
            });

            Assert.Null(error);
            Assert.Single(messages);
            Assert.StartsWith("Could not locate service:", messages[0]);
        }

        /// <summary>
        /// The e-mail settings' Test button sends the test mail through the SMTP server the dialog
        /// shows (a listener of the test on 127.0.0.1) and reports success.
        /// </summary>
        [Fact]
        public void TestMailGoesThroughTheSmtpServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new StringBuilder();
            Task server = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 127.0.0.1");
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        received.AppendLine(line);
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 end with .");
                            for (line = reader.ReadLine(); line != "."; line = reader.ReadLine())
                                received.AppendLine(line);
                        }
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
            });

            List<string> messages;
            using (var settings = new DotNetApplicationSettings())
            {
                var site = settings.RemoteSite.NewRemoteSiteRow();
                site.EmailSystemType = 2;
                site.EmailSMTPServer = "127.0.0.1";
                site.EmailSMTPPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                site.EmailSMTPFromAddress = "rts@lansing.example";
                settings.RemoteSite.AddRemoteSiteRow(site);
                messages = RunWindow(() => new EmailSetupDialog(site),
                    dialog => ((Button)dialog.Controls.Find("btnTestSettings", true).Single()).PerformClick(), "clerk@lansing.example");
            }
            listener.Stop();

            Assert.True(server.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { "Test Email Successfully Sent." }, messages);
            Assert.Contains("RCPT TO:<clerk@lansing.example>", received.ToString());
            Assert.Contains("Subject: BRALANOR Email Test", received.ToString());
        }
    }
}
