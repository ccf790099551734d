using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Data.SqlClient.Providers;
using MelveTor.Tools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    /// <summary>
    /// The factory gives the SQL Server provider, and a server that is not there ends in the
    /// provider's own error (no SQL Server runs on these machines).
    /// </summary>
    public class ProviderTests
    {
        [Fact]
        public void SqlServerThatIsNotThereEndsInTheProvidersOwnError()
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL, ApplicationType.AdminDatabase);
            Assert.IsType<MsSqlProvider>(provider);
            Assert.Equal(typeof(SqlConnection), provider.ConnectionType);

            var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.AdminDatabase,
                                                           "nosuchserver.invalid", "Admin", "user", "secret", string.Empty);
            Assert.Contains("Initial Catalog=D000Admin;", dbInfo.ConnectionString);

            var error = Assert.Throws<SqlException>(() => DataTools.ExecuteScalar(dbInfo, "SELECT 1"));
            Assert.NotEmpty(error.Message);
            Assert.False(provider.AttemptConnection("nosuchserver.invalid", "user", "secret", ApplicationType.AdminDatabase));
        }

        [Fact]
        public void NumbersBecomeSqlLiteralsWhateverTheUsersCulture()
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL, ApplicationType.AdminDatabase);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("1234.5", provider.DelimitValue(1234.5m));
                Assert.Equal("0.25", provider.DelimitValue(0.25d));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
