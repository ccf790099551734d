using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using MelveTor.Licensing;
using MelveTor.Settings;
using MelveTor.Tools.Email;

namespace MelveTor.Tools
{
    /// <summary>
    /// Sends e-mail the way the application's settings say (Outlook, MAPI, SMTP or the own e-mail
    /// service). Installations with an internal licence send only to the vendor's own addresses
    /// until external sending is switched on.
    /// </summary>
    public static class BRALANOREmailTools
    {
        private const string InternalDomain = "@calledor.com";

        /// <summary>
        /// Set by the tech support utility to let an internal installation send to outside addresses.
        /// </summary>
        public static bool EnableExternalEmailSending;

        public static bool IsValidEmail(string address)
        {
            return address.HasNonWhiteSpaceValue() && Regex.IsMatch(address.Trim(), @"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");
        }

        /// <summary>
        /// Whether this computer is one of the vendor's own; no computer here is, so it is always false.
        /// </summary>
        public static bool IsCurrentMachineBRALANORMachine(out string message)
        {
            message = "This computer is not one of the vendor's computers.";
            return false;
        }

        /// <summary>
        /// Fails when an internal licence would send to an outside address and external sending is off.
        /// </summary>
        public static ErrorCode CheckSendInternalEmail(ProgramLicense license, ApplicationDatabaseSettings dbSettings, List<string> toAddresses)
        {
            // Only an internal licence is restricted; with no licence, or with external sending
            // switched on, every address passes.
            if (license == null || !license.IsInternal() || EnableExternalEmailSending)
            {
                return new ErrorCode(true);
            }
            // An address is internal when, trimmed, it ends with the internal domain, ignoring
            // case. Null entries are skipped, and every outside address is listed in the message.
            string[] outside = toAddresses.Where(address => address != null && !address.Trim().EndsWith(InternalDomain, StringComparison.OrdinalIgnoreCase)).ToArray();
            return outside.Length == 0
                ? new ErrorCode(true)
                : new ErrorCode(false, "This installation only sends email to internal addresses; not sent to " + string.Join(", ", outside) + ".");
        }

        public static ErrorCode SendEmail(BRALANOREmailArgs args)
        {
            // The message takes its settings, licence and context from args. Send only picks the
            // route and applies the internal-address check.
            return Send(new BRALANOREmailMessage(args), args.DBSettings, args.EmailSettings, args.License);
        }

        public static ErrorCode SendEmail(string subject, string body, string toAddress, ApplicationDatabaseSettings dbSettings, string attachmentFileName, ProgramLicense license)
        {
            return SendEmail(subject, body, toAddress, dbSettings, attachmentFileName, null, license);
        }

        public static ErrorCode SendEmail(string subject, string body, string toAddress, ApplicationDatabaseSettings dbSettings, string attachmentFileName, SynchronizationContext context, ProgramLicense license)
        {
            var files = new List<string>();
            if (attachmentFileName.HasNonWhiteSpaceValue())
            {
                files.Add(attachmentFileName);
            }
            // A blank attachment name means no attachment instead of a missing file.
            return SendEmail(subject, body, toAddress, files, dbSettings, context, license);
        }

        public static ErrorCode SendEmail(string subject, string body, string toAddress, List<string> filesToAttach, ApplicationDatabaseSettings dbSettings, SynchronizationContext context, ProgramLicense license)
        {
            var message = new BRALANOREmailMessage(subject, body, toAddress, null) { Context = context };
            message.SetAppDBSettings(dbSettings);
            // A null attachment list is treated as empty.
            message.FilesToAttach.AddRange(filesToAttach ?? new List<string>());
            return Send(message, dbSettings, null, license);
        }

        public static ErrorCode SendEmail(string subject, string body, string toAddress, List<string> filesToAttach, EmailDatabaseSettings emailSettings, SynchronizationContext context, ProgramLicense license)
        {
            var message = new BRALANOREmailMessage(subject, body, toAddress, null) { EmailSettings = emailSettings, Context = context };
            message.FilesToAttach.AddRange(filesToAttach ?? new List<string>());
            return Send(message, null, emailSettings, license);
        }

        private static ErrorCode Send(BRALANOREmailMessage message, ApplicationDatabaseSettings dbSettings, EmailDatabaseSettings emailSettings, ProgramLicense license)
        {
            message.SetLicense(license);
            // The check runs on the final recipient list before any route is chosen, so no sending
            // route can get round it.
            ErrorCode check = CheckSendInternalEmail(license, dbSettings, message.GetRecipients());
            if (!check.Success)
            {
                return check;
            }
            // EmailSettings decides the route when given; otherwise dbSettings must be set. Any
            // value not listed below sends through SMTP.
            EmailSystemType systemType = emailSettings != null ? emailSettings.EmailSystemType : dbSettings.EmailSystemType;
            switch (systemType)
            {
                case EmailSystemType.Outlook:
                    // The automatic path sends at once with no window, and for MAPI it has no
                    // owning window.
                    return message.SendEmailThroughOutlook(true);
                case EmailSystemType.MAPI:
                    return message.SendEmailThroughMAPI(IntPtr.Zero, true);
                case EmailSystemType.EmailService:
                    return message.SendEmailThroughEmailService();
                default:
                    return message.SendEmailThroughSMTP();
            }
        }
    }
}
