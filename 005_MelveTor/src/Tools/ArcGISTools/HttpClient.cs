/*
 * Performs single HTTP GET and POST requests with WebClient and keeps the outcome on the instance
 * instead of throwing. HttpGet sets the process-wide TLS protocol through
 * HttpSecurityProtocolConfigurator before downloading into Response, while HttpPost returns the
 * reply text directly. Both turn exceptions into a message in LastRequestError, so callers check
 * the return value and then that property.
 */
using System;
using System.Text;
using System.Net;
using System.Collections.Specialized;

namespace MelveTor.Tools.ArcGISTools
{
    public class HttpClient
    {
        public string LastRequestError { get; private set; }
        public string Response { get; private set; }

        public HttpClient()
        {
            this.LastRequestError = String.Empty;
            this.Response = String.Empty;
        }

        /// <summary>
        /// Returns false with LastRequestError set on an empty Uri or a failed download; on success
        /// Response holds the body.
        /// </summary>
        public bool HttpGet(string Uri, string ContentType)
        {
            // http://stackoverflow.com/questions/20026587/could-not-create-ssl-tls-secure-channel
            // add system.net tag in the app config:
            // <system.net><settings><servicePointManager securityProtocol="Ssl3, Tls, Tls11, Tls12" /></settings></system.net>
            // OR
            // ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            LastRequestError = String.Empty;
            // Both are cleared so a failed call never leaves the previous reply behind.
            Response = String.Empty;

            if (String.IsNullOrEmpty(Uri))
            {
                LastRequestError = "The Uri String empty";
                return false;
            }

            HttpSecurityProtocolConfigurator SecurityConfigurator = new HttpSecurityProtocolConfigurator();
            // Passing requireSSL as false makes the configurator set the protocol without
            // rejecting plain HTTP.
            if (!SecurityConfigurator.SetSecurityProtocol(Uri, false))
            {
                LastRequestError = SecurityConfigurator.ErrorMsg;
                return false;
            }

            using (WebClient wc = new WebClient())
            {
                try {
                    Response = wc.DownloadString(Uri);
                }
                catch (Exception ex) {
                    HandleException("HttpGet", "DownloadString", ex);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Posts the collection as a form to Uri and decodes the reply bytes as UTF-8. On an
        /// exception it returns an empty string, with the details in LastRequestError.
        /// </summary>
        public string HttpPost(string Uri, NameValueCollection paramse)
        {
            string result = "";
            using (WebClient wc = new WebClient())
            {
                try
                {
                    byte[] response = wc.UploadValues(Uri, paramse);
                    result = Encoding.UTF8.GetString(response);
                }
                catch (Exception ex)
                {
                    HandleException("HttpPost", "UploadValues", ex);
                }
            }

            return result;
        }

        // Get inner exception message and stack trace.
        private void HandleException(string method, string routine, Exception ex)
        {
            // Builds "Exception in method->routine: message", adds the inner exception's message
            // on a new line when there is one, then appends the stack trace.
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
            LastRequestError = sb.ToString();
            sb = null;
        }
    }
}
