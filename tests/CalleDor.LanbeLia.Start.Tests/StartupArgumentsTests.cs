using System.Linq;
using LanbeLia.Controls;
using TemplateProject;
using Xunit;

namespace CalleDor.LanbeLia.Start.Tests
{
    /// <summary>
    /// The host window hands the command line to BRALANORForm.ParseStartupArguments before the startup runs.
    /// </summary>
    public class StartupArgumentsTests
    {
        [Fact]
        public void HostReadsCommandLineIntoMainForm()
        {
            // Several keys and switches are given in a different case from the properties they
            // set. Each passing assert shows that its key matched in the case written here.
            string[] args = { "/u=clerk", "/P=secret", "/DB=Springfield", "/L=Other.dat", "/SkipSchemaUpdating", "/respawnedduetoerror", "/silentschemaupdate" };
            using (TemplateProjectForm form = new TemplateProjectForm(args))
            {
                // Single fails if the host holds no MainForm or more than one.
                MainForm mainForm = form.Controls.OfType<MainForm>().Single();
                Assert.IsType<TemplateProjectStartup>(mainForm.Startup);
                Assert.Equal("clerk", mainForm.Username);
                Assert.Equal("secret", mainForm.Password);
                Assert.Equal("Springfield", mainForm.DatabaseToOpen);
                Assert.Equal("Other.dat", mainForm.LicenseFilename);
                Assert.True(mainForm.SkipSchemaUpdating);
                // "/RespawnedDueToError" must match exactly; "/SilentSchemaUpdate" in any case.
                Assert.False(mainForm.Respawned);
                Assert.True(mainForm.SilentSchemaUpdate);
            }
        }
    }
}
