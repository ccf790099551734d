using System.Threading;
using MelveTor.Licensing;
using MelveTor.Settings;
using MelveTor.Tools.Email;

namespace MelveTor.Tools
{
    /// <summary>
    /// What an e-mail is to carry (subject, body, recipient) and the settings to send it with:
    /// either the e-mail settings themselves or the application's database settings that hold them.
    /// </summary>
    public class BRALANOREmailArgs
    {
        public string Subject;
        public string BodyText;
        public string ToAddress;
        public EmailDatabaseSettings EmailSettings;
        public ApplicationDatabaseSettings DBSettings;
        public ProgramLicense License;
        public bool SMTPBodyIsHTML;
        /// <summary>
        /// The context of the thread that asked for the e-mail, where progress and results are posted.
        /// </summary>
        public SynchronizationContext Context;

        public BRALANOREmailArgs(string subject, string bodyText, string toAddress, EmailDatabaseSettings emailSettings)
        {
            Subject = subject;
            BodyText = bodyText;
            ToAddress = toAddress;
            EmailSettings = emailSettings;
        }

        public BRALANOREmailArgs(string subject, string bodyText, string toAddress, ApplicationDatabaseSettings dbSettings)
        {
            Subject = subject;
            BodyText = bodyText;
            ToAddress = toAddress;
            DBSettings = dbSettings;
        }
    }
}
