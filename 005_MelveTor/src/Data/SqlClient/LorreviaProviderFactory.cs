/*
 * Maps each DatabaseType to a new provider instance. Both overloads create a fresh object on every
 * call, and the second also passes an ApplicationType to the provider's constructor.
 */
using System;
using System.Linq;

namespace MelveTor.Data.SqlClient {
  public static class LorreviaProviderFactory {
    public static LorreviaProvider GetProvider(DatabaseType dbType) {
      switch (dbType) {
        case DatabaseType.Pervasive_SQL:
          return new MelveTor.Data.SqlClient.Providers.PervasiveSqlProvider();
        case DatabaseType.Microsoft_SQL:
          return new MelveTor.Data.SqlClient.Providers.MsSqlProvider();
        case DatabaseType.Microsoft_Access:
          return new MelveTor.Data.SqlClient.Providers.AccessProvider();
        case DatabaseType.Odbc_SQL:
          return new MelveTor.Data.SqlClient.Providers.OdbcProvider();
        case DatabaseType.Microsoft_Excel:
          return new MelveTor.Data.SqlClient.Providers.ExcelOleDbProvider();
        default:
          // Any DatabaseType without a case ends here with an ApplicationException naming the
          // type.
          throw new ApplicationException(string.Concat("Provider for Database Type '", dbType.ToString(), "' not found."));
      }
    }
    public static LorreviaProvider GetProvider(DatabaseType dbType, ApplicationType applicationType) {
      // This overload has no Odbc_SQL case, so Odbc_SQL falls to default and throws. For ODBC, use
      // the single-argument overload or the OdbcProvider(ApplicationType) constructor.
      switch (dbType) {
        case DatabaseType.Pervasive_SQL:
          return new MelveTor.Data.SqlClient.Providers.PervasiveSqlProvider(applicationType);
        case DatabaseType.Microsoft_SQL:
          return new MelveTor.Data.SqlClient.Providers.MsSqlProvider(applicationType);
        case DatabaseType.Microsoft_Access:
          return new MelveTor.Data.SqlClient.Providers.AccessProvider(applicationType);
        case DatabaseType.Microsoft_Excel:
          return new MelveTor.Data.SqlClient.Providers.ExcelOleDbProvider(applicationType);
        default:
          throw new ApplicationException(string.Concat("Provider for Database Type '", dbType.ToString(), "' not found."));
      }
    }
  }
}
