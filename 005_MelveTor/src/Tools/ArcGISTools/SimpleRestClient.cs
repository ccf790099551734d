/*
 * Base for REST clients that issue a GET through HttpClient and parse the JSON reply into
 * ParsedResponse, a string-keyed dictionary that derived classes read. Request settings live in
 * ParameterList and UriString, and errors are reported through LastRequestError rather than
 * exceptions. The constructor calls the virtual Initialize, so derived overrides run during base
 * construction. A reply whose only key is "error" counts as a failure: its contents go to
 * LastRequestError and ParsedResponse is cleared.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;
using System.Collections.Specialized;

namespace MelveTor.Tools.ArcGISTools
{
    public abstract class SimpleRestClient : IDisposable
    {

        public string ContentType { get; set; }
        public string LastRequestError { get; set; }
        /// <summary>
        /// The URI string passed to the REST endpoint. So far, the format is [layer]/query?[parm0]=[value0]&[parm0]=[value0] and so on.
        /// </summary>
        public string UriString { get; set; }
        /// <summary>
        /// Normally handled by the HTTP Get method, but is not always handled by HTTP Post. It is additional record and/or error processing information.
        /// </summary>
        public IDictionary<string, object> ParsedResponse { get; private set; }
        /// <summary>
        /// Query parameters that derived classes join into the request string; the list is created
        /// before Initialize runs so that Initialize can clear it.
        /// </summary>
        public List<RestGetParameter> ParameterList { get; private set; }
        public bool HasGUI { get; set; }

        /// <summary>
        /// ParameterList must exist before the virtual Initialize call, which clears it; a derived
        /// override runs here, before the derived constructor body.
        /// </summary>
        public SimpleRestClient()
        {
            this.HasGUI = false;
            this.ParameterList = new List<RestGetParameter>();
            this.Initialize();
        }
        /// <summary>
        /// Same as HttpRestGet; the reply is parsed into ParsedResponse.
        /// </summary>
        public bool HttpRestGetAuthenticate(string Uri)
        {
            return this.HttpRestGet(Uri);
        }

        /// <summary>
        /// Returns false when the download fails, the reply cannot be parsed, or it holds only an
        /// error; LastRequestError tells which.
        /// </summary>
        public bool HttpRestGet(string Uri)
        {
            bool success = true;

            this.LastRequestError = String.Empty;

            HttpClient httpClient = new HttpClient();

            if (!httpClient.HttpGet(Uri, this.ContentType))
            {
                this.LastRequestError = httpClient.LastRequestError;
                httpClient = null;
                return false;
            }

            success = ParseResponse(httpClient.Response);
            httpClient = null;
            return success;
        }

        /// <summary>
        /// Returns the body without parsing, leaving ParsedResponse as it was; String.Empty signals
        /// failure, with LastRequestError set.
        /// </summary>
        public string HttpRestGetRaw(string Uri)
        {
            this.LastRequestError = String.Empty;

            HttpClient httpClient = new HttpClient();

            if (!httpClient.HttpGet(Uri, this.ContentType))
            {
                this.LastRequestError = httpClient.LastRequestError;
                httpClient = null;
                return String.Empty;
            }

            return httpClient.Response;
        }

        /// <summary>
        /// An empty reply is treated as a failure and the HTTP client's error is copied, so a
        /// server that answers with an empty body also yields String.Empty.
        /// </summary>
        public string HttpRestPost(string Uri, NameValueCollection nameValueCollection)
        {
            this.LastRequestError = String.Empty;

            HttpClient httpClient = new HttpClient();

            string response = httpClient.HttpPost(Uri, nameValueCollection);

            if (response.IsNullOrEmpty())
            {
                this.LastRequestError = httpClient.LastRequestError;
                httpClient = null;
                return String.Empty;
            }

            return response;
        }

        // Get inner exception message and stack trace.
        public void HandleException(string method, string routine, Exception ex)
        {
            // Same format as HttpClient's handler, but the text goes to this client's
            // LastRequestError.
            StringBuilder sb = new StringBuilder();

            sb.Append("Exception in ");
            sb.Append(method);
            sb.Append("->");
            sb.Append(routine);
            sb.Append(": ");
            sb.Append(ex.Message);

            if (ex.InnerException != null)
            {
                sb.Append("\n   Inner Exception: " + ex.InnerException.Message);
            }
            sb.Append(" Stack: ");
            sb.Append(ex.StackTrace);
            this.LastRequestError = sb.ToString();
            sb = null;
        }

        /// <summary>
        /// Resets the content type, UriString, errors and ParameterList; derived classes call this
        /// first in their overrides.
        /// </summary>
        public virtual void Initialize()
        {
            this.ContentType = "text/xml";
            this.UriString = String.Empty;
            this.LastRequestError = String.Empty;
            this.ParameterList.Clear();
        }

        /// <summary>
        /// Release the parameter list and the parsed response.
        /// </summary>
        public virtual void Dispose()
        {
            // Leaves ParameterList and ParsedResponse null; a second call finds both null and does
            // nothing.
            if (this.ParameterList != null)
            {
                ParameterList.Clear();
                this.ParameterList = null;
            }
            if (this.ParsedResponse != null)
            {
                this.ParsedResponse = null;
            }
        }

        /// <summary>
        /// Deserializes the reply into ParsedResponse and returns false on an exception or an
        /// error-only reply, with ParsedResponse set to null in both cases.
        /// </summary>
        private bool ParseResponse(string RawRestResponse)
        {
            bool rc = true;

            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();

            try
            {
                // JavaScriptSerializer rejects input longer than MaxJsonLength, so the limit is
                // raised to fit the reply.
                if(javaScriptSerializer.MaxJsonLength < RawRestResponse.Length)
                {
                    javaScriptSerializer.MaxJsonLength = RawRestResponse.Length + 1;
                }

                ParsedResponse = javaScriptSerializer.DeserializeObject(RawRestResponse) as IDictionary<string, object>;

                // Should be empty; gotta ensure this or failure to load the response can go undetected.
                if(HasJsonError())
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                HandleException("SimpleRestClient", "ParseResponse", ex);
                ParsedResponse = null;
                rc = false;
            }
            return rc;
        }

        // Check if the response holds nothing but an "error" entry.
        private bool HasJsonError()
        {
            // Only a reply with exactly one key, "error", counts; an "error" key alongside other
            // keys is left in ParsedResponse. Example: {"error":{"code":400,"message":"Invalid"}}
            // gives "code: 400\nmessage: Invalid\n".
            if (ParsedResponse.Count == 1 && ParsedResponse.ContainsKey("error"))
            {
                IDictionary<string, object> jsonErrors = null;
                object errorValue = new object();
                if (ParsedResponse.TryGetValue("error", out errorValue))
                {
                    LastRequestError = String.Empty;
                    jsonErrors = errorValue as IDictionary<string, object>;
                    if (jsonErrors != null)
                    {
                        foreach (var item in jsonErrors)
                        {
                            LastRequestError += String.Format("{0}: {1}\n", item.Key.ToString(), item.Value.ToString());
                        }
                    }
                }
                // When the error value is not a dictionary, its ToString text is used instead.
                if(String.IsNullOrEmpty(LastRequestError))
                {
                    LastRequestError = errorValue.ToString();
                }
                // Cleared so that GetRecords and other readers do not treat the error as data.
                ParsedResponse = null;
                return true;
            }
            return false;
        }
    }
}
