/*
 * Trace listener that writes to a file and puts the current local time in front of each WriteLine
 * message.
 */
using System;
using System.Diagnostics;

namespace LanbeLia.Tools
{
    public class TimeStampTextWriterTraceListener : TextWriterTraceListener
    {
        public TimeStampTextWriterTraceListener(string fileName) : base(fileName) { }

        public override void WriteLine(string message)
        {
            // At 14:05:09, "Start" becomes "14:05:09 - Start". Plain Write calls get no timestamp.
            string formattedMessage = string.Format("{0:HH:mm:ss} - {1}", DateTime.Now, message);
            base.WriteLine(formattedMessage);
        }
    }
}
