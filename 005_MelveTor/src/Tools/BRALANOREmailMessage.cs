using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Threading;
using MelveTor.Licensing;
using MelveTor.Settings;
using MelveTor.Tools.Email;

namespace MelveTor.Tools
{
    /// <summary>
    /// One e-mail and the four ways the suite sends it: SMTP, the own e-mail service (through the
    /// e-mail queue), Outlook (COM) and MAPI (the Windows mail client). The SMTP and service
    /// settings come from the e-mail settings when given, else from the application's settings.
    /// </summary>
    public class BRALANOREmailMessage
    {
        public string Subject;
        public string Body;
        public string RecipientAddress;
        public string FromAddress;
        public string SenderName;
        public readonly List<string> MultipleAddresses = new List<string>();
        public readonly List<string> FilesToAttach = new List<string>();
        public EmailDatabaseSettings EmailSettings;
        /// <summary>
        /// An SMTP server (with its login) set here is used in place of the settings' server.
        /// </summary>
        public string SMTPServerName;
        public string SMTPUserName;
        public string SMTPPassword;
        public int SMTPPort = 25;
        public bool SMTPEnableSsl;
        /// <summary>
        /// With UseDefaultSMTPCredentials set, the login above is used only when UseUserSuppliedUserName is set too.
        /// </summary>
        public bool UseDefaultSMTPCredentials;
        public bool UseUserSuppliedUserName;
        /// <summary>
        /// The caller's UI thread: a MAPI send from another thread runs there.
        /// </summary>
        public SynchronizationContext Context;
        public bool IsBodyHtml;

        private ApplicationDatabaseSettings _AppDBSettings;
        private ProgramLicense _License;

        public BRALANOREmailMessage(string subject, string body, string recipientAddress, string fromAddress)
        {
            Subject = subject;
            Body = body;
            RecipientAddress = recipientAddress;
            FromAddress = fromAddress;
        }

        public BRALANOREmailMessage(BRALANOREmailArgs args)
            : this(args.Subject, args.BodyText, args.ToAddress, null)
        {
            EmailSettings = args.EmailSettings;
            _AppDBSettings = args.DBSettings;
            _License = args.License;
            IsBodyHtml = args.SMTPBodyIsHTML;
            Context = args.Context;
        }

        public void SetAppDBSettings(ApplicationDatabaseSettings appDBSettings)
        {
            _AppDBSettings = appDBSettings;
        }

        public void SetLicense(ProgramLicense license)
        {
            _License = license;
        }

        /// <summary>
        /// The recipients: RecipientAddress (which may list several, split by ';' or ',') and MultipleAddresses.
        /// </summary>
        public List<string> GetRecipients()
        {
            return (RecipientAddress ?? string.Empty).Split(';', ',').Concat(MultipleAddresses)
                   .Select(address => address.Trim()).Where(address => address.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        public ErrorCode SendEmailThroughSMTP()
        {
            EmailDatabaseSettings settings = EmailSettings;
            // An explicit server on the message overrides both settings objects entirely,
            // including port, SSL and sender.
            if (SMTPServerName.HasNonWhiteSpaceValue())
            {
                // The login goes out when a user name is given and either the caller asked for it
                // or default credentials are not wanted. Otherwise no credentials are set on the
                // client.
                bool useLogin = SMTPUserName.HasNonWhiteSpaceValue() && (UseUserSuppliedUserName || !UseDefaultSMTPCredentials);
                return SendEmailThroughSMTP(SMTPServerName, SMTPPort, FromAddress, SenderName, SMTPEnableSsl, useLogin ? new NetworkCredential(SMTPUserName, SMTPPassword) : null);
            }
            // EmailSettings wins over the application settings for every value; one of the two
            // must be set, or this throws outside the try block.
            string server = settings != null ? settings.EmailSMTPServer : _AppDBSettings.EmailSMTPServer;
            int port = settings != null ? settings.EmailSMTPPort : _AppDBSettings.EmailSMTPPort;
            // A FromAddress or SenderName set on the message overrides the configured sender.
            string from = FromAddress.HasNonWhiteSpaceValue() ? FromAddress : (settings != null ? settings.EmailSMTPFromAddress : _AppDBSettings.EmailSMTPFromAddress);
            string name = SenderName.HasNonWhiteSpaceValue() ? SenderName : (settings != null ? settings.EmailSMTPFromName : _AppDBSettings.EmailSMTPFromName);
            bool enableSsl = settings != null ? settings.EmailSMTPEnableSsl : _AppDBSettings.EmailSMTPEnableSsl;
            NetworkCredential credentials = null;
            if (settings != null ? settings.EmailSMTPUseCustomCredentials : _AppDBSettings.EmailSMTPUseCustomCredentials)
            {
                credentials = settings != null ? new NetworkCredential(settings.EmailSMTPUserName, settings.EmailSMTPPassword)
                                               : new NetworkCredential(_AppDBSettings.EmailSMTPUserName, _AppDBSettings.EmailSMTPPassword);
            }
            return SendEmailThroughSMTP(server, port, from, name, enableSsl, credentials);
        }

        private ErrorCode SendEmailThroughSMTP(string server, int port, string from, string name, bool enableSsl, NetworkCredential credentials)
        {
            try
            {
                using (var mail = new MailMessage { From = new MailAddress(from, name), Subject = Subject, Body = Body, IsBodyHtml = IsBodyHtml })
                using (var client = new SmtpClient(server, port > 0 ? port : 25))
                {
                    GetRecipients().ForEach(address => mail.To.Add(address));
                    FilesToAttach.ForEach(file => mail.Attachments.Add(new System.Net.Mail.Attachment(file)));
                    client.EnableSsl = enableSsl;
                    if (credentials != null)
                    {
                        client.Credentials = credentials;
                    }
                    client.Send(mail);
                }
                // Any failure, including a bad sender address or an unreadable attachment, is
                // returned as a failed ErrorCode instead of thrown.
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Failed to send the email through the SMTP server '" + server + "'.", ExceptionTools.GetExceptionDetailsString(ex));
            }
        }

        /// <summary>
        /// Queues the e-mail (with up to three attachments) in the application's e-mail queue and
        /// asks the e-mail service to send the queue now.
        /// </summary>
        public ErrorCode SendEmailThroughEmailService()
        {
            var batch = new BatchEmail(_License, _AppDBSettings, _AppDBSettings.DbInfo);
            // The queue takes exactly three attachment slots. Example: one file gives [file, null,
            // null]; a fourth and later files are dropped.
            string[] files = FilesToAttach.Take(3).Concat(new string[3]).Take(3).ToArray();
            Func<string, byte[]> read = file => file == null ? null : File.ReadAllBytes(file);
            ErrorCode result = new ErrorCode(true);
            // Each recipient is queued as a separate e-mail. Failures are combined, so the other
            // recipients are still queued.
            foreach (string address in GetRecipients())
            {
                result.CombineErrorCode(batch.SaveEmailForBatch(Subject, Body, address, address, Path.GetFileName(files[0] ?? string.Empty), read(files[0]), null,
                                                                Path.GetFileName(files[1] ?? string.Empty), read(files[1]), Path.GetFileName(files[2] ?? string.Empty), read(files[2]), SenderName));
            }
            // If any recipient failed to queue, the service is not asked to send. The e-mails
            // already queued stay in the queue.
            if (!result.Success)
            {
                return result;
            }
            // The service server comes from EmailSettings when given, but the queue and database
            // always come from the application settings, which must be set.
            string service = EmailSettings != null ? EmailSettings.EmailServiceServer : _AppDBSettings.EmailServiceServer;
            return BRALANOREmailServerClient.GetEmailServiceClient(service).SendImmediateEmail(_AppDBSettings.DbInfo);
        }

        public bool OutlookIsAvailable()
        {
            return COMTools.GetTypeFromProgID("Outlook.Application") != null;
        }

        /// <summary>
        /// Creates the e-mail in Outlook; it is sent at once when sendWithoutShowing is set, else
        /// shown for the user to finish.
        /// </summary>
        public ErrorCode SendEmailThroughOutlook(bool sendWithoutShowing)
        {
            try
            {
                // Passing true makes a missing Outlook throw here, which the catch turns into a
                // failed result.
                Type outlookType = Type.GetTypeFromProgID("Outlook.Application", true);
                object outlook = Activator.CreateInstance(outlookType);
                // Item type 0 is the Outlook mail item.
                object mail = COMTools.InvokeMethod(outlook, "CreateItem", 0);
                // Outlook takes all recipients in one "; "-separated string.
                COMTools.SetProperty(mail, "To", string.Join("; ", GetRecipients().ToArray()));
                COMTools.SetProperty(mail, "Subject", Subject ?? string.Empty);
                COMTools.SetProperty(mail, "Body", Body ?? string.Empty);
                object attachments = COMTools.GetProperty(mail, "Attachments");
                FilesToAttach.ForEach(file => COMTools.InvokeMethod(attachments, "Add", file));
                COMTools.InvokeMethod(mail, sendWithoutShowing ? "Send" : "Display", new object[0]);
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Failed to send the email through Outlook.", ExceptionTools.GetExceptionDetailsString(ex));
            }
        }

        /// <summary>
        /// These classes mirror the ANSI MAPI structures field for field. The field order and types
        /// must not change, or MAPISendMail reads the wrong memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationID;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int Reserved;
            public int RecipClass;
            public string Name;
            public string Address;
            public int EIDSize;
            public IntPtr EntryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            /// <summary>
            /// -1 keeps the attachment out of the body text.
            /// </summary>
            public int Position = -1;
            public string PathName;
            public string FileName;
            public IntPtr FileType;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr parentWindow, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Hands the e-mail to the Windows mail client; it is sent at once when sendWithoutShowing
        /// is set, else shown (owned by parentWindow) for the user to finish.
        /// </summary>
        public ErrorCode SendEmailThroughMAPI(IntPtr parentWindow, bool sendWithoutShowing)
        {
            SynchronizationContext context = Context;
            // The call is moved to the caller's synchronization context, normally the UI thread,
            // and waits there for the result. Context is cleared for the nested call so that the
            // call runs directly instead of posting again, and it is restored afterwards.
            if (context != null && SynchronizationContext.Current != context)
            {
                ErrorCode result = null;
                Context = null;
                context.Send(state => result = SendEmailThroughMAPI(parentWindow, sendWithoutShowing), null);
                Context = context;
                return result;
            }
            var blocks = new List<IntPtr>();
            try
            {
                // MAPI expects the recipients and the files as contiguous arrays of structures.
                // Each array is laid out in one unmanaged block, and every block is recorded so
                // the finally block frees it even on failure.
                Func<object[], IntPtr> pack = items =>
                {
                    // An empty list gives a null pointer, which goes with a count of 0.
                    if (items.Length == 0) return IntPtr.Zero;
                    int size = Marshal.SizeOf(items[0].GetType());
                    IntPtr block = Marshal.AllocHGlobal(size * items.Length);
                    blocks.Add(block);
                    for (int i = 0; i < items.Length; i++) Marshal.StructureToPtr(items[i], block + i * size, false);
                    return block;
                };
                List<string> recipients = GetRecipients();
                var message = new MapiMessage
                {
                    Subject = Subject,
                    NoteText = Body,
                    RecipCount = recipients.Count,
                    Recips = pack(recipients.Select(address => (object)new MapiRecipDesc { RecipClass = 1, Name = address, Address = "SMTP:" + address }).ToArray()),
                    FileCount = FilesToAttach.Count,
                    Files = pack(FilesToAttach.Select(file => (object)new MapiFileDesc { PathName = file, FileName = Path.GetFileName(file) }).ToArray())
                };
                // Logon UI lets the client ask for a profile. The dialog flag shows the message
                // for the user to finish instead of sending it at once.
                const int logonUI = 0x1, dialog = 0x8;
                int result = MAPISendMail(IntPtr.Zero, parentWindow, message, sendWithoutShowing ? logonUI : logonUI | dialog, 0);
                // Result 1 is the user cancelling the dialog, which is treated as success, not as
                // an error.
                return result == 0 || result == 1 ? new ErrorCode(true) : new ErrorCode(false, "The mail client could not send the email (MAPI error " + result + ").");
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Failed to send the email through the mail client.", ExceptionTools.GetExceptionDetailsString(ex));
            }
            finally
            {
                // The blocks are freed after MAPISendMail has returned, because the mail client
                // reads them during the call.
                blocks.ForEach(Marshal.FreeHGlobal);
            }
        }
    }
}
