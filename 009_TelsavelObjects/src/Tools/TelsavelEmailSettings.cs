/*
 * Builds email settings for startup-error messages by fixing the sender, SMTP server, port and
 * credentials in the constructor and then loading recipients from the unit settings file. The
 * server depends on ServiceTools.IsBralanorHosted, and the database link inherited from the base
 * settings is cleared. FillSettings always records the unit names, but adds recipients only when
 * the first remote-site row enables startup-error email.
 */
using System;
using MelveTor;
using MelveTor.Data;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.Tools;
using MelveTor.Tools.Email;
using System.Collections.Generic;
using System.Linq;

namespace Telsavel.Objects.Tools
{
    public class TelsavelEmailSettings : EmailDatabaseSettings
    {
        private const string isSupportEmail = "is-support@company.example";
        private const string externalSmtpServer = "203.0.113.10";
        private const string internalSmtpServer = "172.17.17.21";
        private const int smtpPort = 25;
        private const string smtpUserName = "<SMTP_USER_NAME>";
        private const string smtpPass = "<SMTP_PASSWORD>";

        /// <summary>
        /// Holds distinct, non-blank addresses in file order, each kept exactly as stored.
        /// </summary>
        public List<string> EmailAddresses { get; private set; }
        public string Units { get; private set; }

        public TelsavelEmailSettings() : base()
        {
            this.EmailAddresses = new List<string>();

            // overriding base and always disabling
            this.DbInfo = null;
            DisableOutlookWarnings = false;

            this.EmailSMTPFromAddress = "TELSAVELErrorMail@company.example";
            this.EmailSMTPFromName = "TELSAVEL Startup Error";
            // The internal server is chosen when IsBralanorHosted is true, the external one
            // otherwise.
            this.EmailSMTPServer = ServiceTools.IsBralanorHosted ? internalSmtpServer : externalSmtpServer;
            this.EmailSMTPPort = smtpPort;
            this.EmailSMTPUseCustomCredentials = true;
            this.EmailSMTPUserName = smtpUserName;
            this.EmailSMTPPassword = smtpPass;


            FillSettings();
        }

        private void FillSettings()
        {
            using (DotNetApplicationSettings settingsDs = new DotNetApplicationSettings())
            {
                var manager = new DotNetApplicationSettingsManager(settingsDs);
                manager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);

                // Units is filled before any check, so it is set even when no recipients are
                // added.
                this.Units = string.Join(", ", settingsDs.Unit.Select(u => u.UnitName).ToArray());

                // With no remote site or no error addresses, the list stays empty.
                if (settingsDs == null || settingsDs.RemoteSite.Count <= 0 || settingsDs.ErrorEmailAddresses.Count <= 0) return;
                
                var row = settingsDs.RemoteSite[0];
                if (!row.IsSendEmailOnStartupErrorNull() && row.SendEmailOnStartupError == 1)
                {
                    foreach (var emailAddress in settingsDs.ErrorEmailAddresses)
                    {
                        // Blank entries are skipped; duplicates are matched by exact string, so
                        // two addresses that differ only in case are both kept.
                        if (!emailAddress.emailAddress.Trim().IsNullOrEmpty() && !EmailAddresses.Contains(emailAddress.emailAddress)) EmailAddresses.Add(emailAddress.emailAddress);
                    }
                }
            }
        }
    }
}
