// Stand-in for the Pervasive Distributed Tuning Objects COM interop (DTOLib2): only the session,
// its data source list and the result codes that PervasiveSqlProvider.ListDatabases uses. No
// Pervasive server can be reached here, so Connect always fails and the list stays empty.
using System.Collections;
using System.Collections.Generic;

namespace DTOLib2
{
    public enum dtoResult
    {
        dtoSuccess = 0,
        dtoFailure = 1
    }

    public interface DtoDSN
    {
        string DBName { get; }
    }

    public interface IDtoDSNs : IEnumerable
    {
    }

    public interface DtoSession
    {
        dtoResult Connect(string server, string login, string password);
        object DSNs { get; }
    }

    class DtoDSNs : List<DtoDSN>, IDtoDSNs
    {
    }

    public class DtoSessionClass : DtoSession
    {
        readonly DtoDSNs dsns = new DtoDSNs();

        public dtoResult Connect(string server, string login, string password)
        {
            return dtoResult.dtoFailure;
        }

        public object DSNs
        {
            get { return dsns; }
        }
    }
}
