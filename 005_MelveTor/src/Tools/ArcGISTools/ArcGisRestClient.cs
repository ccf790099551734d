/*
 * Queries an ArcGIS REST layer endpoint, turns the JSON reply into field lists and SQL Server
 * geometries, and posts feature updates to it. A query is built from the inherited ParameterList
 * or a preset UriString and sent through the base class's HttpRestGet. GetRecords then walks the
 * resulting ParsedResponse lazily, building new fields from FieldList for each record and filling
 * CurrentGeometry through ExtractGeometry. Callers therefore run HttpRestGetDataRecords before
 * GetRecords or FormatDisplayString, and read CurrentGeometry while iterating. When an
 * Authenticator is set, its token is appended to GET URLs and added as a form field to posts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Collections.Specialized;
using Microsoft.SqlServer.Types;

// ArcGIS REST API
// http://www.arcgis.com/home/item.html?id=e754e2f1514443c2a9428a98bec1f69b

namespace MelveTor.Tools.ArcGISTools
{
    /// <summary>
    /// Inherits UriString, ParameterList, ParsedResponse and LastRequestError from
    /// SimpleRestClient, whose constructor calls the Initialize override below, so FieldList and
    /// the other defaults exist once construction finishes.
    /// </summary>
    public class ArcGisRestClient : Tools.ArcGISTools.SimpleRestClient
    {
        /// <summary>
        /// Set by Dispose(bool) so its release steps run once even if Dispose is called again.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Status text left by GetRecords and GetRecordsDeprecated, such as "No records found"; it
        /// is empty once records have been read.
        /// </summary>
        public string LastDataQueryResults { get; private set; }

        /// <summary>
        /// Optional extra error, for example if a geometry cannot be "recovered" from Json data.
        /// </summary>
        public string LastGeometryParserResults { get; private set; }

        /// <summary>
        /// Template fields for each record: GetRecords builds new ArcGisRestField objects from
        /// these and fills them by FieldName from each feature's "attributes"; attributes not
        /// listed here are not returned.
        /// </summary>
        public List<ArcGisRestField> FieldList { get; private set; }
        /// <summary>
        /// Spatial reference id passed to ArcGisJsonGeometryConverter for each geometry parsed.
        /// </summary>
        public int Srid { get; set; }
        /// <summary>
        /// Geometry of the record most recently yielded by GetRecords; it is reset to
        /// SqlGeometry.Null for each record and overwritten by the next, so read it before
        /// advancing.
        /// </summary>
        public SqlGeometry CurrentGeometry { get; private set; }

        /// <summary>
        /// The service URL that the query string is appended to, e.g. a layer's ".../MapServer/[layer]/query" endpoint.
        /// </summary>
        public string EndPoint { get; set; }

        /// <summary>
        /// Count of records found in last request
        /// </summary>
        public int RecordCount { get; set; }
        /// <summary>
        /// Optional; when null no token is sent and Authenticate succeeds without doing anything.
        /// </summary>
        public IAuthenticator Authenticator { get; set; }
        /// <summary>
        /// Returns true when there is no authenticator or when it succeeds; on failure it copies
        /// the authenticator's LastError into LastRequestError and returns false.
        /// </summary>
        public bool Authenticate()
        {
            if (Authenticator == null) {
                return true;
            }

            if (!Authenticator.Authenticate()) {
                this.LastRequestError = Authenticator.LastError;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends data, serialized to JSON, as the "features" form field of a POST to EndPoint with
        /// rollbackOnFailure=true, and reads the reply as an UpdateResult. Authentication runs
        /// first; if it fails, no request is made and an UpdateResult carrying only an error
        /// message is returned.
        /// </summary>
        public UpdateResult PostData(object data)
        {
            if (!Authenticate()) {
                return new UpdateResult { 
                    error = new Error { message = "Authentication failed" }
                };
            }

            var json = new JavaScriptSerializer().Serialize(data);
            HttpClient cli = new HttpClient();
            string authenticationToken = null;

            // The token is added only when it is non-empty, so an authenticator without a token
            // produces an untokened post.
            if ((Authenticator != null) && !Authenticator.AuthenticationToken.IsNullOrEmpty()) {
                authenticationToken = Authenticator.AuthenticationToken;
            }

            string response = "";

            if (authenticationToken.IsNullOrEmpty()) {
                response = cli.HttpPost(
                EndPoint, new NameValueCollection { { "f", "json" }, { "features", json }, { "rollbackOnFailure", "true" } }
                );
            } 
            else {
                response = cli.HttpPost(
                EndPoint, new NameValueCollection { { "f", "json" }, { "features", json }, { "rollbackOnFailure", "true" }, { "token", authenticationToken }}
                );
            }

            // JavaScriptSerializer maps the reply's updateResults and error keys onto the public
            // fields of UpdateResult.
            return new JavaScriptSerializer().Deserialize<UpdateResult>(response);
        }

        /// <summary>
        /// Shape of an edit reply: one Feature per updated object, or an error object.
        /// </summary>
        public class UpdateResult
        {
            public Feature[] updateResults;
            public Error error;
        }
        /// <summary>
        /// Error payload with a numeric code, a message and free-form details.
        /// </summary>
        public class Error
        {
            public int code;
            public string message;
            public object[] details;
        }
        /// <summary>
        /// Per-feature outcome: the object id and whether its edit succeeded.
        /// </summary>
        public class Feature
        {
            public int objectId;
            public bool success;
        }

        /// <summary>
        /// Extract data record fields as per request, unless an exception is raised. Geometry is extracted as is.
        /// </summary>
        /// <returns>True if is no Exception, otherwise false</returns>
        public bool HttpRestGetDataRecords(int? recordCountLimit = null)
        {
            // CreatePostDataForRecordQuery returns UriString unchanged when it is already set, so
            // the query built on the first call is reused by later calls until Initialize clears
            // UriString.
            UriString = CreatePostDataForRecordQuery();

            string test;

            // No separator is inserted between EndPoint and UriString, so the "?" before the query
            // must come from one of them. The token is whatever the authenticator currently holds,
            // since Authenticate is not called here, and it is appended even if empty.
            if (Authenticator != null) {
                test = String.Format("{0}{1}&token={2}", EndPoint, UriString, Authenticator.AuthenticationToken);
            }
            else {
                test = EndPoint + UriString;
            }


            // Optional server-side cap; for example, 100 adds "&resultRecordCount=100" to the URL.
            if (recordCountLimit != null) {
                test = test + String.Format("&resultRecordCount={0}", recordCountLimit);
            }

            // On success ParsedResponse holds the reply for GetRecords; false means
            // LastRequestError explains the failure.
            return this.HttpRestGet(test);
        }

        /// <summary>
        /// Builds a URL from ParameterList without outFields and returns the reply's "count" entry,
        /// or -1 when the request or parsing fails.
        /// </summary>
        public int HttpRestGetRecordCount()
        {
            string url = String.Format("{0}{1}", EndPoint, CreateUrlForRecordCountQuery());

            if (Authenticator != null) {
                url = String.Format("{0}&token={1}", url, Authenticator.AuthenticationToken);
            }

            bool didWork = this.HttpRestGet(url);

            if (!didWork) {
                return -1;
            }

            // Expects the reply to carry a top-level "count" entry.
            return ParsedResponse["count"].ToType<int>();
        }

        /// <summary>
        /// Runs from the base constructor and again on any explicit call. The base part clears
        /// ParameterList and UriString, and this part empties FieldList, EndPoint and the counters
        /// and turns HasGUI off. ParsedResponse is not reset here.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            this.FieldList = new List<ArcGisRestField>();
            this.EndPoint = String.Empty;
            this.UriString = String.Empty;
            this.HasGUI = false;
            this.RecordCount = 0;
            this.LastDataQueryResults = String.Empty;
        }

        /// <summary>
        /// "Pretty" print the record fields in the response.
        /// </summary>
        /// <param name="MaxRecsToDisplay">Maximum number of records to print.</param>
        /// <returns>"Pretty" print version of the response.</returns>
        public string FormatDisplayString(int MaxRecsToDisplay)
        {
            // With HasGUI false, which Initialize sets, nothing is formatted.
            if(!HasGUI)
            {
                return String.Empty;
            }

            // A pending request error is shown in place of records.
            if(!String.IsNullOrEmpty(LastRequestError))
            {
                return LastRequestError;
            }

            int recordCount = 0;
            StringBuilder sb = new StringBuilder(1000);

            // Enumerating GetRecords sets RecordCount before the first record is yielded, so the
            // header shows the full count even when fewer records are printed.
            foreach(var fieldSet in GetRecords())
            {
                if(recordCount++ == 0)
                {
                    sb.AppendFormat("Records Found: {0}\n", RecordCount);
                }
                foreach(var field in fieldSet)
                {
                    if(field.RawData == null)
                    {
                        sb.AppendFormat("{0} - {1}: {2}\n", field.DataType.ToString(), field.FieldName, "null");
                    }
                    else
                    {
                        sb.AppendFormat("{0} - {1}: {2}\n", field.RawData.GetType().ToString(), field.FieldName, field.RawData);
                    }
                }
                sb.Append("\n");
                // This is checked after the increment, so a limit of 2 over 5 records prints two
                // records under "Records Found: 5"; a limit of 0 or less never matches, and every
                // record prints.
                if(recordCount == MaxRecsToDisplay)
                {
                    break;
                }
            }

            // Empty when no record was yielded, including the cases where GetRecords stopped early
            // and only set LastDataQueryResults.
            if(recordCount > 0)
            {
                return sb.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Lazy iterator over the "features" array of ParsedResponse: nothing, including the resets
        /// below, happens until enumeration starts. Each yielded list holds new fields built from
        /// FieldList, with RawData set to the attribute's string form, or to String.Empty when the
        /// attribute is absent, null or blank.
        /// </summary>
        public IEnumerable<List<ArcGisRestField>> GetRecords()
        {
            LastDataQueryResults = String.Empty;
            RecordCount = 0;

            if(ParsedResponse == null)
            {
                LastDataQueryResults = "No parsed response";
                yield break;
            }

            // Json field name "features" should exist, but it might not...
            if(!ParsedResponse.ContainsKey("features"))
            {
                LastDataQueryResults = "No record set";
                yield break;
            }

            IEnumerable<object> records = ParsedResponse["features"] as IEnumerable<object>;
            // Counts every feature, including ones skipped below for lacking "attributes".
            RecordCount = records.Count();
            if(RecordCount == 0)
            {
                LastDataQueryResults = "No records found";
                yield break;
            }

            foreach(IDictionary<string, object> record in records)
            {
                // Features without attributes are skipped and produce no list.
                if(!record.Keys.Contains("attributes"))
                {
                    continue;
                }
                // Reset for each record so that a feature with no geometry, or one that cannot be
                // parsed, does not keep the previous feature's shape.
                CurrentGeometry = SqlGeometry.Null;
                LastGeometryParserResults = String.Empty;
                var jsonFields = record["attributes"] as IDictionary<string, object>;
                // New field objects for each record, so lists already yielded are not changed by
                // later records.
                List<ArcGisRestField> restFields = FieldList.Select(x => new ArcGisRestField(x)).ToList();
                foreach(var restField in restFields)
                {
                    restField.RawData = String.Empty;
                    object jsonFieldValue;
                    if(jsonFields.TryGetValue(restField.FieldName, out jsonFieldValue))
                    {
                        if(jsonFieldValue == null)
                        {
                            restField.RawData = String.Empty;
                        }
                        else if(String.IsNullOrEmpty(jsonFieldValue.ToString()))
                        {
                            restField.RawData = String.Empty;
                        }
                        else
                        {
                            restField.RawData = jsonFieldValue.ToString();
                        }
                    }
                    else if(!String.IsNullOrEmpty(LastDataQueryResults))
                    {
                        LastDataQueryResults = String.Format("{0} Field: {1} not found.", LastDataQueryResults, restField.FieldName);
                    }
                }
                // Geometry is parsed into CurrentGeometry as a side effect; the yielded list
                // carries only attributes.
                if(record.Keys.Contains("geometry"))
                {
                    ExtractGeometry(record["geometry"] as IDictionary<string, object>);
                }
                yield return restFields;
            }
        }

        /// <summary>
        /// Same walk as GetRecords, but each record is returned as an ArcGisDataRecord that carries
        /// its geometry, which is null when the feature has none or it cannot be parsed.
        /// </summary>
        public IEnumerable<ArcGisDataRecord> GetRecordsDeprecated()
        {
            LastDataQueryResults = String.Empty;
            RecordCount = 0;

            if(ParsedResponse == null)
            {
                LastDataQueryResults = "No parsed response";
                yield break;
            }

            // Json field name "features" should exist, but it might not...
            if(!ParsedResponse.ContainsKey("features"))
            {
                LastDataQueryResults = "No record set";
                yield break;
            }

            IEnumerable<object> records = ParsedResponse["features"] as IEnumerable<object>;
            RecordCount = records.Count();
            if(RecordCount == 0)
            {
                LastDataQueryResults = "No records found";
                yield break;
            }

            foreach(IDictionary<string, object> record in records)
            {
                SqlGeometry geometry = null;
                if(!record.Keys.Contains("attributes"))
                {
                    continue;
                }
                CurrentGeometry = SqlGeometry.Null;
                LastGeometryParserResults = String.Empty;
                var jsonFields = record["attributes"] as IDictionary<string, object>;
                List<ArcGisRestField> restFields = FieldList.Select(x => new ArcGisRestField(x)).ToList();
                foreach(var restField in restFields)
                {
                    restField.RawData = String.Empty;
                    object jsonFieldValue;
                    if(jsonFields.TryGetValue(restField.FieldName, out jsonFieldValue))
                    {
                        if(jsonFieldValue == null)
                        {
                            restField.RawData = String.Empty;
                        }
                        else if(String.IsNullOrEmpty(jsonFieldValue.ToString()))
                        {
                            restField.RawData = String.Empty;
                        }
                        else
                        {
                            restField.RawData = jsonFieldValue.ToString();
                        }
                    }
                    else if(!String.IsNullOrEmpty(LastDataQueryResults))
                    {
                        LastDataQueryResults = String.Format("{0} Field: {1} not found.", LastDataQueryResults, restField.FieldName);
                    }
                }
                if(record.Keys.Contains("geometry"))
                {
                    if(ExtractGeometry(record["geometry"] as IDictionary<string, object>))
                    {
                        // Taken only on success; otherwise geometry stays null rather than
                        // SqlGeometry.Null.
                        geometry = CurrentGeometry;
                    }
                }
                ArcGisDataRecord data = new ArcGisDataRecord(restFields, geometry);
                yield return data;
            }
        }
        /// <summary>
        /// Converts one Esri JSON geometry with the current Srid into CurrentGeometry. On success
        /// the converter's LastError may still carry a note, which is copied to
        /// LastGeometryParserResults. On failure CurrentGeometry is left as the caller set it and
        /// false is returned.
        /// </summary>
        private bool ExtractGeometry(IDictionary<string, object> geometry)
        {
            ArcGisJsonGeometryConverter geometryConverter = new ArcGisJsonGeometryConverter(Srid);
            if(geometryConverter.EsriJsonToGeometry(geometry))
            {
                CurrentGeometry = geometryConverter.CurrentGeometry;
                if(String.IsNullOrEmpty(geometryConverter.LastError))
                {
                    LastGeometryParserResults = String.Empty;
                }
                else
                {
                    LastGeometryParserResults = geometryConverter.LastError;
                }
                return true;
            }
            LastGeometryParserResults = geometryConverter.LastError;
            return false;
        }

        /// <summary>
        /// Escapes a plain where clause for use as a URL value. The % replacement must run first,
        /// or the % signs added by later steps would be escaped again. Example: NAME = 'A B'
        /// becomes NAME+%3D+%27A+B%27; characters other than these four pass through unchanged.
        /// </summary>
        public string CreateWhereClause(string nonUriWhere)
        {
            // "%25" - %, "+" - space, "%27" - ', "%3D" - =

            string where = nonUriWhere.Replace("%", "%25");
            where = where.Replace(" ", "+");
            where = where.Replace("'", "%27");
            where = where.Replace("=", "%3D");

            return where;
        }

        /// <summary>
        /// Joins ParameterList as name=value pairs and adds outFields=* and f=json; for example,
        /// where=1%3D1 and an empty geometry give
        /// where=1%3D1&amp;geometry=&amp;outFields=*&amp;f=json. Values are written as given, so
        /// where clauses should already be escaped with CreateWhereClause.
        /// </summary>
        private string CreatePostDataForRecordQuery()
        {
            if(!String.IsNullOrEmpty(UriString))
            {
                return UriString;
            }
            StringBuilder postData = new StringBuilder(500);
            foreach(var p in ParameterList)
            {
                if(String.IsNullOrEmpty(p.Value))
                {
                    postData.AppendFormat("{0}=&", p.Parameter);
                }
                else
                {
                    postData.AppendFormat("{0}={1}&", p.Parameter, p.Value);
                }
            }
            postData.Append("outFields=*&f=json");

            return postData.ToString();
        }

        /// <summary>
        /// Same join as the record query, but always rebuilt from ParameterList, ignoring
        /// UriString, and ending with f=json only.
        /// </summary>
        private string CreateUrlForRecordCountQuery()
        {
            StringBuilder postData = new StringBuilder(500);
            foreach(var p in ParameterList)
            {
                if(String.IsNullOrEmpty(p.Value))
                {
                    postData.AppendFormat("{0}=&", p.Parameter);
                }
                else
                {
                    postData.AppendFormat("{0}={1}&", p.Parameter, p.Value);
                }
            }
            postData.Append("f=json");

            return postData.ToString();
        }

        /// <summary>
        /// The finalizer path only marks the object disposed; managed members are left to the
        /// garbage collector.
        /// </summary>
        ~ArcGisRestClient()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Base Dispose releases ParameterList and ParsedResponse, then this class drops FieldList
        /// and Authenticator.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            this.Dispose(true);

            // This object will be cleaned up by the Dispose method. Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue and prevent finalization code for this object from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guarded by disposed, so a second call does nothing; with disposing false, only the flag
        /// is set.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called. 
            if(!this.disposed)
            {
                // If disposing equals true, dispose all managed and unmanaged resources. 
                if(disposing)
                {
                    // Dispose managed resources.
                    if (FieldList != null)
                    {
                        FieldList.Clear();
                        FieldList = null;
                    }
                    Authenticator = null;
                }

                // Note disposing has been done.
                disposed = true;
            }
        }
    }
}
