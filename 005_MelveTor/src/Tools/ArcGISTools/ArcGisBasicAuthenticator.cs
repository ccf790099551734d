/*
 * Obtains an ArcGIS token from a generateToken endpoint and keeps it in AuthenticationToken for
 * IAuthenticator users such as the layer loader. Callers set the credentials, pick a client type,
 * build the endpoint from a service URL, then call AuthenticateCheck. That method reuses a
 * non-empty token or else runs Authenticate. Authenticate first POSTs the values and takes the
 * response body as the token. If that yields nothing, it sends a GET with the same values as a
 * query string and GetToken reads "token" from the parsed JSON. The steps share request state
 * inherited from SimpleRestClient: ParameterList, UriString, ParsedResponse and LastRequestError.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;

    public class ArcGisBasicAuthenticator : SimpleRestClient, IAuthenticator
    {
        public string AuthenticationUserName { get; set; }

        public string AuthenticationPassword { get; set; }

        public string AuthenticationEndpoint { get; set; }

        /// <summary>
        /// Set only through SetAuthenticationClient. It starts empty, so an empty "client" value is
        /// sent until a client type is chosen.
        /// </summary>
        public string AuthenticationClient { get; private set; }

        public string AuthenticationReferer { get; set; }

        public string AuthenticationIp { get; set; }

        /// <summary>
        /// Token lifetime asked of the server, in minutes, sent as the "expiration" value; defaults
        /// to 150.
        /// </summary>
        public int AuthenticationExpireMinutes { get; set; }

        public string AuthenticationToken { get; private set; }

        public DateTime TokenExpires { get; private set; }

        public string LastError
        {
            get
            {
                // A view onto the inherited LastRequestError, so errors from the security-protocol
                // step and from the base client's requests both appear here.
                return LastRequestError;
            }

            private set
            {
                LastRequestError = value;
            }
        }

        public ArcGisBasicAuthenticator()
        {
            this.AuthenticationPassword = string.Empty;
            this.AuthenticationUserName = string.Empty;
            this.AuthenticationEndpoint = string.Empty;
            this.AuthenticationExpireMinutes = 150;
            this.AuthenticationToken = string.Empty;
            this.AuthenticationClient = string.Empty;
            // The referer starts as the non-empty text "referer", unlike the other string
            // settings, and is sent with every token request.
            this.AuthenticationReferer = "referer";
            this.AuthenticationIp = string.Empty;
        }

        /// <summary>
        /// Each member maps to a "client" value; note that the member spelled referrer produces the
        /// string "referer".
        /// </summary>
        public enum ClientType
        {
            referrer,
            ip,
            requestip
        }

        public void SetAuthenticationClient(ClientType clientType)
        {
            switch (clientType)
            {
                case ClientType.referrer:
                    AuthenticationClient = "referer";
                    break;

                case ClientType.ip:
                    AuthenticationClient = "ip";
                    break;

                case ClientType.requestip:
                    AuthenticationClient = "requestip";
                    break;
            }
        }

        public void MakeAuthenticationEndpointFromBaseUrl(string baseUrl, bool useAlternateAuthenicationUrl)
        {
            if (useAlternateAuthenicationUrl)
            {
                var match = Regex.Match(baseUrl, "http://.+?/rest/");
                if (!match.Success)
                {
                    match = Regex.Match(baseUrl, "https://.+?/rest/");
                }
                if (match.Success)
                {
                    AuthenticationEndpoint = match.Value.TrimEnd("rest/") + "tokens/generateToken?";
                }
            }
            else
            {
                var match = Regex.Match(baseUrl, "http://.+?/");
                if (!match.Success)
                {
                    match = Regex.Match(baseUrl, "https://.+?/");
                }
                if (match.Success)
                {
                    AuthenticationEndpoint = match.Value + "arcgis/tokens/generateToken?";
                }
            }
        }

        public bool AuthenticateCheck()
        {
            // Expiry is not checked: any non-empty token is reused as is.
            if (!string.IsNullOrEmpty(AuthenticationToken))
            {
                return true;
            }

            return Authenticate();
        }

        public bool Authenticate()
        {
            //
            // Always make sure our security protocol is up to date.
            //        
            var securityConfig = new HttpSecurityProtocolConfigurator();
            // The security-protocol step runs before any request. If it fails, its message is
            // stored and no request is sent.
            if (!securityConfig.SetSecurityProtocol(AuthenticationEndpoint, false))
            {
                LastRequestError = securityConfig.ErrorMsg;
                return false;
            }

            //
            // Use a POST the first time
            //
            var paramList = new NameValueCollection();
            paramList.Add("username", AuthenticationUserName);
            paramList.Add("password", AuthenticationPassword);
            paramList.Add("client", AuthenticationClient);
            paramList.Add("referer", AuthenticationReferer);
            paramList.Add("ip", AuthenticationIp);
            paramList.Add("expiration", AuthenticationExpireMinutes.ToString());
            // The endpoint ends in "?", so the non-credential values go on the URL while all of
            // them, including username and password, also go in the form body.
            var responseString = HttpRestPost(AuthenticationEndpoint + GetPostQueryStringParameters(false), paramList);
            // When HasValue accepts the body, the whole body is stored as the token without JSON
            // parsing.
            if (responseString.HasValue())
            {
                AuthenticationToken = responseString;
                return true;
            }

            //
            // Then try a GET just in case
            //
            ParameterList.Clear();
            ParameterList.Add(new RestGetParameter("username", AuthenticationUserName));
            ParameterList.Add(new RestGetParameter("password", AuthenticationPassword));
            ParameterList.Add(new RestGetParameter("client", AuthenticationClient));
            ParameterList.Add(new RestGetParameter("referer", AuthenticationReferer));
            ParameterList.Add(new RestGetParameter("ip", AuthenticationIp));
            ParameterList.Add(new RestGetParameter("expiration", AuthenticationExpireMinutes.ToString()));
            CreatePostData();
            if (!HttpRestGetAuthenticate(AuthenticationEndpoint + UriString))
            {
                return false;
            }
            // GetToken reads the inherited ParsedResponse after this GET.
            return GetToken();
        }

        /// <summary>
        /// Takes the last IPv4 address in the host's list. If there is none, the "?" starting value
        /// is what gets assigned.
        /// </summary>
        public void SetAuthenticationIpToLocalIp()
        {
            IPHostEntry host;
            string myIP = "?";
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    myIP = ip.ToString();
                }
            }
            if (string.IsNullOrEmpty(myIP))
            {
                AuthenticationIp = string.Empty;
                return;
            }
            AuthenticationIp = myIP;
        }        

        public bool GetToken()
        {
            var result = false;
            var token = AuthenticationToken;
            var tokenExpires = string.Empty;
            // The old token is cleared first, so a response without a usable "token" leaves
            // AuthenticationToken empty and the next AuthenticateCheck tries again. The method
            // returns true only for a present, non-empty token.
            AuthenticationToken = string.Empty;
            if (ParsedResponse == null)
            {
                return result;
            }

            if (ParsedResponse.ContainsKey("token"))
            {
                var checkToken = ParsedResponse["token"];
                if (!string.IsNullOrEmpty(checkToken.ToString()))
                {
                    AuthenticationToken = checkToken.ToString();
                    result = true;
                }
            }

            if (ParsedResponse.ContainsKey("expires"))
            {
                var expires = ParsedResponse["expires"];
                if (!string.IsNullOrEmpty(expires as string))
                {
                    tokenExpires = expires as string;
                }
            }

            return result;
        }

        private void CreatePostData()
        {
            // An existing UriString is kept as is and the parameter list is not read.
            if (!string.IsNullOrEmpty(UriString))
            {
                return;
            }

            // no existing uri. we need to build one from the parameter list
            var paramData = new StringBuilder(500);
            // Empty values are skipped and "f=json" always ends the string. Example: username "u",
            // password "p w", client "ip", referer "referer", empty ip and expiration 150 give
            // "username=u&password=p%20w&client=ip&referer=referer&expiration=150&f=json".
            foreach (var param in ParameterList)
            {                
                if (!string.IsNullOrEmpty(param.Value))
                {
                    // Empty values are dropped. Values are URL-encoded so reserved characters
                    // inside a value do not break the query.
                    paramData.AppendFormat("{0}={1}&", param.Parameter, Uri.EscapeDataString(param.Value));
                }
            }
            paramData.Append("f=json");            
            UriString = paramData.ToString();
        }

        private string GetPostQueryStringParameters(bool includeUserAndPassword)
        {
            String paramData = String.Empty;
            if (includeUserAndPassword)
            {
                paramData = string.Format("username={0}&password={1}&", AuthenticationUserName, AuthenticationPassword);
            }
            // Here values are inserted without escaping and empty ones are kept. Example with
            // client "referer", empty ip and the default expiration:
            // "client=referer&referer=referer&ip=&expiration=150". With includeUserAndPassword,
            // the credentials come first.
            return paramData + string.Format("client={0}&referer={1}&ip={2}&expiration={3}", AuthenticationClient, AuthenticationReferer, AuthenticationIp, AuthenticationExpireMinutes.ToString());
        }
    }
}
