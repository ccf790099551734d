/*
 * Carries one toast message received over multicast: title, body, sender, receive time and read
 * state, plus two values used for theme pushes. ProgramMultiCastManager creates it inside a
 * callback posted to the captured context and hands it to BroadcastedMessageReceived subscribers.
 * For a theme push it sets ColorPush and UserIdToCopy after construction. The ColorPush setter can
 * open a modal confirmation dialog, so it has to be set on a thread that can show UI.
 */
using System;
using LanbeLia.Settings;
using MelveTor;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Net
{
    public class BroadcastedMessage
    {
        private bool _ColorPush;
        private string _Title;
        private string _Message;
        private String _FromDisplayName;
        private String _FromUserName;
        private DateTime _ReceivedDateTime;
        private bool _AlreadyRead;
        /// <summary>
        /// -1 means no user id was supplied. Only the theme-push path sets it.
        /// </summary>
        private int _UserIdToCopy = -1;
        /// <summary>
        /// Defaults to true. Nothing in this class reads it.
        /// </summary>
        private bool _AddToProgramMessages = true;

        #region Properties

        public bool ColorPush 
        {
            get 
            {
                return this._ColorPush;
            }
            set
            {
                // Assigning the current value returns here, before any dialog is shown.
                if (this._ColorPush == value) return;

                // The prompt appears only under a Standard license and only for one of two fixed
                // usernames, compared upper-cased. Any other user takes the new value without a
                // prompt. The check runs on any change, whether the value is becoming true or
                // false.
                if (ApplicationGlobal.License.LicenseType == LicenseType.Standard)
                {
                    if (ApplicationGlobal.User.Username.ToUpper() == "USERALPHA" || ApplicationGlobal.User.Username.ToUpper() == "USERBETA")
                    {
                        string msg = "Someone is attempting to push a color scheme to you.\nDo you accept?";

                        // Answering No keeps the old value, so a caller that sets true and reads
                        // it back sees false.
                        if (BMessageBox.Show(msg, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            return;
                    }
                }

                this._ColorPush = value;
            }
		}

        public int UserIdToCopy
        {
            get
            {
                return this._UserIdToCopy;
            }
            set
            {
                if (this._UserIdToCopy == value) return;
                this._UserIdToCopy = value;
            }
        }

        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                if (this._Title == value) return;
                this._Title = value;
            }
        }

        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                if (this._Message == value) return;
                this._Message = value;
            }
        }

        public string FromDisplayName
        {
            get
            {
                return this._FromDisplayName;
            }
            set
            {
                if (this._FromDisplayName == value) return;
                this._FromDisplayName = value;
            }
        }

        public string FromUserName
        {
            get
            {
                return this._FromUserName;
            }
            set
            {
                if (this._FromUserName == value) return;
                this._FromUserName = value;
            }
        }

        public DateTime ReceivedDateTime
        {
            get
            {
                return this._ReceivedDateTime;
            }
            private set
            {
                if (this._ReceivedDateTime == value) return;
                this._ReceivedDateTime = value;
            }
        }

        public bool AlreadyRead
        {
            get
            {
                return this._AlreadyRead;
            }
            set
            {
                if (this._AlreadyRead == value) return;
                this._AlreadyRead = value;
            }
        }

        public bool AddToProgramMessages
        {
            get
            {
                return this._AddToProgramMessages;
            }
            set
            {
                if (this._AddToProgramMessages == value) return;
                this._AddToProgramMessages = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// sentDate and sentTime arrive as separate message fields and are joined with one space
        /// before parsing. When DisplayToastMessage receives four or fewer segments, it passes
        /// "N/A" for both, giving "N/A N/A", which fails to parse.
        /// </summary>
        public BroadcastedMessage(string title, string message, string senderUserName, string senderDisplayName, string sentDate, string sentTime)
		{
            this.Title = title;
            this.Message = message;
            this.FromDisplayName = senderDisplayName;
            this.FromUserName = senderUserName;

            // On failure TryParse overwrites this with DateTime.MinValue, so the else branch has
            // to assign Now again rather than rely on this initial value.
            DateTime rcvd = DateTime.Now;

            // TryParse uses the current culture, so the sender's "MM/dd/yyyy" text can fail or be
            // read with a different day and month order on this machine.
            if (DateTime.TryParse(sentDate + " " + sentTime, out rcvd))
                this.ReceivedDateTime = rcvd;
            else
                this.ReceivedDateTime = DateTime.Now;
		}
    }
}
