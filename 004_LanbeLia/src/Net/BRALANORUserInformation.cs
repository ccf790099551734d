/*
 * Holds one user session as announced over the multicast channel: application, user, address,
 * machine, login time, database and server, admin flag and process id. ProgramMultiCastManager
 * builds it from the '$'-separated fields of a logged-in or user-left message and passes it to its
 * UserFound or UserLeft subscribers. All values arrive through the constructor. Every setter
 * except ProcessID's is private, so apart from that one value the object is read-only to other
 * code.
 */
using System.Windows.Forms;
using MelveTor;
using MelveTor.Security;


namespace LanbeLia.Net
{
    public class BRALANORUserInformation
    {
        private ApplicationType _ApplicationType;
        private string _ApplicationName;
        private string _UserName;
        private string _IpAddress;
        /// <summary>
        /// Kept as the sender's formatted text and never parsed into a DateTime, so its layout
        /// depends on the sending machine's culture.
        /// </summary>
        private string _LoginDateTime;
        private string _CurrentDatabase;
        private string _MachineName;
        private string _DatabaseServer;
        /// <summary>
        /// GetUserInformationSegments makes any admin field other than "0" true, and a message with
        /// fewer than 8 segments false.
        /// </summary>
        private bool _IsAdministrator;
        /// <summary>
        /// Defaults to -1. GetUserInformationSegments also yields -1 when a message has fewer than
        /// 11 segments.
        /// </summary>
        private int _ProcessID = -1;

        public ApplicationType ApplicationType
        {
            get
            {
                return this._ApplicationType;
            }
            // Each setter returns early on an unchanged value. No change notification exists, so
            // the early return only skips a redundant assignment.
            private set
            {
                if (this._ApplicationType == value) return;
                this._ApplicationType = value;
            }
        }

        public string ApplicationName
        {
            get
            {
                return this._ApplicationName;
            }
            private set
            {
                if (this._ApplicationName == value) return;
                this._ApplicationName = value;
            }
        }

        public string UserName
        {
            get
            {
                return this._UserName;
            }
            private set
            {
                if (this._UserName == value) return;
                this._UserName = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return this._IpAddress;
            }
            private set
            {
                if (this._IpAddress == value) return;
                this._IpAddress = value;
            }
        }

        public string LoginDateTime
        {
            get
            {
                return this._LoginDateTime;
            }
            private set
            {
                if (this._LoginDateTime == value) return;
                this._LoginDateTime = value;
            }
        }

        public string CurrentDatabase
        {
            get
            {
                return this._CurrentDatabase;
            }
            private set
            {
                if (this._CurrentDatabase == value) return;
                this._CurrentDatabase = value;
            }
        }

        public string MachineName
        {
            get
            {
                return this._MachineName;
            }
            private set
            {
                if (this._MachineName == value) return;
                this._MachineName = value;
            }
        }

        public string DatabaseServer
        {
            get
            {
                return this._DatabaseServer;
            }
            private set
            {
                if (this._DatabaseServer == value) return;
                this._DatabaseServer = value;
            }
        }

        public bool IsAdministrator
        {
            get
            {
                return this._IsAdministrator;
            }
            private set
            {
                if (this._IsAdministrator == value) return;
                this._IsAdministrator = value;
            }
        }

        public int ProcessID
        {
            get
            {
                return this._ProcessID;
            }
            // This is the only public setter, so a holder can change the process id after
            // construction.
            set
            {
                if (this._ProcessID == value) return;
                this._ProcessID = value;
            }
        }

        /// <summary>
        /// The parameter order differs from the property order: the application name comes first
        /// and the ApplicationType last. Traced from HandleLoggedInUserResponse, segment 6 goes to
        /// applicationName and segment 9, cast to ApplicationType, goes to application.
        /// </summary>
        public BRALANORUserInformation(string applicationName, string userName, string ipAddress, int processId, string machineName, 
            string loginDateTime, string currentDatabase, bool isAdministrator, string databaseServer, ApplicationType application)
        {
            this.ProcessID = processId;
            this.ApplicationType = application;
            this.ApplicationName = applicationName;
            this.UserName = userName;
            this.IpAddress = ipAddress;
            this.LoginDateTime = loginDateTime;
            this.CurrentDatabase = currentDatabase;
            this.MachineName = machineName;
            this.IsAdministrator = isAdministrator;
            this.DatabaseServer = databaseServer;
        }
    }
}
