// Stand-in for the Assessing application's plug-in of the real-time service (an outside product):
// a small ISCommandHandlerBase subclass that the service loads from ApplicationDLLs\Assessing\ like
// the real one. Every answer is computed from the command: its function id, its input and the
// unit's connection information.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Web;

namespace CalleDor.Assessing.IsCommandHandler
{
    public class CommandHandler : ISCommandHandlerBase
    {
        public CommandHandler(Dictionary<string, object> values) : base(values) { }

        public override byte[] ProcessCommand(int functionId, byte[] paramBytes)
        {
            return Answer(functionId, paramBytes == null ? string.Empty : Encoding.ASCII.GetString(paramBytes), paramBytes);
        }

        public override byte[] ProcessCommandWithStream(int functionId, byte[] paramBytes, Stream stream)
        {
            // An empty writable stream asks for the answer as a stream; any other stream is an upload.
            if (stream.CanSeek && stream.CanWrite && stream.Length == 0)
            {
                var text = Encoding.ASCII.GetBytes(string.Format("{0}:{1}", functionId, ConnectionInformation.DatabaseName));
                stream.Write(text, 0, text.Length);
                return new IsCommandHandlerResponse(new ErrorCode(true), null).ToBytes();
            }
            using (var reader = new StreamReader(stream, Encoding.ASCII))
                return Answer(functionId, reader.ReadToEnd(), paramBytes);
        }

        private byte[] Answer(int functionId, string input, byte[] paramBytes)
        {
            var ds = new DataSet();
            switch (functionId)
            {
                case -24: // VerifySchemaVersion
                case -26: // PerformSchemaUpdate
                    return new IsCommandHandlerResponse(new ErrorCode(true), null).ToBytes();
                case -25: // GetSchemaVersion
                    ds.Tables.Add("Version").Columns.Add("expectedVersion");
                    ds.Tables[0].Columns.Add("actualVersion");
                    ds.Tables[0].Rows.Add("1.0", "1.0");
                    break;
                case -1001: // AggregateGetVersionInformation
                    var version = ds.Tables.Add("VersionInformation");
                    version.Columns.Add("application", typeof(int));
                    version.Columns.Add("applicationVersion");
                    version.Columns.Add("databaseVersion");
                    version.Rows.Add((int)ConnectionInformation.ApplicationType, string.Empty, "1.0");
                    break;
                case -1000: // AggregateSiteSearch: one property per search, named after the searched text
                    var parsed = ParseInputData(paramBytes);
                    if (!parsed.Success)
                        return new IsCommandHandlerResponse(parsed, null).ToBytes();
                    var results = ds.Tables.Add("SearchResults");
                    foreach (var column in new[] { "Address", "City", "State", "Zip", "ReferenceKey", "Name", "RecordKey", "RecordKeyDisplayString", "propstatus" })
                        results.Columns.Add(column);
                    foreach (var column in new[] { "AddressType", "ReferenceKeyType", "NameType", "RecordKeyType", "Application" })
                        results.Columns.Add(column, typeof(int));
                    results.Columns.Add("HasNEZ", typeof(bool));
                    results.Columns.Add("PersonalProperty", typeof(bool));
                    var row = results.NewRow();
                    row["Address"] = GetInputData<string>("searchText");
                    row["City"] = ConnectionInformation.DatabaseName;
                    row["State"] = License.State;
                    row["Zip"] = string.Empty;
                    row["ReferenceKey"] = row["RecordKey"] = row["RecordKeyDisplayString"] = GetInputData<string>("searchText").ToUpperInvariant();
                    row["Name"] = License.Unit;
                    row["propstatus"] = string.Empty;
                    row["AddressType"] = row["ReferenceKeyType"] = row["NameType"] = row["RecordKeyType"] = 0;
                    row["Application"] = (int)ConnectionInformation.ApplicationType;
                    row["HasNEZ"] = row["PersonalProperty"] = false;
                    results.Rows.Add(row);
                    break;
                default:
                    if (functionId < 0)
                        return new IsCommandHandlerResponse(new ErrorCode(false, "Function " + functionId + " is not handled."), null).ToBytes();
                    var result = ds.Tables.Add("Result");
                    result.Columns.Add("FunctionId", typeof(int));
                    result.Columns.Add("DatabaseName");
                    result.Columns.Add("IsUser");
                    result.Columns.Add("Input");
                    result.Rows.Add(functionId, ConnectionInformation.DatabaseName, UserInfo.IsUserName, input);
                    break;
            }
            return new IsCommandHandlerResponse(new ErrorCode(true), ds.Serialize(DataSetSerializationOption.IncludeSchema)).ToBytes();
        }
    }
}
