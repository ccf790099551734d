using System;
using System.Collections.Generic;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Tools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    /// <summary>
    /// The rules under the SQL Server work that need no server: where clauses, value
    /// conversion and comparison, database names, and which security categories are synced.
    /// </summary>
    public class DataRulesTests
    {
        readonly LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

        [Fact]
        public void WhereClausesDelimitNamesAndValuesAndUseIsNullForNull()
        {
            // Names are bracketed and single quotes doubled. DBNull gives IS NULL, since "= NULL"
            // never matches in SQL.
            Assert.Equal("[name] = 'O''Brien' AND [application] = 7 AND [deleted] IS NULL",
                         DataTools.CreateWhereClause(provider, new[] { "name", "application", "deleted" }, new object[] { "O'Brien", 7, DBNull.Value }));
            // Booleans are written as 1 and 0.
            Assert.Equal("[a] = 1 OR [b] = 0",
                         DataTools.CreateWhereClause(provider, new[] { "a", "b" }, new object[] { true, false }, DataTools.WhereClauseType.OR));
            // true qualifies the column with its table; with false the table argument is ignored.
            Assert.Equal("[Users].[id] = 5", DataTools.CreateWhereClause(provider, "Users", "id", 5, true));
            Assert.Equal("[id] = 5", DataTools.CreateWhereClause(provider, "notUsed", "id", 5, false));
            // The names and the values must be the same length.
            Assert.Throws<ArgumentException>(() => DataTools.CreateWhereClause(provider, new[] { "a", "b" }, new object[] { 1 }));
        }

        [Fact]
        public void ToTypeConvertsDatabaseValues()
        {
            // DBNull becomes an empty string, null becomes 0 for int, and a blank string becomes
            // null for a nullable type.
            Assert.Equal(string.Empty, DBNull.Value.ToType<string>());
            Assert.Equal(0, DataTools.ToType<int>(null));
            Assert.Null(DataTools.ToType<int?>(" "));
            Assert.Equal(42L, DataTools.ToType<long>("42"));
            // "Y" reads as true.
            Assert.True(DataTools.ToType<bool>("Y"));
            Assert.False(DataTools.ToType<bool>((short)0));
            Assert.Equal(ApplicationType.AdminDatabase, DataTools.ToType<ApplicationType>((int)ApplicationType.AdminDatabase));
            // Enum names match regardless of case.
            Assert.Equal(ApplicationType.AdminDatabase, "admindatabase".ToType<ApplicationType>());
            Assert.Equal(new DateTime(2020, 3, 2), DataTools.ToType(new DateTime(2020, 3, 2), typeof(DateTime?)));
            Assert.Throws<FormatException>(() => DataTools.ToType<int>("abc"));
        }

        [Fact]
        public void ValuesCompareAcrossNumericTypesAndNulls()
        {
            Assert.True(DataTools.AreEqual(DBNull.Value, null));
            // Numbers compare across int and long, but a string never equals a number with the
            // same text.
            Assert.True(DataTools.AreEqual(5, 5L));
            Assert.False(DataTools.AreEqual(5, null));
            Assert.False(DataTools.AreEqual("5", 5));
        }

        [Fact]
        public void DatabaseNamesAndDayBoundsFollowTheServerRules()
        {
            Assert.True(DataTools.IsValidDbName("Town Of Sample-2"));
            Assert.False(DataTools.IsValidDbName("Bad;Name"));
            Assert.False(DataTools.IsValidDbName(" "));
            DateTime? day = new DateTime(2021, 5, 6, 13, 45, 0);
            Assert.Equal(new DateTime(2021, 5, 6), DataTools.GetMinDateDayValue(day));
            // 23:59:59.997 is the last SQL Server datetime value before midnight, since that type
            // stores time in steps of 1/300 second. A bound at it covers the whole day.
            Assert.Equal("'2021-05-06 23:59:59.997'", provider.DelimitValue(DataTools.GetMaxDateDayValue(day)));
            // DateTime.MinValue is written as 1753-01-01, the earliest value SQL Server datetime
            // accepts.
            Assert.Equal("'1753-01-01 00:00:00.000'", provider.DelimitValue(DateTime.MinValue));
        }

        [Fact]
        public void OnlyLinkedModulesCategoriesAreSynced()
        {
            // With the fourth argument false, Banking and GIS are left out; with it true and
            // GISSecurityEnabled set, both are synced.
            var manager = new ApplicationSecuritySyncManager(new SecurityCategories(), null, ApplicationType.AdminDatabase, false);
            List<SecurityCategory> categories = manager.GetCategoriesToSync();
            Assert.Contains(SecurityCategories.Database, categories);
            Assert.DoesNotContain(SecurityCategories.Banking, categories);
            Assert.DoesNotContain(SecurityCategories.GIS, categories);
            // The dummy item is never among ProgramSetup's listed items.
            Assert.DoesNotContain(SecurityCategories.ProgramSetup._DummySecurityItem, SecurityCategories.ProgramSetup.GetSecurityItems());

            manager = new ApplicationSecuritySyncManager(new SecurityCategories(), null, ApplicationType.AdminDatabase, true) { GISSecurityEnabled = true };
            Assert.Contains(SecurityCategories.Banking, manager.GetCategoriesToSync());
            Assert.Contains(SecurityCategories.GIS, manager.GetCategoriesToSync());
        }
    }
}
