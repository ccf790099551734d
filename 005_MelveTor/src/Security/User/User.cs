using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using MelveTor.Data.SqlClient;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.Tools.ActiveDirectory;
using MelveTor.Settings;
using MelveTor.Interfaces;


namespace MelveTor.Security.User
{
    public class User : IUser, IGetSatisfactionUser
    {
        #region events

        /// <summary>
        /// Occurs when [database changed].
        /// </summary>
        public event EventHandler DatabaseChanged;

        #endregion

        #region private members

        internal Dictionary<ApplicationType, Dictionary<SecurityRight, bool>> RightsHash =
            new Dictionary<ApplicationType, Dictionary<SecurityRight, bool>>();

        private bool eventsEnabled = true;

        private bool _IsAnonymousWebUser;

        private string _Username = String.Empty;

        private Hashtable _ColorHash = new Hashtable();

        private string _Password = String.Empty;
        /// <summary>
        /// The _ full name.
        /// </summary>
        private string _FullName = String.Empty;
        private bool _LockedOutOfSystem = false;
        /// <summary>
        /// The _ email.
        /// </summary>
        private string _Email = String.Empty;
        /// <summary>
        /// The _ department.
        /// </summary>
        private string _Department;
        /// <summary>
        /// The _ alternate ae username.
        /// </summary>
        private string _AlternateADUsername = String.Empty;
        /// <summary>
        /// The _ phone number.
        /// </summary>
        private string _PhoneNumber;
        /// <summary>
        /// The _ phone ext.
        /// </summary>
        private string _PhoneExt;
        /// <summary>
        /// The _ id.
        /// </summary>
        private int _Id = 0;
        /// <summary>
        /// The _ database name.
        /// </summary>
        private Dictionary<ApplicationType, string> _DatabaseName = new Dictionary<ApplicationType, string>();


        /// <summary>
        /// The _ security access.
        /// </summary>
        private Dictionary<ApplicationType, SecurityAccess> _SecurityAccess = new Dictionary<ApplicationType, SecurityAccess>();

        private Dictionary<ApplicationType, DatabaseConnectionInformation> _DatabaseSetConnectionInformation =
            new Dictionary<ApplicationType, DatabaseConnectionInformation>();

        /// <summary>
        /// The _ automatic login enabled.
        /// </summary>
        private bool _AutoLoginEnabled = false;
        /// <summary>
        /// The _ override ad username.
        /// </summary>
        private bool _OverrideADUsername = false;
        /// <summary>
        /// The _ enterprise administrator.
        /// </summary>
        private bool _EnterpriseAdministrator = false;
        /// <summary>
        /// The _ marking id.
        /// </summary>
        private int _MarkingId = 1;

        private string _UniqueIDGetSatisfaction = string.Empty;
        private string _UsernameGetSatisfaction;
        private string _EmailGetSatisfaction;
        private string _PasswordGetSatisfaction = string.Empty;

        #endregion

        #region readonly members

        public bool IsAnonymousWebUser
        {
            get { return _IsAnonymousWebUser; }
        }
 
        public bool LockedOutOfSystem
        {
            get { return _LockedOutOfSystem; }
            private set
            {
                if (_LockedOutOfSystem == value)
                    return;

                _LockedOutOfSystem = value;
            }
        }

        /// <summary>
        /// Gets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public virtual string Username
        {
            get
            {
                if (IsTechSupportUser)
                    return "TechSupportUser";

                return _Username;
            }
            private set
            {
                if (_Username == value)
                    return;

                _Username = value;
            }
        }

        /// <summary>
        /// Gets or sets the color hash.
        /// </summary>
        /// <value> The color hash.</value>
        public Hashtable ColorHash
        {
            get { return _ColorHash; }
            private set
            {
                if (_ColorHash == value)
                    return;

                _ColorHash = value;
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value> The password.</value>
        public string Password
        {
            get { return _Password; }
            set
            {
                if (_Password == value)
                    return;

                _Password = value;
            }
        }

        /// <summary>
        /// Gets the full name.
        /// </summary>
        /// <value>
        /// The full name.
        /// </value>
        public string FullName
        {
            get { return _FullName; }
            private set
            {
                if (_FullName == value)
                    return;

                _FullName = value;
            }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public string Email
        {
            get { return _Email; }
            private set
            {
                if (_Email == value)
                    return;

                _Email = value;
            }
        }

        /// <summary>
        /// Gets or sets the department.
        /// </summary>
        /// <value>
        /// The department.
        /// </value>
        public string Department
        {
            get { return _Department; }
            private set
            {
                if (_Department == value)
                    return;
    
                _Department = value;
            }
        }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>
        /// The phone number.
        /// </value>
        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            private set
            {
                if (_PhoneNumber == value)
                    return;

                _PhoneNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the phone ext.
        /// </summary>
        /// <value>
        /// The phone ext.
        /// </value>
        public string PhoneExt
        {
            get { return _PhoneExt; }
            set
            {
                if (_PhoneExt == value)
                    return;

                _PhoneExt = value;
            }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id
        {
            get { return _Id; }
        }

        /// <summary>
        /// Gets the automatic login enabled.
        /// </summary>
        /// <value>
        /// The automatic login enabled.
        /// </value>
        public bool AutoLoginEnabled
        {
            get { return _AutoLoginEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether [override ad username].
        /// </summary>
        /// <value>
        /// <c>true</c> if [override ad username]; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideADUsername
        {
            get { return _OverrideADUsername; }
        }

        /// <summary>
        /// Gets the alternate AD username.
        /// </summary>
        /// <value>
        /// The alternate AD username.
        /// </value>
        public string AlternateADUsername
        {
            get { return _AlternateADUsername; }
        }

        /// <summary>
        /// Gets the database name.
        /// </summary>
        /// <value>
        /// The database name.
        /// </value>
        public Dictionary<ApplicationType, string> DatabaseName
        {
            get { return _DatabaseName; }
        }

        /// <summary>
        /// Gets the security access.
        /// </summary>
        /// <value>
        /// The security access.
        /// </value>
        public Dictionary<ApplicationType, SecurityAccess> SecurityAccess
        {
            get { return _SecurityAccess; }
        }

        /// <summary>
        /// Gets the database set connection information.
        /// </summary>
        /// <value>
        /// The database set connection information.
        /// </value>
        public Dictionary<ApplicationType, DatabaseConnectionInformation> DatabaseSetConnectionInformation
        {
            get { return _DatabaseSetConnectionInformation; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enterprise administrator].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enterprise administrator]; otherwise, <c>false</c>.
        /// </value>
        public bool EnterpriseAdministrator
        {
            get { return _EnterpriseAdministrator || IsTechSupportUser; }
            private set
            {
                if (_EnterpriseAdministrator == value)
                    return;

                _EnterpriseAdministrator = value;
            }
        }

        /// <summary>
        /// Gets the marking id.
        /// </summary>
        /// <value>
        /// The marking id.
        /// </value>
        public int MarkingId
        {
            get { return Math.Min(14,Math.Max(_MarkingId, 1)); }
            private set
            {
                if (_MarkingId == value)
                    return;

                _MarkingId = Math.Max(1, value); 
            }
        }

        private long? _WebDatabaseSetId;
        public long? WebDatabaseSetId
        {
            get { return _WebDatabaseSetId; }
            set
            {
                if (_WebDatabaseSetId == value)
                    return;

                _WebDatabaseSetId = value;
            }
        }

        private DateTime? _PasswordDate;
        public DateTime? PasswordDate
        {
            get { return _PasswordDate; }
            set
            {
                if (_PasswordDate == value)
                    return;

                _PasswordDate = value;
            }
        }

        public bool IsTechSupportUser { get; set; }

        public bool Authenticated
        {
            get { return _Id != 0 || IsTechSupportUser; }
        }

        /// <summary>
        /// Gets the BRALANOR password.
        /// </summary>
        public string BRALANORPassword
        {
            get
            {
                DateTime now = DateTime.Now;
                string source = now.ToString("MM/dd/yyyy");
                int lastSlash = source.LastIndexOf("/");
                source = source.Substring(0, lastSlash + 1) + source.Substring(lastSlash + 3);
                source = source.Replace("/", "");
                long number = Convert.ToInt64(source);
                number = number * 2;
                source = number.ToString();
                return source;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [rights loaded].
        /// </summary>
        ///<value>
        ///<c>true</c> if [rights loaded]; otherwise, <c>false</c>.
        ///</value>
        public bool RightsLoaded
        {
            get 
            {
                return _RightsLoaded;
            }
        }

        private bool _RightsLoaded;

        /// <summary>
        /// Gets a value indicating whether [inactive].
        /// </summary>
        ///<value>
        ///<c>true</c> if [inactive]; otherwise, <c>false</c>.
        ///</value>
        public bool Inactive
        {
            get
            {
                return _Inactive;
            }
        }

        private bool _Inactive=false;

        /// <summary>
        /// Gets a value indicating whether [date expire] user login.
        /// </summary>
        ///<value>
        ///<c>true</c> if [data expire]; otherwise, <c>false</c>.
        ///</value>
        public DateTime? DateExpire
        {
            get
            {
                return _DateExpire;
            }
        }

        private DateTime? _DateExpire=null;


        #endregion

        public void UpdateMarkingId(DatabaseConnectionInformation adminDatabaseConnectionInformation, int newMarkingId)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminDatabaseConnectionInformation.DBType);

            DataTools.UpdateRecord(adminDatabaseConnectionInformation, "Users", "markingId",
            newMarkingId, (provider.DelimitColumn("id") + "=" + provider.DelimitValue(Id)));

            _MarkingId= newMarkingId;
        }

        public bool SaveColors(DatabaseConnectionInformation adminConnectionInformation)
        {
            try
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
                DataTools.UpdateRecord(adminConnectionInformation, "Users", "applicationColors",
                 DataTools.ConvertObjectToXMLString(ColorHash), (provider.DelimitColumn("id") + "=" + provider.DelimitValue(_Id)));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the color hash.
        /// </summary>
        /// <param name="hashtable"> The hashtable.</param>
        public void SetColorHash(Hashtable hashtable)
        {
            _ColorHash = hashtable;
        }

        /// <summary>
        /// Determines whether the specified application has database selected.
        /// </summary>
        /// <param name="application"> The application.</param>
        /// <returns>
        ///   <c>true</c> if the specified application has database selected; otherwise, <c>false</c>.
        /// </returns>
        public bool HasDatabaseSelected(ApplicationType application)
        {
            if (!_DatabaseName.ContainsKey(application))
                return false;
            return !String.IsNullOrEmpty(_DatabaseName[application]);
        }

        /// <summary>
        /// Sets the application database.
        /// </summary>
        /// <param name="adminConnectionInformation"> The admin connection information.</param>
        /// <param name="application">The application.</param>
        /// <param name="databaseName">Name of the database.</param>
        public void SetApplicationDatabase(DatabaseConnectionInformation adminConnectionInformation, ApplicationType application, string databaseName)
        {
            try
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
                string where = DataTools.CreateWhereClause(provider, new string[] { "userOrGroup", "userOrGroupID", "application" }, new object[] { 0, _Id, (int)application }, DataTools.WhereClauseType.AND);
                int count = DataTools.GetRecordCount(adminConnectionInformation, "UserGroupAppSettings", where);
                if (count == 0)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>();
                    values.Add("userOrGroup", 0);
                    values.Add("userOrGroupId", _Id);
                    values.Add("application", application);
                    values.Add("securityAccess", 0);
                    values.Add("databaseName", databaseName);
                    values.Add("allowAutoLogin", 0);

                    DataTools.InsertRecord(adminConnectionInformation, "UserGroupAppSettings", values);
                }
                else
                {
                    DataTools.UpdateRecord(adminConnectionInformation, "UserGroupAppSettings", "databaseName",
                        databaseName, where);
                }
                _DatabaseName[application] = databaseName;
                OnDatabaseChanged(this, new EventArgs());
            }
            catch
            {
            }
        }

        
        /// <summary>
        /// Restores the default colors.
        /// </summary>
        public void RestoreDefaultColors()
        {
            ColorHash.Clear();
        }

        /// <summary>
        /// Sets the user field color.
        /// </summary>
        /// <param name="type"> The type.</param>
        /// <param name="color">The color.</param>
        public void SetUserFieldColor(ColorHashKeys type, Color color)
        {
            ColorHash[type] = color;
        }

        /// <summary>
        /// Gets the color of the user field.
        /// </summary>
        /// <param name="type"> The type.</param>
        /// <returns>
        /// Returns  a system.drawing.color 
        /// </returns>
        public Color? GetUserFieldColor(ColorHashKeys type)
        {
            if (ColorHash.ContainsKey(type))
                return (Color)ColorHash[type];
            return null;
        }

        /// <summary>
        /// Determines whether the specified application has access.
        /// </summary>
        /// <param name="application"> The application.</param>
        /// <param name="securityItem">The security item.</param>
        /// <returns>
        ///   <c>true</c> if the specified application has access; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool HasAccess(ApplicationType application, SecurityItem securityItem)
        {
            if (securityItem.Equals(SecurityCategories.ProgramSetup._DummySecurityItem))
                return false;
            SecurityRight right = new SecurityRight();
            right.categoryId = securityItem.Category.Id;
            right.itemId = securityItem.Id;

            if (EnterpriseAdministrator)
                return true;

            if (!_SecurityAccess.ContainsKey(application))
                return false;

            if (_SecurityAccess[application] == MelveTor.Security.User.SecurityAccess.NoAccess)
                return false;

            if (_SecurityAccess[application] == MelveTor.Security.User.SecurityAccess.AdministratorAccess)
                return true;
            if (RightsHash.ContainsKey(application) && RightsHash[application].ContainsKey(right)) 
                return RightsHash[application][right];
            return securityItem.DefaultValue;
        }


        /// <summary>
        /// Determines whether the specified application has access.   
        /// If user has explicit access, permission granted 
        /// no default permissions applied
        /// </summary>
        /// <param name="application"> The application.</param>
        /// <param name="securityItem">The security item.</param>
        /// <returns>
        ///   <c>true</c> if the specified application has access; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool HasAccessExplicite(ApplicationType application, SecurityItem securityItem)
        {
            if (securityItem.Equals(SecurityCategories.ProgramSetup._DummySecurityItem))
                return false;
            SecurityRight right = new SecurityRight();
            right.categoryId = securityItem.Category.Id;
            right.itemId = securityItem.Id;

            if (!_SecurityAccess.ContainsKey(application))
                return false;

            if (_SecurityAccess[application] == MelveTor.Security.User.SecurityAccess.NoAccess)
                return false;

            if (RightsHash.ContainsKey(application) && RightsHash[application].ContainsKey(right))
                return RightsHash[application][right];
            return securityItem.DefaultValue;
        }

        /// <summary>
        /// Authenticates the specified admin connection information.
        /// </summary>
        /// <param name="adminConnectionInformation"> The admin connection information.</param>
        /// <param name="userid">The userid.</param>
        public void Authenticate(DatabaseConnectionInformation adminConnectionInformation, int userid)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
            string where = DataTools.CreateWhereClause(provider, "id", userid);
            string query = "SELECT * FROM Users WHERE " + where;
            DoAuthentication(adminConnectionInformation, query);
        }

        /// <summary>
        /// Authenticates the specified admin connection information.
        /// </summary>
        /// <param name="adminConnectionInformation"> The admin connection information.</param>
        /// <param name="username">The username.</param>
        public void Authenticate(DatabaseConnectionInformation adminConnectionInformation, string username)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType, ApplicationType.AdminDatabase);
            string where = DataTools.CreateWhereClause(provider, "userName", username);
            string query = "SELECT * FROM Users WHERE " + where;
            DoAuthentication(adminConnectionInformation, query);
        }

        /// <summary>
        /// Users the exists in active directory.
        /// </summary>
        /// <param name="userName"> Name of the user.</param>
        /// <returns></returns>
        public static bool UserExistsInActiveDirectory(string userName)
        {
            try
            {
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, 
                    string.Format("In UserExistsInActiveDirectory for user {0}.", userName));
                userName = userName.Trim();
                UserInfo info = UserInfo.GetInfo(userName);
                if (info != null)
                {
                    // A UserInfo object was returned, but now check to see if its HasActiveDirectoryEntry is true.
                    if (info.HasActiveDirectoryEntry)
                    {
                        // A UserInfo object was returned and its HasActiveDirectoryEntry was true.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Exception in UserExistsInActiveDirectory: {0}", e.Message));
            }

            // Return false for anything described above.
            return false;
        }

        public bool IsActiveDirectoryAuthenticated(string userName, string password, AdministrationSettings adminSettings)
        {
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "In IsActiveDirectoryAuthenticated.");
            bool isAuthenticated = false;
            if (adminSettings.UseCustomDomainForActiveDirectoryValidation)
            {
                try
                {
                    using (var pc = new PrincipalContext(ContextType.Domain, adminSettings.CustomDomainNameForActiveDirectoryValidation))
                    {
                        Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("UseCustomDomainForActiveDirectoryValidation true: Calling PrincipalContext.ValidateCredentials for user {0}.", userName));
                        isAuthenticated = pc.ValidateCredentials(userName, password);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Exception in PrincipalContext.ValidateCredentials: {0}", ex.Message));
                    isAuthenticated = false;
                }
            }
            else
            {
                using (DirectoryEntry entry = new DirectoryEntry())
                {
                    entry.Username = userName;
                    entry.Password = password;
                    DirectorySearcher searcher = new DirectorySearcher(entry);
                    searcher.Filter = "(objectclass=user)";
                    try
                    {
                        Trace.WriteLineIf(MelveTorConstants.TraceStartup, 
                            string.Format("UseCustomDomainForActiveDirectoryValidation false: Calling DirectorySearcher.FindOne for user {0}.", userName));
                        searcher.FindOne();
                        isAuthenticated = true;
                    }
                    catch (COMException ex)
                    {
                        Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Exception calling DirectorySearcher.FindOne: {0}.", ex.Message));
                        if (ex.ErrorCode == -2147023570)
                            isAuthenticated = false;
                    }
                }
            }

            return isAuthenticated;
        }

        public void SetWebUserAsAnonymous()
        {
            _IsAnonymousWebUser = true;
            _Id = -1;
            _Username = "WebUser";
            _Password = String.Empty;
            _FullName = "Web User";

            foreach(ApplicationType appType in new List<ApplicationType>(_SecurityAccess.Keys))
            {
                _SecurityAccess[appType] = MelveTor.Security.User.SecurityAccess.NoAccess;
            }

            EnterpriseAdministrator = false;
        }

        /// <summary>
        /// Authenticates the specified admin connection information.
        /// </summary>
        /// <param name="adminConnectionInformation"> The admin connection information.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="alreadyHashed">if set to <c>true</c> [already hashed].</param>
        /// <param name="applicationType">Type of the application.</param>
        public void Authenticate(DatabaseConnectionInformation adminConnectionInformation, string username, string password, bool alreadyHashed, ApplicationType applicationType, AdministrationSettings adminSettings)
        {
            username = username.Trim();
            if (username.ToUpper() == "BRALANOR" && password == Passwords.DateDerivedPassword)
            {
                SetUserAsBRALANOR();
                return; // if they are BRALANOR let em in, otherwise go through the mess
            }

            string originalPassword = password;
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType,ApplicationType.AdminDatabase);

            bool autoLoginEnabled = false;
            if (adminSettings.AllowActiveDirectoryAutoLogin == 1 && adminSettings.CheckActiveDirectoryUserPassword)
            {
                object userId = DataTools.GetDataField(adminConnectionInformation, "Users", "id", provider.DelimitEqual("userName", username));
                if (userId != null)
                    autoLoginEnabled = HasAutoLoginEnabled(adminConnectionInformation, DataTools.ToType<int>(userId), (int)applicationType);
            }

            if (autoLoginEnabled)
            {
                if (!IsActiveDirectoryAuthenticated(username, password, adminSettings))
                    return;

                // Authenticate the user by name now that Active Directory accepted the password.
                Authenticate(adminConnectionInformation, username);
                return;
            }

            if (!username.EqualsIgnoreCase("bralanor") && adminSettings.PasswordVerifyAgainstActiveDirectory && UserExistsInActiveDirectory(username))
            {
                if (!IsActiveDirectoryAuthenticated(username, password, adminSettings))
                    return;

                // Authenticate the user by name now that Active Directory accepted the password.
                Authenticate(adminConnectionInformation, username);
                return;
            }

            if (!adminSettings.UsePasswordRequirements || !adminSettings.UseCaseSensitivePasswords)
                password = password.ToUpper();

            string hashedPassword = password;
            if (!alreadyHashed)
                hashedPassword = HashPassword(password);

            string where = DataTools.CreateWhereClause(provider, new string[] { "userName", "password" }, 
                new object[] { username, hashedPassword }, DataTools.WhereClauseType.AND);
            string query = "SELECT * FROM Users WHERE " + where;
            DoAuthentication(adminConnectionInformation, query);
            if (!Authenticated && adminSettings.UsePasswordRequirements && adminSettings.UseCaseSensitivePasswords)
            {
                password = password.ToUpper();
                hashedPassword = HashPassword(password);
                where = DataTools.CreateWhereClause(provider, new string[] { "userName", "password" },
                    new object[] { username, hashedPassword }, DataTools.WhereClauseType.AND);
                query = "SELECT * FROM Users WHERE " + where;
                DoAuthentication(adminConnectionInformation, query);
            }
            if (applicationType == ApplicationType.FieldInspection && !Authenticated)
            {
                hashedPassword = HashPassword(originalPassword);
                where = DataTools.CreateWhereClause(provider, new string[] { "userName", "password" },
                    new object[] { username, hashedPassword }, DataTools.WhereClauseType.AND);
                query = "SELECT * FROM Users WHERE " + where;
                DoAuthentication(adminConnectionInformation, query);
            }
        }

        public void UnAuthenticate()
        {
            _Id = 0;
            _Username = null;
            _Password = null;
            _FullName = null;
            _Email = null;
            _PhoneNumber = null;
            _PhoneExt = null;
            _MarkingId = 0;
            _Department = null;
            _AlternateADUsername = null;
            _OverrideADUsername = false;
            _AutoLoginEnabled = false;
            _EnterpriseAdministrator = false;
            IsTechSupportUser = false;
            _SecurityAccess.Clear();
            RightsHash.Clear();
            _RightsLoaded = false;
        }

        public void SetSecurityItemsAndCategories(
            SecurityCategories categories, DatabaseConnectionInformation adminConnectionInformation, 
            ApplicationType application, bool bankingModuleLinked)
        {
            SetSecurityItemsAndCategories(categories, adminConnectionInformation, application, bankingModuleLinked, false);
        }

        public void SetSecurityItemsAndCategories(
            SecurityCategories categories, DatabaseConnectionInformation adminConnectionInformation, 
            ApplicationType application, bool bankingModuleLinked, bool useGISSecurity)
        {

            ApplicationSecuritySyncManager syncManager = new ApplicationSecuritySyncManager(categories, adminConnectionInformation, application, bankingModuleLinked);
            syncManager.GISSecurityEnabled = useGISSecurity;
            syncManager.SyncData();
        }

        public string GetLoadRightsSQLString()
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
            string query;
            string restrictQuery = string.Format("(SELECT TOP 1 {0} FROM {1} WHERE {2} AND {3} AND {4} ORDER BY Id DESC) = {5}",
                provider.DelimitColumn("UserGroupAppSettings", "securityAccess"), provider.DelimitTable("UserGroupAppSettings"),
                provider.DelimitEqual("UserGroupAppSettings", "userOrGroupID", _Id),
                provider.DelimitEqual("UserGroupAppSettings", "userOrGroup", 0),
                provider.DelimitEqual("UserGroupAppSettings", "application", "UserRights", "Application"), provider.DelimitValue(MelveTor.Security.User.SecurityAccess.SetAccess));
            string groupQuery = string.Format("(SELECT TOP 1 {0} FROM {1} WHERE {2} AND {3} AND {4} ORDER BY Id DESC) = {5}",
                provider.DelimitColumn("UserGroupAppSettings", "securityAccess"), provider.DelimitTable("UserGroupAppSettings"),
                provider.DelimitEqual("UserGroupAppSettings", "userOrGroupID", "GroupUsers", "GroupId"),
                provider.DelimitEqual("UserGroupAppSettings", "userOrGroup", 1),
                provider.DelimitEqual("UserGroupAppSettings", "application", "UserRights", "Application"), provider.DelimitValue(MelveTor.Security.User.SecurityAccess.SetAccess));
            query = "SELECT {0}, {1}, {10} FROM UserRights WHERE ({2}={3} AND {4}={5} AND {11}) "
                + "OR ({4}={6} AND {2} IN ( SELECT {7} FROM GroupUsers, Groups WHERE {8}={3} AND {7}={9} AND {12}))";

            string statement = string.Format(query, new object[]{provider.DelimitColumn("UserRights", "securityId"),
            provider.DelimitColumn("UserRights", "categoryId"),
                provider.DelimitColumn("UserRights", "userId"), provider.DelimitValue(_Id), 
                provider.DelimitColumn("UserRights", "userOrGroup"), provider.DelimitValue(0), provider.DelimitValue(1), 
                provider.DelimitColumn("GroupUsers", "groupId"), provider.DelimitColumn("GroupUsers", "userId"), 
                provider.DelimitColumn("Groups", "id"), provider.DelimitColumn("UserRights", "application"),
                restrictQuery, groupQuery});

            return statement;
        }

        public void SetRightsFromDataTable(DataTable table)
        {
            RightsHash.Clear();
            foreach (DataRow row in table.Rows)
            {
                ApplicationType currentApp =
                    (ApplicationType)DataTools.ToType<int>(
                      row["application"]);
                int currentSecurityID = DataTools.ToType<int>(row["securityID"]);
                int currentCategoryID = DataTools.ToType<int>(row["categoryID"]);

                SecurityRight right = new SecurityRight();
                right.itemId = currentSecurityID;
                right.categoryId = currentCategoryID;

                if (!RightsHash.ContainsKey(currentApp))
                {
                    RightsHash.Add(currentApp, new Dictionary<SecurityRight, bool>());
                }

                if (!RightsHash[currentApp].ContainsKey(right))
                {
                    RightsHash[currentApp].Add(right, true);
                }
            }
        }

        public List<string> GetGroupMembershipList(DatabaseConnectionInformation adminConnectionInfo)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInfo.DBType);
            List<string> groups = new List<string>();

            string selectGroups = "SELECT Name FROM Groups WHERE Groups.id in (SELECT groupID FROM GroupUsers WHERE " + provider.DelimitEqual("GroupUsers", "userID", Id) + ")";
      
            DataTable tableGroups  = DataTools.GetDataTable(adminConnectionInfo, selectGroups);

            if (tableGroups == null)
                return groups;

            foreach (DataRow row in tableGroups.Rows)
            {
                groups.Add(row["name"].ToType<string>());
            }

            return groups;
        }

        public void LoadRights(DatabaseConnectionInformation adminConnectionInformation)
        {
            if (!Authenticated)
                return;

            string query = GetLoadRightsSQLString();

            DataTable fillTable = DataTools.GetDataTable(adminConnectionInformation, query);
            SetRightsFromDataTable(fillTable);
            _RightsLoaded = true;
        }

        /// <summary>
        /// Determines whether the specified admin connection information has login rights to application.
        /// </summary>
        /// <param name="adminConnectionInfo">The admin connection information.</param>
        /// <param name="application">The application.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns></returns>
        public bool HasLoginRightsToApplication(DatabaseConnectionInformation adminConnectionInfo, ApplicationType application, string userName)
        {
            bool hasRights = false;
            if (EnterpriseAdministrator)
                return true;
            if (application == ApplicationType.AdminDatabase && !EnterpriseAdministrator)
                return false;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInfo.DBType);
            string statement = String.Format("SELECT {0}, {1} FROM Users "

   + "JOIN userGroupAppSettings " // USER RIGHTS

   + "ON {2} AND {3} WHERE {4} AND {5} UNION "
  + "SELECT {0}, {1} FROM Users "
   + "JOIN GroupUsers ON {6} "
   + "JOIN userGroupAppSettings " // GROUP RIGHTS
   + "ON {7} AND {8} WHERE {4} AND {5}; ",

       provider.DelimitColumn("Users", "userName"),
       provider.DelimitColumn("userGroupAppSettings", "securityAccess"),
       provider.DelimitEqual("Users", "id", "userGroupAppSettings", "userOrGroupId"),
       provider.DelimitEqual("userGroupAppSettings", "userOrGroup", 0),
       provider.DelimitEqual("Users", "userName", userName),
       provider.DelimitEqual("userGroupAppSettings", "application", (int)application),
       provider.DelimitEqual("GroupUsers", "userId", "Users", "id"),
       provider.DelimitEqual("GroupUsers", "groupId", "userGroupAppSettings", "userOrGroupId"),
        provider.DelimitEqual("userGroupAppSettings", "userOrGroup", 1));

            try
            {
                DataTable loginTable = DataTools.GetDataTable(adminConnectionInfo, statement);

                if (loginTable != null)
                {
                    foreach (DataRow row in loginTable.Rows)
                    {
                        if (DataTools.ToType<int>(row["securityAccess"]) != (int)MelveTor.Security.User.SecurityAccess.NoLogin)
                        {
                            hasRights = true;
                            break;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            return hasRights;
        }

        public void SuspendEvents()
        {
            eventsEnabled = false;
        }

        public void ResumeEvents()
        {
            eventsEnabled = true;
        }

        /// <summary>
        /// Sets  the id of the user with this int value.
        /// </summary>
        /// <param name="id"> The number to be used as the id number.</param>
        protected void SetUserId(int id)
        {
            _Id = id;
        }

        #region private methods

        /// <summary>
        /// Sets the user as BRALANOR.
        /// </summary>
        private void SetUserAsBRALANOR()
        {
            _Id = -1;
            _Username = "BRALANOR";
            _Password = BRALANORPassword;
            _FullName = "BS&A Administrator";

            foreach (ApplicationType application in new List<ApplicationType>(_SecurityAccess.Keys))
            {
                _SecurityAccess[application] = MelveTor.Security.User.SecurityAccess.AdministratorAccess;
            }
            EnterpriseAdministrator = true;
        }

        public void SetUserFromPreLoadedData(DataRow userRow, DataTable tableUserGroupRights)
        {
            SetUserFieldsFromUserRow(userRow);
            FillUserSecurityAccessLevelsAndDatabasesFromDataTable(tableUserGroupRights);
        }

        /// <summary>
        /// Fills the user security access levels and databases.
        /// </summary>
        private void FillUserSecurityAccessLevelsAndDatabasesFromDataTable(DataTable table)
        {
            SecurityAccess.Clear();
            DatabaseName.Clear();
            foreach (ApplicationType application in Enum.GetValues(typeof(ApplicationType)))
            {
                SecurityAccess.Add(application, MelveTor.Security.User.SecurityAccess.NoLogin);
                DatabaseName.Add(application, String.Empty);
            }

            foreach (DataRow Reader in table.Rows)
            {
                SecurityAccess security = DataTools.ToType<SecurityAccess>(Reader["securityAccess"]);
                ApplicationType application = (ApplicationType)DataTools.ToType<int>(Reader["application"]);
                string databaseName = DataTools.ToType<string>(Reader["databaseName"]);
                bool userGroup = DataTools.ToType<bool>(Reader["userOrGroup"]);


                if (!userGroup)
                {
                    DatabaseName[application] = databaseName;
                }
                if (security == MelveTor.Security.User.SecurityAccess.AdministratorAccess)
                {
                    SecurityAccess[application] = security;
                }
                else if (security == MelveTor.Security.User.SecurityAccess.SetAccess)
                {
                    if (SecurityAccess[application] != MelveTor.Security.User.SecurityAccess.AdministratorAccess)
                    {
                        SecurityAccess[application] = security;
                    }
                }
                else if (security == MelveTor.Security.User.SecurityAccess.NoAccess)
                {
                    if (SecurityAccess[application] != MelveTor.Security.User.SecurityAccess.AdministratorAccess &&
                        SecurityAccess[application] != MelveTor.Security.User.SecurityAccess.SetAccess)
                    {
                        SecurityAccess[application] = security;
                    }
                }
                else if (security == MelveTor.Security.User.SecurityAccess.NoLogin)
                {
                    if (SecurityAccess[application] != MelveTor.Security.User.SecurityAccess.AdministratorAccess &&
                        SecurityAccess[application] != MelveTor.Security.User.SecurityAccess.SetAccess &&
                        SecurityAccess[application] != MelveTor.Security.User.SecurityAccess.NoAccess)
                    {
                        SecurityAccess[application] = security;
                    }
                }
            }
        }

        private void SetUserFieldsFromUserRow(DataRow row)
        {
            _Id = DataTools.ToType<int>(row["id"]);
            _LockedOutOfSystem = DataTools.ToType<bool>(row["UserLockedOutOfSystem"]);
            _Username = DataTools.ToType<string>(row["userName"]);
            _Password = DataTools.ToType<string>(row["password"]);
            _FullName = DataTools.ToType<string>(row["name"]);
            _Email = DataTools.ToType<string>(row["emailAddress"]);
            _PhoneNumber = DataTools.ToType<string>(row["phonenumber"]);
            _PhoneExt = row["phoneExt"].ToType<string>();
            _MarkingId = DataTools.ToType<int>(row["markingId"]);
            _Department = DataTools.ToType<string>(row["department"]);
            _OverrideADUsername = DataTools.ToType<bool>(row["useAlternateActiveDirectoryUsername"]);
            _AlternateADUsername = DataTools.ToType<string>(row["alternateActiveDirectoryUsername"]);
            if (row.Table.Columns.Contains("Inactive"))
            {
                _Inactive = Convert.ToBoolean(DataTools.ToType<short>(row["inactive"]));
            }
            else
            {
                _Inactive = false;
            }
            if (row.Table.Columns.Contains("dateExpire"))
            {
                _DateExpire = DataTools.ToType<DateTime?>(row["dateExpire"]);
            }
            else
            {
                _DateExpire = null;
            }
            if (row.Table.Columns.Contains("webDatabaseSetId"))
                _WebDatabaseSetId = DataTools.ToType<long?>(row["webDatabaseSetId"]);

            if (row.Table.Columns.Contains("passwordDate"))
                _PasswordDate = DataTools.ToType<DateTime?>(row["passwordDate"]);

            if (_MarkingId == 0)
                _MarkingId = 1;
            _EnterpriseAdministrator = DataTools.ToType<bool>(row["enterpriseAdmin"]);
            try
            {
                // if the stored colors cannot be parsed, they are skipped
                string stringValue = DataTools.ToType<string>(row["applicationColors"]);
                if (!string.IsNullOrEmpty(stringValue))
                {
                    _ColorHash = DataTools.ConvertFromXMLStringToObject<Hashtable>(row["applicationColors"].ToString());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the user security access levels and databases.
        /// </summary>
        private void FillUserSecurityAccessLevelsAndDatabases(LorreviaConnection connection)
        {
            LorreviaProvider provider = connection.Provider;

            string statement = "SELECT * FROM UserGroupAppSettings WHERE ({0}={1} AND {2}={3}) OR ({2}={4} " +
                "AND {0} IN (SELECT {5} FROM GroupUsers, Groups WHERE {6}={1} AND {5}={7})) ";
            statement = String.Format(statement,
                provider.DelimitColumn("UserGroupAppSettings", "userOrGroupId"),
                provider.DelimitValue(Id),
                provider.DelimitColumn("UserGroupAppSettings", "userOrGroup"),
                provider.DelimitValue(0),
                provider.DelimitValue(1),
                provider.DelimitColumn("GroupUsers", "groupId"),
                provider.DelimitColumn("GroupUsers", "userId"),
                provider.DelimitColumn("Groups", "ID"));

            // get rights from the user group app settings table
            DataTable Reader = DataTools.GetDataTable(connection, statement);

            FillUserSecurityAccessLevelsAndDatabasesFromDataTable(Reader);
        }

        /// <summary>
        /// Does the authentication.
        /// </summary>
        /// <param name="adminConnectionInformation">The admin connection information.</param>
        /// <param name="query">The query.</param>
        private void DoAuthentication(DatabaseConnectionInformation adminConnectionInformation, string query)
        {
            string connectionString = adminConnectionInformation.ConnectionString + "; Connect Timeout=60";
            using (LorreviaConnection connection = new LorreviaConnection(adminConnectionInformation.DBType, connectionString))
            {
                try
                {
                    connection.Open();
                    DataRow userRow = DataTools.GetDataRow(connection, query);
                    if (userRow == null)
                        return;
                
                    SetUserFieldsFromUserRow(userRow);                                  

                    if (!_WebDatabaseSetId.HasValue && userRow.Table.Columns.Contains("webDatabaseSetId"))
                    {
                        string setQuery = string.Format("SELECT TOP 1 {0} FROM SharedDatabaseGroups",
                            connection.Provider.DelimitColumn("id"));

                        object val = DataTools.ExecuteScalar(connection, setQuery);
                        if (val != null)
                        {
                            _WebDatabaseSetId = DataTools.ToType<long?>(val);
                            string where = DataTools.CreateWhereClause(connection.Provider, "id", _Id);
                            SqlUpdateCommandString statement = new SqlUpdateCommandString("Users", where, connection.DBType);
                            statement.AddField("webDatabaseSetId", _WebDatabaseSetId);
                            DataTools.ExecuteNonQuery(connection, (IDbTransaction)null, statement.ToString());
                        }
                    }

                    FillUserSecurityAccessLevelsAndDatabases(connection);
                }
                catch
                {
                    throw new Exception("Cannot connect to server.");
                }
            }
        }

        #endregion

        #region static methods

        public static bool HasAutoLoginEnabled(DatabaseConnectionInformation adminConnectionInformation, int userId, int application) 
        {
            try
            {
                using (LorreviaConnection connection = new LorreviaConnection(adminConnectionInformation))
                {
                    connection.Open();
                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
                    string whereClause = string.Format("{0} AND {1} AND {2}", 
                        provider.DelimitEqual("userOrGroup", false), provider.DelimitEqual("userOrGroupID", userId),
                        provider.DelimitEqual("application", application));

                    SqlSelectCommandString queryString = new SqlSelectCommandString("UserGroupAppSettings", adminConnectionInformation.DBType, whereClause);
                    queryString.AddField("allowAutoLogin");

                    using (LorreviaCommand command = new LorreviaCommand(adminConnectionInformation.DBType, queryString.ToString(), connection))
                    {
                        using (IDataReader reader= command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                return DataTools.ToType<bool>(reader["allowAutoLogin"]);
                            }
                        }
                    }
                }
                return false;

            }
            catch
            {
                return false;
            }
        }
      
        public static ErrorCode VerifyValidPassword(string newPassword, AdministrationSettings adminSettings)
        {
            if (newPassword.Length == 0 && adminSettings.UsePasswordRequirements && !adminSettings.PasswordAllowEmptyPassword)
                return new ErrorCode(false, "You may not set an empty password.");
            if (adminSettings.UsePasswordRequirements && newPassword.Length > 0)
            {
                if (adminSettings.UsePasswordRequirements &&
                    adminSettings.UsePasswordMinimumLength &&
                    (adminSettings.PasswordMinimumLength > 0 &&
                    newPassword.Length < adminSettings.PasswordMinimumLength))
                    return new ErrorCode(false, "Your password must be at least " + adminSettings.PasswordMinimumLength + " characters.");
                if (adminSettings.UsePasswordRequirements && adminSettings.UsePasswordMinimumNumbers
                    && adminSettings.PasswordMinimumNumbers > 0)
                {
                    int numbers = 0;
                    for (int i = 0; i < newPassword.Length; i++)
                    {
                        if (char.IsDigit(newPassword[i]))
                            numbers++;
                    }
                    if (numbers < adminSettings.PasswordMinimumNumbers)
                        return new ErrorCode(false, "Your password must contain at least " + adminSettings.PasswordMinimumNumbers + " numbers.");
                }
                if (adminSettings.UsePasswordRequirements && adminSettings.UsePasswordMinimumUpperCase
                    && adminSettings.PasswordMinimumUpperCase > 0 && adminSettings.UseCaseSensitivePasswords)
                {
                    int upper = 0;
                    int lower = 0;
                    for (int i = 0; i < newPassword.Length; i++)
                    {
                        if (char.IsUpper(newPassword[i]))
                            upper++;
                        if (char.IsLower(newPassword[i]))
                            lower++;
                    }
                    if (upper < adminSettings.PasswordMinimumUpperCase)
                        return new ErrorCode(false, "Your password must contain at least " + adminSettings.PasswordMinimumUpperCase + " upper-case characters.");
                    if (lower == 0)
                        return new ErrorCode(false, "Your password must contain at least 1 lower-case character.");
                }
            }
            return new ErrorCode(true);
        }

        public static bool UpdatePassword(DatabaseConnectionInformation adminConnectionInformation, int userId, 
            string unhashedPassword, ref string newHashedPassword)
        {
            try
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
                DataTools.UpdateRecord(adminConnectionInformation, "Users", "password",
                    HashPassword(unhashedPassword), (provider.DelimitColumn("id") + "=" + provider.DelimitValue(userId)));

                newHashedPassword = HashPassword(unhashedPassword);

                DataTools.UpdateRecord(adminConnectionInformation, "Users", "passwordDate",
                    DateTime.Today, (provider.DelimitColumn("id") + "=" + provider.DelimitValue(userId)));

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool UpdateAutoLogin(DatabaseConnectionInformation adminConnectionInformation, int userId 
            , int application, bool autoLoginSetting)
        {
            try
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);

                string whereClause = string.Format("{0} AND {1} AND {2}", provider.DelimitEqual("userOrGroupId", userId),
                    provider.DelimitEqual("application", application), provider.DelimitEqual("userOrGroup", false));
                DataTools.UpdateRecord(adminConnectionInformation, "UserGroupAppSettings", "allowAutoLogin", autoLoginSetting, whereClause);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region password methods

        public static string HashPassword(string password)
        {
            HashAlgorithm sha = HashAlgorithm.Create("MD5");
            byte[] data = Encoding.Default.GetBytes(password);
            byte[] hash = sha.ComputeHash(data);
            return BitConverter.ToString(hash);
        }

        #endregion

        #endregion


        #region events methods

        /// <summary>
        /// Fires the  when [database name changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public void OnDatabaseChanged(object sender, EventArgs e)
        {
            if (eventsEnabled)
            {
                if (DatabaseChanged != null)
                {
                    DatabaseChanged(sender, e);
                }
            }
            

        }

        #endregion

        #region user interface for get satisfaction users

        public string UsernameGetSatisfaction
        {
            get { return _UsernameGetSatisfaction; }
            set
            {
                if (_UsernameGetSatisfaction != value)
                {
                    _UsernameGetSatisfaction = value;
                }
            }
        }

        public string EmailGetSatisfaction
        {
            get { return _EmailGetSatisfaction; }
            set
            {
                if (_EmailGetSatisfaction != value)
                {
                    _EmailGetSatisfaction = value;
                }
            }
        }

        public string UniqueIDGetSatisfaction
        {
            get
            {
                return _UniqueIDGetSatisfaction;
            }
            set
            {
                if (_UniqueIDGetSatisfaction != value)
                {
                    _UniqueIDGetSatisfaction = value;
                }
            }
        }

        public string PasswordGetSatisfaction
        {
            get
            {
                return _PasswordGetSatisfaction;
            }
            set
            {
                _PasswordGetSatisfaction = value;
            }
        }

        public void InitializeFirstTimeGetSatisfactionUser(bool loadUniqueIdOnly = false)
        {
            _UniqueIDGetSatisfaction = GuidTools.NewGuid().ToString();
            if (!loadUniqueIdOnly)
                {
                _EmailGetSatisfaction = _Email;
                _UsernameGetSatisfaction = _FullName;
                _PasswordGetSatisfaction = _Password;
            }
        }

        public bool LoadGetSatisfactionUser(DatabaseConnectionInformation adminConnectionInformation)
        {
            try
            {
                using (LorreviaConnection connection = new LorreviaConnection(adminConnectionInformation))
                {
                    connection.Open();
                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
                    string whereClause = string.Format("{0}", provider.DelimitEqual("id", Id));

                    SqlSelectCommandString queryString = new SqlSelectCommandString("Users", adminConnectionInformation.DBType, whereClause);
                    queryString.AddField("getSatisfactionName");
                    queryString.AddField("getSatisfactionEmail");
                    queryString.AddField("getSatisfactionId");
                    queryString.AddField("getSatisfactionPassword");

                    using (LorreviaCommand command = new LorreviaCommand(adminConnectionInformation.DBType, queryString.ToString(), connection))
                    {
                        using (IDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                _EmailGetSatisfaction = reader["getSatisfactionEmail"].ToType<string>();
                                _UsernameGetSatisfaction = reader["getSatisfactionName"].ToType<string>();
                                _UniqueIDGetSatisfaction = reader["getSatisfactionId"].ToType<string>();
                                _PasswordGetSatisfaction = reader["getSatisfactionPassword"].ToType<string>();
                                
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
                
            }

            _EmailGetSatisfaction = string.Empty;
            _UsernameGetSatisfaction = string.Empty;
            _UniqueIDGetSatisfaction = string.Empty;
            _PasswordGetSatisfaction = string.Empty;
            return false;
        }

        public bool SaveGetSatisfactionUser(DatabaseConnectionInformation adminConnectionInformation)
        {
            try
            {
                using (LorreviaConnection connection = new LorreviaConnection(adminConnectionInformation))
                {
                    connection.Open();
                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
                    string whereClause = string.Format("{0}", provider.DelimitEqual("id", Id));

                    SqlUpdateCommandString queryString = new SqlUpdateCommandString("Users", whereClause, adminConnectionInformation.DBType);

                    queryString.AddField("getSatisfactionName", _UsernameGetSatisfaction);
                    queryString.AddField("getSatisfactionEmail", _EmailGetSatisfaction);
                    queryString.AddField("getSatisfactionId", _UniqueIDGetSatisfaction);
                    queryString.AddField("getSatisfactionPassword", _PasswordGetSatisfaction);

                    using (LorreviaCommand command = new LorreviaCommand(adminConnectionInformation.DBType, queryString.ToString(), connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch
            {

            }

            return false;
        }

        #endregion
    }
}
