using System.Collections.Generic;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Reporting;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    /// <summary>The where clauses that report filter conditions give, by operator, value and field type.</summary>
    public class ReportFilterTests
    {
        private static FilterCondition Condition(string field, FilterOperatorType op, object value, object value2 = null)
        {
            // Each condition gets its own filter with master table Vendors, where name is a string
            // and paid a date. The field type picks the form of the clause.
            var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.AccountsPayable, "127.0.0.1", "AP", "user", "pass");
            var vendors = new TableInformation(null, "Vendors", "id", typeof(long), "name", string.Empty, (DatabaseConnectionInformation)null);
            vendors.IndexColumns["name"] = new TableFieldInformation(typeof(string), "name", "Name");
            vendors.IndexColumns["paid"] = new TableFieldInformation(typeof(System.DateTime), "paid", "Paid");
            var filter = new ReportFilter(null, dbInfo, ApplicationType.AccountsPayable, null, new Dictionary<string, TableInformation> { { "Vendors", vendors } }) { MasterTableName = "Vendors" };
            return new FilterCondition(null, dbInfo, filter) { FieldName = field, Operator = op, Value = value, Value2 = value2, ValueType = ReportFilterValueType.Value };
        }

        [Fact]
        public void ConditionsBecomeWhereClausesOfTheirMasterTable()
        {
            Assert.Equal(" [Vendors].[name] LIKE '%O''Neil%' ", Condition("name", FilterOperatorType.Contains, "O'Neil").GetFilterWhereClause());
            Assert.Equal(" [Vendors].[name] NOT LIKE 'Acme%' ", Condition("name", FilterOperatorType.NotStartsWith, "Acme").GetFilterWhereClause());
            // NotEqual also matches NULL, since in SQL "NULL <> 'Acme'" is not true.
            Assert.Equal("( [Vendors].[name] IS NULL OR [Vendors].[name] <> 'Acme' )", Condition("name", FilterOperatorType.NotEqual, "Acme").GetFilterWhereClause());
            // Equal to an empty string also matches NULL.
            Assert.Equal("([Vendors].[name] IS NULL OR [Vendors].[name] = '' )", Condition("name", FilterOperatorType.Equal, "").GetFilterWhereClause());
            Assert.Equal("( [Vendors].[name] >= 'A' AND [Vendors].[name] <= 'M' )", Condition("name", FilterOperatorType.Between, "A", "M").GetFilterWhereClause());
            // With no field name there is no clause.
            Assert.Equal(string.Empty, Condition(null, FilterOperatorType.Equal, "x").GetFilterWhereClause());
        }

        [Fact]
        public void DateConditionsCoverWholeDays()
        {
            // A date covers its whole day, so "not equal" means before midnight or after
            // 23:59:59.997.
            Assert.Equal("([Vendors].[paid] < '2024-01-31 00:00:00.000' OR [Vendors].[paid] > '2024-01-31 23:59:59.997')",
                         Condition("paid", FilterOperatorType.NotEqual, "2024-01-31").GetFilterWhereClause());
            // Between's upper date reaches the end of that day; 2024-02-29 is a leap day.
            Assert.Contains("'2024-02-29 23:59:59.997'", Condition("paid", FilterOperatorType.Between, "2024-02-01", "2024-02-29").GetFilterWhereClause());
        }

        [Fact]
        public void FilterWithoutViewKeepsEachConditionWhole()
        {
            FilterCondition paid = Condition("paid", FilterOperatorType.NotEqual, "2024-01-31");
            FilterCondition name = Condition("name", FilterOperatorType.Equal, "Acme");
            paid.FieldTable = name.FieldTable = "Vendors";
            paid.ReportFilter.Conditions = new List<FilterCondition> { paid, name };
            var options = new ReportDataSourceFilterOptions(null);
            // The event supplies the table filters. With no view involved, each condition keeps
            // its own parentheses when joined by AND.
            options.ReportDataTableFiltersRequested += () => new Dictionary<string, ReportDataTableFilters> { { "Vendors", new ReportDataTableFilters("Vendors") } };
            Assert.Equal("([Vendors].[paid] < '2024-01-31 00:00:00.000' OR [Vendors].[paid] > '2024-01-31 23:59:59.997') AND  [Vendors].[name] = 'Acme' ",
                         paid.ReportFilter.GetFilterWhereClause(options, null));
        }
    }
}
