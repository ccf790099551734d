/*
 * Contract for an object that obtains an authentication token, reports its expiry and keeps its
 * last error.
 */
using System;

namespace MelveTor.Tools.ArcGISTools
{
    public interface IAuthenticator
    {
        string AuthenticationToken { get; }
        DateTime TokenExpires { get; }
        string LastError { get; }

        bool Authenticate();
        bool AuthenticateCheck();
    }
}
