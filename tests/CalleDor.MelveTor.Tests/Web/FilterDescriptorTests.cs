using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Data.SqlClient;
using MelveTor.Web.Dtos.FilterDescriptor;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class FilterDescriptorTests
    {
        public class Permit
        {
            public string Number { get; set; }
            public int Fee { get; set; }
            public DateTime? Issued { get; set; }
        }

        /// <summary>
        /// The rows include a lower-case number, a null number and a null issue date, so the
        /// filters' handling of case and null shows.
        /// </summary>
        private static readonly Permit[] Permits =
        {
            new Permit { Number = "BLD-2024-001", Fee = 50, Issued = new DateTime(2024, 3, 1) },
            new Permit { Number = "ELE-2024-002", Fee = 120, Issued = new DateTime(2024, 5, 1) },
            new Permit { Number = "bld-2025-003", Fee = 300, Issued = null },
            new Permit { Number = null, Fee = 80, Issued = new DateTime(2025, 1, 1) }
        };

        private static string[] Match(params FilterDescriptorDto[] filters)
        {
            var predicate = filters.ConvertToPredicate<Permit>().Compile();
            return Permits.Where(predicate).Select(p => p.Number).ToArray();
        }

        private static FilterDescriptorDto Filter(string member, FilterOperatorEnum op, object value)
        {
            return new FilterDescriptorDto { Member = member, Operator = op, Value = value };
        }

        [Fact]
        public void Filters_CombineIntoOnePredicate()
        {
            // Text ignores case, as the SQL LIKE of the same filter does; values arrive as text.
            Assert.Equal(new[] { "BLD-2024-001", "bld-2025-003" }, Match(Filter("Number", FilterOperatorEnum.StartsWith, "bld")));
            // Both filters must hold. "-20" matches the first three rows, and Fee > 100 (given as
            // text) keeps 120 and 300.
            Assert.Equal(new[] { "ELE-2024-002", "bld-2025-003" }, Match(Filter("Number", FilterOperatorEnum.Contains, "-20"), Filter("Fee", FilterOperatorEnum.IsGreaterThan, "100")));
            // The long 80 is compared with an int Fee. The bound is inclusive, so fees 50 and 80
            // match.
            Assert.Equal(new[] { "BLD-2024-001", null }, Match(Filter("Fee", FilterOperatorEnum.IsLessThanOrEqualTo, 80L)));
            // The text date is parsed and compared with a nullable DateTime.
            Assert.Equal(new[] { "ELE-2024-002" }, Match(Filter("Issued", FilterOperatorEnum.IsEqualTo, "2024-05-01")));
            // Not-equal to null drops only the row whose date is null.
            Assert.Equal(new[] { "BLD-2024-001", "ELE-2024-002", null }, Match(Filter("Issued", FilterOperatorEnum.IsNotEqualTo, null)));
            // No filters match every row.
            Assert.Equal(Permits.Length, Match().Length);
        }

        [Fact]
        public void UnhandledOperator_Throws()
        {
            // IsContainedIn has no predicate translation and throws rather than being skipped.
            Assert.Throws<FilterDescriptorExceptions.FilterOperatorEnumCaseNotHandledException>(
                () => Match(Filter("Number", FilterOperatorEnum.IsContainedIn, "x")));
        }

        [Fact]
        public void Filters_BecomeAWhereClause()
        {
            var provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

            // An empty list gives "1=1", which still forms a valid WHERE clause.
            Assert.Equal("1=1", new List<FilterDescriptorDto>().ConvertToWhereClause(provider));
            // Several filters are joined with " And ".
            Assert.Contains(" And ", new[] { Filter("Number", FilterOperatorEnum.StartsWith, "BLD"), Filter("Fee", FilterOperatorEnum.IsGreaterThan, 100) }.ConvertToWhereClause(provider));
        }
    }
}
