using System;
using System.Reflection;
using statusServer;
using Xunit;

namespace RalmeVia.Tests
{
    public class StatusServerTests
    {
        /// <summary>
        /// The service's status server for unit 1 is read over loopback by the main window's
        /// StatusClient, as its status poll does.
        /// </summary>
        [Fact]
        public void MainWindowsStatusClientReadsWhatTheServiceSet()
        {
            StatusServerObjects.CreateStatusServer(1);
            StatusServerObjects.SetStatus(4, "Zipping: 50%");
            StatusServerObjects.SetStatus(-1, "FTP Complete at 10:00:00 AM");
            StatusServerObjects.SetDone(-1, true);

            // StatusClient is not public, so it is found and built by reflection; the true lets
            // Activator use a non-public constructor.
            Type clientType = typeof(IxroZa.MainForm).Assembly.GetType("IxroZa.StatusClient");
            object client = Activator.CreateInstance(clientType, true);
            Func<string, object[], object> call = (name, args) => clientType.GetMethod(name).Invoke(client, args);

            Assert.True((bool)call("CreateUnitConnection", new object[] { 1 }));
            Assert.Equal("Zipping: 50%", call("GetFTPStatus", new object[] { 1, 4 }));
            Assert.True((bool)call("IsDone", new object[] { 1, -1 }));
            // Only the entry that was marked done reports done; entry 4 was only given a status.
            Assert.False((bool)call("IsDone", new object[] { 1, 4 }));
        }
    }
}
