using System.Collections.Generic;
using System.Linq;
using MelveTor.Settings;
using MelveTor.Tools.Email;

namespace MelveTor.Tools
{
    /// <summary>
    /// Carries SMTP delivery settings on top of the base email arguments; the fields are public and
    /// are set by the caller after construction.
    /// </summary>
    public class SMTPEmailArgs : BRALANOREmailArgs
    {
        //public
        public string SMTPServerName;
        public string SMTPSenderEmail;
        public string SMTPSenderName; //presented in outgoing emails from Sender
        public List<string> ToAddresses;

        public bool UseSuppliedUserNameAndPassword; //this overrides both use of database settings and UseDefaultCredentials because supplied username and password are actual credentials
        public bool UseDefaultCredentials;  // uses the credentials of the Windows login that is logged in

        public string SMTPUserName;
        public string SMTPPassword;

        public int SMTPPort;
        public bool SMTPEnableSsl;

        public SMTPEmailArgs(string subject, string bodyText, string toAddress, EmailDatabaseSettings emailSettings) : base(subject, bodyText, toAddress, emailSettings)
        {
            // The list is always created, so ToAddresses is never null even when no recipient is
            // given.
            ToAddresses = new List<string>();

            // A null or empty toAddress leaves ToAddresses empty rather than adding a blank entry.
            if (!string.IsNullOrEmpty(toAddress))
            {
                ToAddresses.Add(toAddress);
            }
        }

        /// <summary>
        /// Same recipient handling as the other constructor; only the settings passed to the base
        /// differ.
        /// </summary>
        public SMTPEmailArgs(string subject, string bodyText, string toAddress, ApplicationDatabaseSettings dbSettings) : base(subject, bodyText, toAddress, dbSettings)
        {
            ToAddresses = new List<string>();

            if (!string.IsNullOrEmpty(toAddress))
            {
                ToAddresses.Add(toAddress);
            }
        }
    }
}
