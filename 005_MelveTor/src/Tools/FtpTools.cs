/*
 * Carries file-transfer progress to event handlers and supplies fixed login strings. FtpEventArgs
 * holds the local and remote file names, the bytes moved so far and the total length. It also has
 * a Cancel flag that handlers can set. The transfer constructor ignores host, port and user. The
 * FtpTools methods return literals that never depend on the license passed in.
 */
using System;
using System.Security.AccessControl;
using MelveTor.Licensing;
using Renci.SshNet.Sftp;
using Renci.SshNet;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Renci.SshNet.Common;

namespace MelveTor.Tools
{
    public class FtpEventArgs
    {
        private string szLocalFile;
        private string szRemoteFile;
        private long lBytesTransferred;
        private long lTotalFileLength;
        /// <summary>
        /// Starts false and is changed only through the Cancel setter.
        /// </summary>
        private bool _Cancel;

        /// <summary>
        /// Stores nothing from the exception, so every property reads null, zero or false.
        /// </summary>
        public FtpEventArgs(System.Exception exception)
        {
        }

        public FtpEventArgs(string host, int port, string user, string localfile, string remotefile, long bytestransferred, long totalfilelength)
        {
            this.szLocalFile = localfile;
            this.szRemoteFile = remotefile;
            this.lBytesTransferred = bytestransferred;
            this.lTotalFileLength = totalfilelength;
        }
        public bool Cancel { get { return _Cancel; } set { _Cancel = value; } }
        public string LocalFile { get { return szLocalFile; } }

        public string RemoteFile { get { return szRemoteFile; } }
        public long BytesTransferred { get { return lBytesTransferred; } }
        public long TotalFileLength { get { return lTotalFileLength; } }
    }

    public static class FtpTools
    {
        /// <summary>
        /// The license argument is unused, and each call returns the same literal.
        /// </summary>
        public static string DefaultN(MelveTor.Licensing.ProgramLicense license)
		{
            return "DEFAULT_USER_PLACEHOLDER";
		}

		public static string DefaultP(MelveTor.Licensing.ProgramLicense license)
		{
            return "DEFAULT_PASSWORD_PLACEHOLDER";
		}

    }
}
