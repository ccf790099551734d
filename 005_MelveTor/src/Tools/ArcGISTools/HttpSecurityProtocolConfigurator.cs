/*
 * Sets ServicePointManager.SecurityProtocol, which applies to the whole process, before a request,
 * and reports whether the URL meets an SSL requirement.
 */
using System;
using System.Net;

namespace MelveTor.Tools.ArcGISTools
{
    public class HttpSecurityProtocolConfigurator
    {
        public string ErrorMsg { get; private set; }

        public HttpSecurityProtocolConfigurator()
        {
        }

        public bool SetSecurityProtocol(string Uri, bool requireSSL)
        {
            bool rc = true;

            ErrorMsg = String.Empty;

            // http://stackoverflow.com/questions/20026587/could-not-create-ssl-tls-secure-channel
            if (String.IsNullOrEmpty(Uri) || Uri.ContainsCaseInsensitive("HTTP:"))
            {
                // Empty or plain-HTTP URLs fail only when SSL is required.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (requireSSL)
                {
                    rc = false;
                    ErrorMsg = "Setting requires SSL, URL is HTTP only (not HTTPS)";
                }
            }
            else if (Uri.ContainsCaseInsensitive("HTTPS"))
            {
                // When the GetDotNetVersion check fails, the call still sets TLS 1.2 but fails if
                // SSL is required.
                if (GetDotNetVersion.Is45OrLaterInstalled())
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                else
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    if (requireSSL)
                    {
                        rc = false;
                        ErrorMsg = "The .Net 4.5 library must be installed on this workstation";
                    }
                }
            }
            else
            {
                // URLs naming neither scheme are refused only when requireSSL is set.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (requireSSL)
                {
                    rc = false;
                    ErrorMsg = "Unknown protocol";
                }
            }
            return rc;
        }
    }
}
