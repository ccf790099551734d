using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using MelveTor;
using MelveTor.Tools;
using Telsavel.Objects.TelsavelServiceReference;
using Telsavel.ServerHost;
using Xunit;

namespace Telsavel.Objects.Tests
{
    /// <summary>
    /// The real-time service started as a console program, called through 009's client on loopback.
    /// </summary>
    [Collection("Telsavel")]
    public class TelsavelServiceTests
    {
        /// <summary>
        /// The fixture is shared through the "Telsavel" collection, so the tests run one after
        /// another against one hosted service; settings, units and the enabled flag carry over
        /// between them.
        /// </summary>
        private readonly TelsavelHostFixture host;
        private const int Assessing = (int)ApplicationType.Assessing;

        public TelsavelServiceTests(TelsavelHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void StartReadsTheSettingsLoadsThePluginAndListensOnTheSiteAddress()
        {
            // The combined errors become the failure message.
            Assert.True(host.StartResult.Success, host.StartResult.GetCombinedErrorString());
            Assert.True(host.Server.ApplicationManager.Applications.ContainsKey(ApplicationType.Assessing));
            using (var tcp = new TcpClient())
            {
                tcp.Connect("127.0.0.1", host.Port);
                Assert.True(tcp.Connected);
            }
        }

        [Fact]
        public void PingAndServiceInformationAnswer()
        {
            bool success;
            // -5004 is the ping, -5000 the service information, and -1 an id the service does not
            // know.
            TelsavelHostFixture.ReadAnswer(host.Client.ExecuteTelsavelCommand(TelsavelHostFixture.Unit, -5004), out success);
            Assert.True(success);

            var info = TelsavelHostFixture.ReadTable(host.Client.ExecuteTelsavelCommand(TelsavelHostFixture.Unit, -5000));
            // The version date is taken from the service assembly's file write time.
            Assert.Equal(File.GetLastWriteTime(typeof(TelsavelServer).Assembly.Location).ToDateString(), info.Rows[0]["versionDate"]);

            var answer = Encoding.ASCII.GetString(TelsavelHostFixture.ReadAnswer(host.Client.ExecuteTelsavelCommand(TelsavelHostFixture.Unit, -1), out success));
            Assert.False(success);
            Assert.Contains("function ID: -1", answer);
        }

        [Fact]
        public void DisabledUnitIsRefusedUntilEnabledAgain()
        {
            bool success;
            // -5003 disables the unit and -5002 enables it again; the test ends with the unit
            // enabled so that the tests after it are not refused.
            TelsavelHostFixture.ReadAnswer(host.Client.ExecuteTelsavelCommand(TelsavelHostFixture.Unit, -5003), out success);
            Assert.True(success);
            var refused = Encoding.ASCII.GetString(TelsavelHostFixture.ReadAnswer(host.Client.ExecuteCommand(TelsavelHostFixture.Unit, Assessing, 7, "clerk", null, null), out success));
            Assert.False(success);
            Assert.Equal("The Real Time Service is Disabled for this unit", refused);

            TelsavelHostFixture.ReadAnswer(host.Client.ExecuteTelsavelCommand(TelsavelHostFixture.Unit, -5002), out success);
            Assert.True(success);
            TelsavelHostFixture.ReadAnswer(host.Client.ExecuteCommand(TelsavelHostFixture.Unit, Assessing, 7, "clerk", null, null), out success);
            Assert.True(success);
        }

        [Fact]
        public void CommandRunsInThePluginWithTheUnitsConnection()
        {
            var input = TelsavelHostFixture.Input(Encoding.ASCII.GetBytes("parcel 12"));
            // The test plug-in echoes back the function id, the unit's database, the user and the
            // input as one row.
            var row = TelsavelHostFixture.ReadTable(host.Client.ExecuteCommand(TelsavelHostFixture.Unit, Assessing, 7, "clerk", null, input)).Rows[0];
            Assert.Equal(7, row["FunctionId"]);
            Assert.Equal("LansingDb", row["DatabaseName"]);
            Assert.Equal("clerk", row["IsUser"]);
            Assert.Equal("parcel 12", row["Input"]);

            bool success;
            // Tax is not in use for this unit, so the command is refused, naming the application
            // and the unit.
            var answer = Encoding.ASCII.GetString(TelsavelHostFixture.ReadAnswer(host.Client.ExecuteCommand(TelsavelHostFixture.Unit, (int)ApplicationType.Tax, 7, "clerk", null, input), out success));
            Assert.False(success);
            Assert.Equal("The 'Tax' application is not in use for 'Lansing'.", answer);
        }

        [Fact]
        public void StreamFormsOfTheCommand()
        {
            Stream stream = new MemoryStream(Encoding.ASCII.GetBytes("uploaded text"));
            // The stream is passed by ref and replaced by the answer stream.
            host.Client.ExecuteCommandWithStream(Assessing, 8, null, "clerk", TelsavelHostFixture.Unit, null, ref stream);
            Assert.Equal("uploaded text", TelsavelHostFixture.ReadTable(stream).Rows[0]["Input"]);

            var returned = host.Client.ExecuteCommandAndReturnStream(Assessing, 9, null, "clerk", TelsavelHostFixture.Unit, null);
            // Function 9 answers with its id and the unit's database name joined by a colon.
            Assert.Equal("9:LansingDb", new StreamReader(returned).ReadToEnd());
        }

        [Fact]
        public void AggregateCommandsReportEachApplicationsAnswer()
        {
            // The plug-in reads the database's version through the base class: with no SQL Server
            // here, its connection error is the application's answer.
            var versions = TelsavelHostFixture.ReadTable(host.Client.ExecuteAggregateCommand(TelsavelHostFixture.Unit, 0, -1001, "clerk", null, null, ErrorAction.Continue));
            // Each application's answer comes back as one row of an ApplicationResponse table.
            Assert.Equal("ApplicationResponse", versions.TableName);
            Assert.Equal(Assessing, versions.Rows[0]["ApplicationType"]);
            Assert.False((bool)versions.Rows[0]["Success"]);
            Assert.Equal("Assessing failed on command -1001.", versions.Rows[0]["Message"]);

            var search = new DataSet();
            var request = search.Tables.Add("Search");
            foreach (var column in new[] { "pageIndex", "pageSize", "searchType", "sortType" })
                request.Columns.Add(column, typeof(int));
            request.Columns.Add("shouldAggregate", typeof(bool));
            request.Columns.Add("compressResults", typeof(bool));
            request.Columns.Add("applicationsToUse");
            request.Columns.Add("searchText");
            // The values follow the column order above: four ints, two flags, then the application
            // list and the search text.
            request.Rows.Add(0, 10, 0, 0, true, false, "Assessing", "1 Main St");
            var input = TelsavelHostFixture.Input(search.Serialize(DataSetSerializationOption.IncludeSchema));
            var results = TelsavelHostFixture.ReadTable(host.Client.ExecuteAggregateCommand(TelsavelHostFixture.Unit, 0, -1000, "clerk", null, input, ErrorAction.Continue));
            Assert.Equal("ApplicationResponse", results.TableName);
            Assert.Equal("Searching is not supported by the Assessing application.", results.Rows[0]["Message"]);

            // With no application's results merged, the detail summary still answers with each failure.
            var detail = TelsavelHostFixture.ReadTable(host.Client.ExecuteAggregateCommand(TelsavelHostFixture.Unit, 0, -1002, "clerk", null, input, ErrorAction.Continue));
            Assert.Equal("ApplicationResponse", detail.TableName);
            Assert.False((bool)detail.Rows[0]["Success"]);
        }

        [Fact]
        public void RestartedServiceReadsTheSettingsAgain()
        {
            // The same settings are written again so the restart reads a file that holds the unit.
            host.WriteSettings(TelsavelHostFixture.Unit);
            host.Server.Stop();
            Assert.True(host.Server.Start().Success);
            Assert.Equal("LansingDb", TelsavelHostFixture.ReadTable(host.Client.ExecuteCommand(TelsavelHostFixture.Unit, Assessing, 7, "clerk", null, null)).Rows[0]["DatabaseName"]);
        }

        [Fact]
        public void UnknownUnitIsAnsweredByTheDefaultUnit()
        {
            // OnCustomCommand is not public, so it is reached by reflection; command 128 reloads
            // the units from the settings file.
            var refresh = typeof(TelsavelServer).GetMethod("OnCustomCommand", BindingFlags.Instance | BindingFlags.NonPublic);
            host.WriteSettings(TelsavelHostFixture.Unit, "Default");
            refresh.Invoke(host.Server, new object[] { 128 });
            try
            {
                // Holt is not in the file, so the Default unit answers.
                Assert.Equal("DefaultDb", TelsavelHostFixture.ReadTable(host.Client.ExecuteCommand("Holt", Assessing, 7, "clerk", null, null)).Rows[0]["DatabaseName"]);
            }
            finally
            {
                // A reload only adds units: the default unit is taken out again for the other tests.
                var units = host.Server.ApplicationManager.SiteInformation.UnitInfo;
                // Unit keys start with the unit name and a comma; ToList copies the keys so that
                // removing entries does not disturb the loop.
                foreach (var key in units.Keys.Where(k => k.StartsWith("Default,")).ToList())
                    units.Remove(key);
            }
        }

        [Fact]
        public void RefreshCommandReloadsTheUnits()
        {
            // With one unit loaded, every unit name reaches that unit.
            Assert.Equal("LansingDb", TelsavelHostFixture.ReadTable(host.Client.ExecuteCommand("Okemos", Assessing, 7, "clerk", null, null)).Rows[0]["DatabaseName"]);

            // The rewritten file holds both Lansing and Okemos.
            host.WriteSettings(TelsavelHostFixture.Unit, "Okemos");
            typeof(TelsavelServer).GetMethod("OnCustomCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host.Server, new object[] { 128 });

            Assert.Equal("OkemosDb", TelsavelHostFixture.ReadTable(host.Client.ExecuteCommand("Okemos", Assessing, 7, "clerk", null, null)).Rows[0]["DatabaseName"]);
            // Lansing still answers with its own database after the reload.
            Assert.Equal("LansingDb", TelsavelHostFixture.ReadTable(host.Client.ExecuteCommand(TelsavelHostFixture.Unit, Assessing, 7, "clerk", null, null)).Rows[0]["DatabaseName"]);
        }
    }
}
