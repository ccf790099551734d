using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelveTor;
using Telsavel.Objects.DataSets;
using Xunit;

namespace Telsavel.Objects.Tests
{
    /// <summary>
    /// The unit settings as the administrator edits them: a unit saved and read back, and units
    /// recovered from the application rows they left behind.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void SavedUnitIsReadBackWithItsApplicationRows()
        {
            // The random folder does not exist yet, so a successful Save has to create it.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "UnitSettings.xml");
            using (var settings = new DotNetApplicationSettings())
            {
                var manager = new DotNetApplicationSettingsManager(settings);
                // As UnitSetupControl adds a unit: the row, then its application rows.
                var unit = settings.Unit.NewUnitRow();
                unit.UnitName = "Lansing";
                unit.NORDEVEXUnitId = "42";
                settings.Unit.AddUnitRow(unit);
                // This fills in the unit's application rows, one for each supported application,
                // as the count after reloading checks.
                manager.TestChildrenRows(unit);
                unit.GetApplicationSettingsRows().Single(r => r.ApplicationId == (int)ApplicationType.Tax).DatabaseName = "TaxDb";
                Assert.True(manager.Save(file).Success);
            }

            using (var settings = new DotNetApplicationSettings())
            {
                Assert.True(new DotNetApplicationSettingsManager(settings).Load(file).Success);
                var unit = settings.Unit.Single();
                Assert.Equal("Lansing", unit.UnitName);
                Assert.Equal("42", unit.NORDEVEXUnitId);
                var rows = unit.GetApplicationSettingsRows();
                Assert.Equal(DotNetApplicationSettingsManager.GetSupportedApplications().Count, rows.Length);
                Assert.Equal("TaxDb", rows.Single(r => r.ApplicationId == (int)ApplicationType.Tax).DatabaseName);
            }
            // The whole random folder goes, not only the file.
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void MissingUnitIsRecoveredFromItsApplicationDatabase()
        {
            using (var settings = new DotNetApplicationSettings())
            {
                var manager = new DotNetApplicationSettingsManager(settings);
                var lost = manager.AddUnit("Lost");
                var tax = lost.GetApplicationSettingsRows().Single(r => r.ApplicationId == (int)ApplicationType.Tax);
                tax.DatabaseServer = "SQL1";
                tax.DatabaseName = "OkemosTax";
                // Deleting the unit leaves its application rows behind, and these are what
                // FindMissingUnits looks for.
                lost.Delete();
                manager.AddUnit("Okemos");

                var missing = manager.FindMissingUnits();
                // The Okemos unit is complete, so only the deleted unit's id is reported.
                Assert.Equal(new List<int> { tax.UnitId }, missing);

                int addIndex = 0;
                var created = new List<string>();
                // A database name that does not match yields 0 and adds nothing.
                Assert.Equal(0, manager.AddMissingUnit(missing, "Okemos", "SQL1", "OtherDb", 77, ref addIndex, created));
                // Server and database names match regardless of case; because the name clashes
                // with the existing Okemos, the unit is added as "Okemos (1)" with the given 77 as
                // its id.
                Assert.Equal(tax.UnitId, manager.AddMissingUnit(missing, "Okemos", "sql1", "okemostax", 77, ref addIndex, created));
                Assert.Equal(new List<string> { "Okemos (1)" }, created);
                Assert.Equal("77", settings.Unit.Single(u => u.UnitName == "Okemos (1)").NORDEVEXUnitId);
                // Once recovered, the unit is no longer missing.
                Assert.Empty(manager.FindMissingUnits());
            }
        }

        [Fact]
        public void ApplicationOfTheSecondOfTwoSameNamedUnitsIsInUse()
        {
            using (var settings = new DotNetApplicationSettings())
            {
                var manager = new DotNetApplicationSettingsManager(settings);
                // Both units share a name and only the second has an application in use, so the
                // lookup must not stop at the first.
                manager.AddUnit("Lansing").NORDEVEXUnitId = "40";
                var second = manager.AddUnit("Lansing");
                second.NORDEVEXUnitId = "41";
                var tax = second.GetApplicationSettingsRows().Single(r => r.ApplicationId == (int)ApplicationType.Tax);
                tax.DatabaseServer = tax.AdminDatabaseServer = "SQL1";
                tax.DatabaseName = "TaxDb";
                tax.AdminDatabaseName = "Admin";

                var site = new SiteInformation();
                Assert.True(site.Load(settings).Success);
                Assert.True(site.IsApplicationUsed(ApplicationType.Tax));
            }
        }
    }
}
