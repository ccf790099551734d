/*
 * Base class for credit card processor clients. It cleans field values before they go into an XML
 * request, posts that XML over HTTP(S) to an address the subclass supplies, and parses the reply
 * into an XmlDocument. Failures come back as an ErrorCode, never as an exception. Subclasses set
 * _EscapeSpecialCharacters to choose how markup characters are handled, and ForceUseTls12 and the
 * fee flag change how PostXML connects.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Xml;

namespace MelveTor.Tools.CreditCard
{
    public abstract class BaseCreditCardTools
    {
        #region Protected Members
        /// <summary>
        /// Defaults to false, so markup characters are stripped. Subclasses set it to true to get
        /// XML entities instead; the public property only reads it.
        /// </summary>
        protected bool _EscapeSpecialCharacters = false;
        #endregion

        #region Abstract Property Members
        public abstract string WebRequestAddress { get; }
        #endregion

        #region Public Property Members
        public bool ForceUseTls12 { get; set; }
        public bool EscapeSpecialCharacters { get { return _EscapeSpecialCharacters; } }
        /// <summary>
        /// Defaults to the main address, so a subclass needs to override it only when fee postings
        /// go to a separate endpoint.
        /// </summary>
        public virtual string WebRequestAddressFee { get { return WebRequestAddress; } }
        #endregion

        #region Protected Methods
        protected string MakeSafeString(string value)
        {
            return MakeSafeString(value, false);
        }
        /// <summary>
        /// The characters &amp; &lt; &gt; ' and " are first either turned into entities or removed.
        /// The filter then keeps only letters, digits, # , - . and, in escape mode, &amp; and ; so
        /// that entities survive. Spaces and all other punctuation are dropped, and # is dropped
        /// unless allowPound is set. For example, "A &amp; B #5" gives "AB5" without escaping and
        /// "A&amp;amp;B5" with escaping.
        /// </summary>
        protected string MakeSafeString(string value, bool allowPound)
        {
            // A null value is treated as empty, so callers always get a non-null string back.
            if (value == null)
            {
                value = string.Empty;
            }

            if (EscapeSpecialCharacters)
            {
                value = value.Replace("&", "&amp;");
                value = value.Replace("<", "&lt;");
                value = value.Replace(">", "&gt;");
                value = value.Replace("'", "&apos;");
                value = value.Replace("\"", "&quot;");
            }
            else
            {
                value = value.Replace("&", "");
                value = value.Replace("<", "");
                value = value.Replace(">", "");
                value = value.Replace("'", "");
                value = value.Replace("\"", "");
            }

            string sd = string.Empty;

            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] != '#' || allowPound)
                {
                    if (Char.IsLetterOrDigit(value[i]) || value[i] == '#' || value[i] == ',' || value[i] == '-' || value[i] == '.' || value[i] == '\'' || (EscapeSpecialCharacters && (value[i] == '&' || value[i] == ';')))
                    {
                        sd += value[i].ToString();
                    }
                }
            }

            return sd;
        }
        protected string MakeSafeString(string value, int maxLength)
        {
            return MakeSafeString(value, maxLength, false);
        }
        /// <summary>
        /// Filtering runs before truncation, so maxLength applies to the filtered text, including
        /// any entities that escaping added.
        /// </summary>
        protected string MakeSafeString(string value, int maxLength, bool allowPound)
        {
            value = MakeSafeString(value, allowPound);

            value = StringTools.MaxStringLength(value, maxLength);

            return value;
        }
        /// <summary>
        /// Accepts the server certificate only when the platform reported no SSL policy errors.
        /// </summary>
        protected static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            return policyErrors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Posts xmlData and, on success, puts the parsed reply in xmlResponse. Every failure
        /// leaves xmlResponse null and returns an ErrorCode with success false.
        /// </summary>
        protected ErrorCode PostXML(string xmlData, out XmlDocument xmlResponse, bool forFee = false)
        {
            xmlResponse = null;
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse webResponse = null;

            // The callback lives on the process-wide ServicePointManager. Removing it before
            // adding it keeps repeated calls from chaining duplicate copies. A new delegate still
            // matches the existing one because both wrap the same static method.
            ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(ValidateRemoteCertificate));
            ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(ValidateRemoteCertificate));
            
            try
            {
                string url = WebRequestAddress;

                if (forFee)
                {
                    url = WebRequestAddressFee;
                }

                // Both branches set the same process-wide protocol set. When neither applies,
                // SecurityProtocol keeps whatever value it already had.
                if (ForceUseTls12)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                else if (GetDotNetVersion.Is45OrLaterInstalled())
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }

                httpWebRequest = System.Net.WebRequest.Create(url) as HttpWebRequest;

                httpWebRequest.Method = "POST";

                httpWebRequest.ContentType = "application/x-www-form-urlencoded";

                UTF8Encoding utf8encoder = new UTF8Encoding();

                // The body is sent exactly as the UTF-8 bytes of xmlData, and ContentLength must
                // match that byte count.
                byte[] sentData = utf8encoder.GetBytes(xmlData);

                httpWebRequest.ContentLength = sentData.Length;

                Stream requestStream = httpWebRequest.GetRequestStream();

                requestStream.Write(sentData, 0, sentData.Length);

                requestStream.Close();

                string arrivedData = string.Empty;

                webResponse = httpWebRequest.GetResponse() as HttpWebResponse;

                // Non-OK statuses fall into the general catch below and come back as a failure
                // message. Error statuses usually surface earlier as a WebException from
                // GetResponse.
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    Stream responseStream = webResponse.GetResponseStream();

                    StreamReader readStream = new StreamReader(responseStream, Encoding.UTF8);

                    string txtResponse = readStream.ReadToEnd();

                    readStream.Close();

                    txtResponse = txtResponse.Trim();

                    byte[] byteArray = new byte[txtResponse.Length];
                    byteArray = utf8encoder.GetBytes(txtResponse);

                    // An empty or whitespace-only reply returns failure here, before parsing. The
                    // finally block still runs on this path.
                    if (txtResponse.IsNullOrEmpty())
                    {
                        return new ErrorCode(false, "Unable to parse empty response from credit card processor.");
                    }

                    MemoryStream ms = new MemoryStream(byteArray);
                    XmlTextReader reader = new XmlTextReader(ms);

                    var ret = new XmlDocument();
                    // Malformed XML throws here and is reported by the general catch. xmlResponse
                    // is assigned only after Load succeeds, so it stays null on a parse error.
                    ret.Load(reader);

                    xmlResponse = ret;

                    reader.Close();
                }
                else
                {
                    throw new Exception("HTTP status code \"" + webResponse.StatusCode + "\" returned from server");
                }

                webResponse.Close();
            }
            catch (WebException wex)
            {
                // Beyond the short message, a WebException also gets a detail text built from the
                // response headers (when a response exists), the source, the stack trace, the
                // status and the target site.
                string msg = GetExceptionMessage(wex.Message);

                string detailError = "WebException Details:\n";
                if (wex.Response == null)
                {
                    detailError += "\n\nReponse Headers: null\n\n";
                }
                else
                {
                    detailError += "\n\nReponse Headers: \"" + wex.Response.Headers.ToString() + "\"\n\n";
                }
                
                detailError += "\n\nSource: \"" + wex.Source + "\"\n\n";
                detailError += "\n\nStackTrace: \"" + wex.StackTrace + "\"\n\n";
                detailError += "\n\nStatus: \"" + wex.Status.GetDescription() + "\"\n\n";
                detailError += "\n\nTargetSite: \"" + wex.TargetSite + "\"\n\n";

                return new ErrorCode(false, "Posting credit card payment failed with the following error: " + msg, detailError);
            }
            catch (Exception ex)
            {
                string msg = GetExceptionMessage(ex.Message);

                return new ErrorCode(false, "Posting credit card payment failed with the following error: " + msg);
            }
            finally
            {
                try
                {
                    // Closing is best-effort. Any exception here is swallowed, so cleanup can
                    // never replace the result already chosen by the try or catch blocks.
                    if (httpWebRequest != null)
                    {
                        httpWebRequest.GetRequestStream().Close();
                    }
                    if (webResponse != null)
                    {
                        webResponse.GetResponseStream().Close();
                    }
                }
                catch
                {
                }

                // Removing the callback on every exit path keeps this class's check from staying
                // on the shared ServicePointManager after the call ends.
                ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(ValidateRemoteCertificate));
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Matches the two known prefixes case-insensitively and appends upgrade guidance for the
        /// framework. Any other message is returned unchanged.
        /// </summary>
        private string GetExceptionMessage(string msg)
        {
            if (msg.StartsWith("The requested security protocol is not supported", StringComparison.OrdinalIgnoreCase))
            {
                string newMsg = string.Format("{0}\r\n{1}"
                                              ,
                                                msg
                                              ,
                                                "Unable to process payment because the Microsoft .NET Framework version is too old. Please install Microsoft .NET Framework 4.5 or newer. Installation file can be downloaded from here: \r\n\r\nhttps://www.microsoft.com/en-us/download/details.aspx?id=30653");
                return newMsg;
            }
            else if (msg.StartsWith("An unexpected error occurred on a send", StringComparison.OrdinalIgnoreCase))
            {
                string newMsg = string.Format("{0}\r\n{1}"
                                             , 
                                               msg
                                             , 
                                               "Unable to process payment, likely because the Microsoft .NET Framework version is too old. Please install Microsoft .NET Framework 4.5 or newer. Installation file can be downloaded from here: \r\n\r\nhttps://www.microsoft.com/en-us/download/details.aspx?id=30653");
                return newMsg;
            }

            return msg;
        }
        #endregion Protected Methods
    }
}
