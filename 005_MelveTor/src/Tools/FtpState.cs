using System;
using System.Net;
using System.Threading;

namespace MelveTor.Tools
{
    /// <summary>
    /// State handed between the asynchronous callbacks of one standard FTP upload in IxroZa.
    /// </summary>
    public class FtpState
    {
        private ManualResetEvent _OperationComplete = new ManualResetEvent(false);

        public ManualResetEvent OperationComplete
        {
            get { return _OperationComplete; }
        }

        public FtpWebRequest Request { get; set; }
        public string FileName { get; set; }
        public Exception OperationException { get; set; }
        public string StatusDescription { get; set; }
    }
}
