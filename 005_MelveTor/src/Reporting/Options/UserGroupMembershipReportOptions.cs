/*
 * Holds the settings for a user group membership report: whether to include all users, a single
 * user name, and an application type. Setters store only changed values and raise no notification,
 * and both load and save flags return false.
 */
namespace MelveTor.Reporting.Options
{
    public class UserGroupMembershipReportOptions : ReportOptionsBase
    {
        /// <summary>
        /// Include all users
        /// </summary>
        private bool _AllUsers = true;
        /// <summary>
        /// AllUsers starts true and SpecifiedUserName starts empty. They are independent fields, so
        /// setting a name does not clear AllUsers.
        /// </summary>
        public bool AllUsers
        {
            get { return _AllUsers; }
            set 
            { 
                if(_AllUsers == value)
                {
                    return;
                }
                _AllUsers = value;
            }
        }
        /// <summary>
        /// Include only sepcified user's group memerships
        /// </summary>
        private string _SpecifiedUserName = string.Empty;
        public string SpecifiedUserName
        {
            get { return _SpecifiedUserName; }
            set 
            {
                if (_SpecifiedUserName == value)
                {
                    return;
                }
                _SpecifiedUserName = value;
            }
        }

        /// <summary>
        /// Use the corrosponding application's connection information when fetching group names
        /// </summary>
        private ApplicationType _AppType;
        /// <summary>
        /// Holds the enum's default value until assigned.
        /// </summary>
        public ApplicationType AppType
        {
            get { return _AppType; }
            set 
            { 
                if(_AppType == value)
                {
                    return;
                }
                _AppType = value;
            }
        }

        public UserGroupMembershipReportOptions(IReportView report)
            : base(report)
        {
            
        }

        public UserGroupMembershipReportOptions()
        {
            
        }

        /// <summary>
        /// Fixed at false for every instance; ShouldSaveObject below is the same.
        /// </summary>
        public override bool ShouldLoadObject
        {
            get
            {
                return false;
            }
        }

        public override bool ShouldSaveObject
        {
            get
            {
                return false;
            }
        }
    }
}
