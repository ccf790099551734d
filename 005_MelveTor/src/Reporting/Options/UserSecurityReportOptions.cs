using System.ComponentModel;

namespace MelveTor.Reporting.Options
{
    /// <summary>
    /// Report options for the User Security report
    /// </summary>
    public class UserSecurityReportOptions : ReportOptionsBase
    {
        /// <summary>
        /// A switch to only show users with admin privelages
        /// </summary>
        private bool _OnlyShowAdmins;
        /// <summary>
        /// Each switch below raises a change notification only when its value changes. The shown
        /// code does not stop contradictory combinations, such as OnlyShowAdmins together with
        /// ExcludeAdminUsers.
        /// </summary>
        public bool OnlyShowAdmins
        {
            get
            {
                return _OnlyShowAdmins;
            }
            set
            {
                if (_OnlyShowAdmins == value)
                {
                    return;
                }
                _OnlyShowAdmins = value;
                OnPropertyChanged(new PropertyChangedEventArgs("OnlyShowAdmins"));
            }
        }
        /// <summary>
        /// A switch to indicate that all sub-level users settings should be shown
        /// </summary>
        private bool _ShowAllSecuritySettings;
        public bool ShowAllSecuritySettings
        {
            get
            {
                return _ShowAllSecuritySettings;
            }
            set
            {
                if (_ShowAllSecuritySettings == value)
                {
                    return;
                }
                _ShowAllSecuritySettings = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowAllSecuritySettings"));
            }
        }
        /// <summary>
        /// A switch to only show enterprise admins. Other users with admin access but not enterprise access will be excluded
        /// </summary>
        private bool _OnlyShowEnterpriseAdmins;
        /// <summary>
        /// A narrower form of OnlyShowAdmins. Admins without enterprise access are left out.
        /// </summary>
        public bool OnlyShowEnterpriseAdmins
        {
            get
            {
                return _OnlyShowEnterpriseAdmins;
            }
            set
            {
                if (_OnlyShowEnterpriseAdmins == value)
                {
                    return;
                }
                _OnlyShowEnterpriseAdmins = value;
                OnPropertyChanged(new PropertyChangedEventArgs("OnlyShowEnterpriseAdmins"));
            }
        }

        /// <summary>
        /// A switch to exclude users with admin privelages
        /// </summary>
        private bool _ExcludeAdminUsers;
        public bool ExcludeAdminUsers
        {
            get
            {
                return _ExcludeAdminUsers;
            }
            set
            {
                if (_ExcludeAdminUsers == value)
                {
                    return;
                }
                _ExcludeAdminUsers = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ExcludeAdminUsers"));
            }
        }
        /// <summary>
        /// A switch to exclude users with no access at all
        /// </summary>
        private bool _ExcludeUsersWithNoAccess;
        public bool ExcludeUsersWithNoAccess
        {
            get
            {
                return _ExcludeUsersWithNoAccess;
            }
            set
            {
                if (_ExcludeUsersWithNoAccess == value)
                {
                    return;
                }
                _ExcludeUsersWithNoAccess = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ExcludeUsersWithNoAccess"));
            }
        }
        /// <summary>
        /// A switch to indicate that all users, in two or more databases, should be included in the report
        /// </summary>
        private bool _AllUsers;
        /// <summary>
        /// When true, SpecifiedUserName is presumably not the filter. Nothing here clears the name
        /// when this changes.
        /// </summary>
        public bool AllUsers
        {
            get
            {
                return _AllUsers;
            }
            set
            {
                if (_AllUsers == value)
                {
                    return;
                }
                _AllUsers = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AllUsers"));
            }
        }

        private string _SpecifiedUserName;
        /// <summary>
        /// Starts as null, unlike the membership report options, which start with an empty string.
        /// </summary>
        public string SpecifiedUserName
        {
            get
            {
                return _SpecifiedUserName;
            }
            set
            {
                if (_SpecifiedUserName == value)
                {
                    return;
                }
                _SpecifiedUserName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SpecifiedUserName"));
            }
        }

        /// <summary>
        /// Indicates if all application security settings will be included in the report
        /// </summary>
        private bool _ShowAllApplications;
        public bool ShowAllApplications
        {
            get { return _ShowAllApplications; }
            set
            {
                if (_ShowAllApplications == value)
                {
                    return;
                }
                _ShowAllApplications = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowAllApplications"));
            }
        }

        public UserSecurityReportOptions(IReportView report)
            : base(report)
        {
            // Set in both constructors so that every instance starts locked.
            ReportPopulationLocked = true;
        }

        public UserSecurityReportOptions()
        {
            ReportPopulationLocked = true;
        }
    }
}
