// Stand-in for the Assessing application's objects assembly (an outside product), as far as the
// real-time service uses it: its command handler, a small ISCommandHandlerBase subclass that the
// service loads from ApplicationDLLs\Assessing\ like the real one. Schema and version commands go to
// the base class; the search answers that it is not supported; the stand-in's own commands answer
// from the command: its function id, its input and the unit's connection information.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Web;

namespace CalleDor.Assessing.Objects
{
    public class CommandHandler : ISCommandHandlerBase
    {
        public CommandHandler(Dictionary<string, object> values) : base(values) { }

        // The schema commands of the base class load the application's settings through the library's own manager.
        public override IsSettingsManager OnCreateIsSettingsManager()
        {
            return new IsSettingsManager(this);
        }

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
                    return VerifySchemaVersion();
                case -25: // GetSchemaVersion
                    return GetSchemaVersion();
                case -26: // PerformSchemaUpdate
                    return PerformSchemaUpdate();
                case -1001: // AggregateGetVersionInformation: the database's version as the base class reads it, the application's from this assembly
                    var answer = AggregateGetVersionInformation(paramBytes);
                    if (answer[0] != 0 || !BaseWebTools.GetDataSetFromByteArray(answer.Skip(6).ToArray(), out ds).Success)
                        return answer;
                    ds.Tables["VersionInformation"].Rows[0]["applicationVersion"] = GetType().Assembly.GetName().Version.ToString();
                    break;
                case -1000: // AggregateSiteSearch: this stand-in has no search manager, so the base class answers that searching is not supported
                    return AggregateSiteSearch(paramBytes);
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
