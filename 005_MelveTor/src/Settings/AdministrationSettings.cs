/*
 * Holds administration options as observable properties and hands database connection information,
 * with the fixed name "AdministrationSettings", to the generic BaseSettings base class. Each
 * property pairs a private backing field, whose initializer is its default, with a setter that
 * returns early on an unchanged value and otherwise stores it and calls the inherited
 * OnPropertyChanged with the property's name. Three getters depart from that pattern:
 * ElevatedSecurityDomainName can return the current user's domain depending on
 * ElevatedSecurityDomainTypeSetting, and the two elevated-security representations pass their
 * stored text through ElevatedSecurityTools. The connection-taking constructors also store the new
 * object in the inherited Instance member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Security.Principal;
using System.Xml.Serialization;
using MelveTor;
using MelveTor.Collections;
using MelveTor.Data;
using MelveTor.Tools;

namespace MelveTor.Settings
{
    /// <summary>
    /// The XmlRoot attribute puts the serialized root element in the XML namespace "BaseSetting";
    /// the XML serializer reads and writes each public read/write property under its own name, so
    /// renaming a property changes the element name that stored data must match.
    /// </summary>
    [XmlRootAttribute(Namespace = "BaseSetting")]
    public class AdministrationSettings : BaseSettings<AdministrationSettings>
    {
        /// <summary>
        /// Backing fields without an initializer start at the C# default of false, 0 or null; when
        /// the object is filled by XML deserialization, any property missing from the stored data
        /// keeps that starting value.
        /// </summary>
        private bool _DisableProgramUpdates;
        public bool DisableProgramUpdates
        {
            get { return _DisableProgramUpdates; }
            set
            {
                // The early return means assigning the current value raises nothing: setting false
                // while the field is already false does nothing, while setting true stores it and
                // raises exactly one notification.
                if (_DisableProgramUpdates == value)
                    return;
                _DisableProgramUpdates = value;
                // The name passed is a string literal that must match the property name exactly,
                // because listeners receive only that text; renaming the property without editing
                // the literal leaves notifications under the old name.
                OnPropertyChanged(new PropertyChangedEventArgs("DisableProgramUpdates"));
            }
        }
        
        /// <summary>
        /// Starts as true, unlike DisableProgramUpdates above, which starts as false; the two
        /// fields are independent and neither setter reads or changes the other.
        /// </summary>
        private bool _DisableProgramUpdatesDisplay = true;
        public bool DisableProgramUpdatesDisplay
        {
            get { return _DisableProgramUpdatesDisplay; }
            set
            {
                if (_DisableProgramUpdatesDisplay == value)
                    return;
                _DisableProgramUpdatesDisplay = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisableProgramUpdatesDisplay"));
            }
        }

        /// <summary>
        /// Like the flags above, this one only stores its value and notifies; nothing in this class
        /// reads it.
        /// </summary>
        private bool _DisableCheckForUpdateOnNetwork;
        public bool DisableCheckForUpdateOnNetwork
        {
            get { return _DisableCheckForUpdateOnNetwork; }
            set
            {
                if (_DisableCheckForUpdateOnNetwork == value)
                    return;
                _DisableCheckForUpdateOnNetwork = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisableCheckForUpdateOnNetwork"));
            }
        }
        
        /// <summary>
        /// The transfer flags that follow are separate fields, so nothing in this class prevents
        /// several of them being true at once.
        /// </summary>
        private bool _UseWin32FTP;
        public bool UseWin32FTP
        {
            get { return _UseWin32FTP; }
            set
            {
                if (_UseWin32FTP == value)
                    return;
                _UseWin32FTP = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseWin32FTP"));
            }
        }

        private bool _UseBITSDownload;
        public bool UseBITSDownload
        {
            get { return _UseBITSDownload; }
            set
            {
                if (_UseBITSDownload == value)
                    return;
                _UseBITSDownload = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseBITSDownload"));
            }
        }

        private bool _UsePassiveFTP;
        public bool UsePassiveFTP
        {
            get { return _UsePassiveFTP; }
            set
            {
                if (_UsePassiveFTP == value)
                    return;
                _UsePassiveFTP = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UsePassiveFTP"));
            }
        }

        /// <summary>
        /// The proxy and web service flags follow the same store-and-notify pattern, each notifying
        /// under its own name only.
        /// </summary>
        private bool _BypassProxyFTP;
        public bool BypassProxyFTP
        {
            get { return _BypassProxyFTP; }
            set
            {
                if (_BypassProxyFTP == value)
                    return;
                _BypassProxyFTP = value;
                OnPropertyChanged(new PropertyChangedEventArgs("BypassProxyFTP"));
            }
        }

        private bool _BypassProxyWebService;
        public bool BypassProxyWebService
        {
            get { return _BypassProxyWebService; }
            set
            {
                if (_BypassProxyWebService == value)
                    return;
                _BypassProxyWebService = value;
                OnPropertyChanged(new PropertyChangedEventArgs("BypassProxyWebService"));
            }
        }

        private bool _DisableExpect100ContinueWebService;
        public bool DisableExpect100ContinueWebService
        {
            get { return _DisableExpect100ContinueWebService; }
            set
            {
                if (_DisableExpect100ContinueWebService == value)
                    return;
                _DisableExpect100ContinueWebService = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisableExpect100ContinueWebService"));
            }
        }

        private bool _CheckActiveDirectoryUserPassword;
        public bool CheckActiveDirectoryUserPassword
        {
            get { return _CheckActiveDirectoryUserPassword; }
            set
            {
                if (_CheckActiveDirectoryUserPassword == value)
                    return;
                _CheckActiveDirectoryUserPassword = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CheckActiveDirectoryUserPassword"));
            }
        }

        /// <summary>
        /// Stored as an int rather than a bool, so any integer is accepted; the equality test
        /// compares whole values, so a change from 1 to 2 notifies just as 0 to 1 does.
        /// </summary>
        private int _AllowActiveDirectoryAutoLogin;
        public int AllowActiveDirectoryAutoLogin
        {
            get { return _AllowActiveDirectoryAutoLogin; }
            set
            {
                if (_AllowActiveDirectoryAutoLogin == value)
                    return;
                _AllowActiveDirectoryAutoLogin = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AllowActiveDirectoryAutoLogin"));
            }
        }

        /// <summary>
        /// This flag and RequiredDomainName below are stored separately; setting the flag does not
        /// check that a domain name has been given.
        /// </summary>
        private bool _RequireActiveDirectoryDomainMatch;
        public bool RequireActiveDirectoryDomainMatch
        {
            get { return _RequireActiveDirectoryDomainMatch; }
            set
            {
                if (_RequireActiveDirectoryDomainMatch == value)
                    return;
                _RequireActiveDirectoryDomainMatch = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RequireActiveDirectoryDomainMatch"));
            }
        }

        /// <summary>
        /// Strings compare with the string == operator, which compares contents, so assigning an
        /// equal string raises nothing; assigning null while the field holds the empty default
        /// counts as a change, after which the getter returns null.
        /// </summary>
        private string _RequiredDomainName = string.Empty;
        public string RequiredDomainName
        {
            get { return _RequiredDomainName; }
            set
            {
                if (_RequiredDomainName == value)
                    return;
                _RequiredDomainName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RequiredDomainName"));
            }
        }

        /// <summary>
        /// These two start with the label text "User Field 1" and "User Field 2" rather than empty
        /// strings, so an object whose stored data lacks them still reports those labels.
        /// </summary>
        private string _UserSetupUserField1 = "User Field 1";
        public string UserSetupUserField1
        {
            get { return _UserSetupUserField1; }
            set
            {
                if (_UserSetupUserField1 == value)
                    return;
                _UserSetupUserField1 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UserSetupUserField1"));
            }
        }

        private string _UserSetupUserField2 = "User Field 2";
        public string UserSetupUserField2
        {
            get { return _UserSetupUserField2; }
            set
            {
                if (_UserSetupUserField2 == value)
                    return;
                _UserSetupUserField2 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UserSetupUserField2"));
            }
        }

        /// <summary>
        /// This flag and the Use... flags below sit beside numeric limits, but the class does not
        /// link them: setting a flag leaves its paired value unchanged and notifies only under the
        /// flag's own name.
        /// </summary>
        private bool _UsePasswordRequirements;
        public bool UsePasswordRequirements
        {
            get { return _UsePasswordRequirements; }
            set
            {
                if (_UsePasswordRequirements == value)
                    return;
                _UsePasswordRequirements = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UsePasswordRequirements"));
            }
        }

        /// <summary>
        /// Starts as true, so an object built without stored data reports empty passwords as
        /// allowed.
        /// </summary>
        private bool _PasswordAllowEmptyPassword = true;
        public bool PasswordAllowEmptyPassword
        {
            get { return _PasswordAllowEmptyPassword; }
            set
            {
                if (_PasswordAllowEmptyPassword == value)
                    return;
                _PasswordAllowEmptyPassword = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PasswordAllowEmptyPassword"));
            }
        }

        private bool _UsePasswordMinimumLength;
        public bool UsePasswordMinimumLength
        {
            get { return _UsePasswordMinimumLength; }
            set
            {
                if (_UsePasswordMinimumLength == value)
                    return;
                _UsePasswordMinimumLength = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UsePasswordMinimumLength"));
            }
        }

        /// <summary>
        /// Defaults to 8 and accepts any int, including zero or negative values, since the setter
        /// runs only the equality test before storing.
        /// </summary>
        private int _PasswordMinimumLength = 8;
        public int PasswordMinimumLength
        {
            get { return _PasswordMinimumLength; }
            set
            {
                if (_PasswordMinimumLength == value)
                    return;
                _PasswordMinimumLength = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PasswordMinimumLength"));
            }
        }

        private bool _UseCaseSensitivePasswords;
        public bool UseCaseSensitivePasswords
        {
            get { return _UseCaseSensitivePasswords; }
            set
            {
                if (_UseCaseSensitivePasswords == value)
                    return;
                _UseCaseSensitivePasswords = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseCaseSensitivePasswords"));
            }
        }

        /// <summary>
        /// Starts false, and its paired count below starts at 0, so switching the flag on without
        /// setting the count leaves a minimum of zero.
        /// </summary>
        private bool _UsePasswordMinimumUpperCase;
        public bool UsePasswordMinimumUpperCase
        {
            get { return _UsePasswordMinimumUpperCase; }
            set
            {
                if (_UsePasswordMinimumUpperCase == value)
                    return;
                _UsePasswordMinimumUpperCase = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UsePasswordMinimumUpperCase"));
            }
        }

        private int _PasswordMinimumUpperCase;
        public int PasswordMinimumUpperCase
        {
            get { return _PasswordMinimumUpperCase; }
            set
            {
                if (_PasswordMinimumUpperCase == value)
                    return;
                _PasswordMinimumUpperCase = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PasswordMinimumUpperCase"));
            }
        }

        /// <summary>
        /// Pairs with PasswordMinimumNumbers in the same way as the upper-case flag and count
        /// above, with the count also starting at 0.
        /// </summary>
        private bool _UsePasswordMinimumNumbers;
        public bool UsePasswordMinimumNumbers
        {
            get { return _UsePasswordMinimumNumbers; }
            set
            {
                if (_UsePasswordMinimumNumbers == value)
                    return;
                _UsePasswordMinimumNumbers = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UsePasswordMinimumNumbers"));
            }
        }

        private int _PasswordMinimumNumbers;
        public int PasswordMinimumNumbers
        {
            get { return _PasswordMinimumNumbers; }
            set
            {
                if (_PasswordMinimumNumbers == value)
                    return;
                _PasswordMinimumNumbers = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PasswordMinimumNumbers"));
            }
        }

        /// <summary>
        /// Pairs with NumPasswordAttemptsBeforeLockout below; turning this on does not change that
        /// count.
        /// </summary>
        private bool _LockUsersOutAfterInvalidPasswords;
        public bool LockUsersOutAfterInvalidPasswords
        {
            get { return _LockUsersOutAfterInvalidPasswords; }
            set
            {
                if (_LockUsersOutAfterInvalidPasswords == value)
                    return;
                _LockUsersOutAfterInvalidPasswords = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LockUsersOutAfterInvalidPasswords"));
            }
        }

        /// <summary>
        /// Defaults to 5 and, like PasswordMinimumLength, takes any int with no bounds applied
        /// here.
        /// </summary>
        private int _NumPasswordAttemptsBeforeLockout = 5;
        public int NumPasswordAttemptsBeforeLockout
        {
            get { return _NumPasswordAttemptsBeforeLockout; }
            set
            {
                if (_NumPasswordAttemptsBeforeLockout == value)
                    return;
                _NumPasswordAttemptsBeforeLockout = value;
                OnPropertyChanged(new PropertyChangedEventArgs("NumPasswordAttemptsBeforeLockout"));
            }
        }

        /// <summary>
        /// Starts as true, the opposite of most flags in this class, which start as false.
        /// </summary>
        private bool _AllowUsersToReusePasswords = true;
        public bool AllowUsersToReusePasswords
        {
            get { return _AllowUsersToReusePasswords; }
            set
            {
                if (_AllowUsersToReusePasswords == value)
                    return;
                _AllowUsersToReusePasswords = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AllowUsersToReusePasswords"));
            }
        }

        private bool _UsePasswordExpirationDays;
        public bool UsePasswordExpirationDays
        {
            get { return _UsePasswordExpirationDays; }
            set
            {
                if (_UsePasswordExpirationDays == value)
                    return;
                _UsePasswordExpirationDays = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UsePasswordExpirationDays"));
            }
        }

        /// <summary>
        /// Starts at 0 while UsePasswordExpirationDays starts false, so enabling the flag alone
        /// keeps the day count at 0 until it is set separately.
        /// </summary>
        private int _PasswordExpirationDays;
        public int PasswordExpirationDays
        {
            get { return _PasswordExpirationDays; }
            set
            {
                if (_PasswordExpirationDays == value)
                    return;
                _PasswordExpirationDays = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PasswordExpirationDays"));
            }
        }

        private bool _OnlyEnterpriseAdminsMayAddUsers;
        public bool OnlyEnterpriseAdminsMayAddUsers
        {
            get { return _OnlyEnterpriseAdminsMayAddUsers; }
            set
            {
                if (_OnlyEnterpriseAdminsMayAddUsers == value)
                    return;
                _OnlyEnterpriseAdminsMayAddUsers = value;
                OnPropertyChanged(new PropertyChangedEventArgs("OnlyEnterpriseAdminsMayAddUsers"));
            }
        }

        /// <summary>
        /// Separate from OnlyEnterpriseAdminsMayAddUsers above; each flag notifies under its own
        /// name and neither setter touches the other.
        /// </summary>
        private bool _DoNotAllowCreatingUsersNotInActiveDirectory;
        public bool DoNotAllowCreatingUsersNotInActiveDirectory
        {
            get { return _DoNotAllowCreatingUsersNotInActiveDirectory; }
            set
            {
                if (_DoNotAllowCreatingUsersNotInActiveDirectory == value)
                    return;
                _DoNotAllowCreatingUsersNotInActiveDirectory = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DoNotAllowCreatingUsersNotInActiveDirectory"));
            }
        }

        private bool _PasswordVerifyAgainstActiveDirectory;
        public bool PasswordVerifyAgainstActiveDirectory
        {
            get { return _PasswordVerifyAgainstActiveDirectory; }
            set
            {
                if (_PasswordVerifyAgainstActiveDirectory == value)
                    return;
                _PasswordVerifyAgainstActiveDirectory = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PasswordVerifyAgainstActiveDirectory"));
            }
        }

        /// <summary>
        /// Stored independently of PasswordVerifyAgainstActiveDirectory and
        /// UsePasswordRequirements; this class applies no precedence between them.
        /// </summary>
        private bool _DoNotCheckPasswordRequirementsForADUser;
        public bool DoNotCheckPasswordRequirementsForADUser
        {
            get { return _DoNotCheckPasswordRequirementsForADUser; }
            set
            {
                if (_DoNotCheckPasswordRequirementsForADUser == value)
                    return;
                _DoNotCheckPasswordRequirementsForADUser = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DoNotCheckPasswordRequirementsForADUser"));
            }
        }

        private bool _AllowUsersToRunAsAdmin;
        public bool AllowUsersToRunAsAdmin
        {
            get { return _AllowUsersToRunAsAdmin; }
            set
            {
                if (_AllowUsersToRunAsAdmin == value)
                    return;
                _AllowUsersToRunAsAdmin = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AllowUsersToRunAsAdmin"));
            }
        }

        /// <summary>
        /// Holds the domain name as last assigned, which the getter below does not always return.
        /// </summary>
        private string _ElevatedSecurityDomainName = string.Empty;
        public string ElevatedSecurityDomainName
        {
            get
            {
                // When ElevatedSecurityDomainTypeSetting equals the int value of
                // ElevatedSecurityDomainType.UserDomain, the stored name is ignored and
                // Environment.UserDomainName is returned, so the same settings can yield different
                // names for different users; serializing in that mode writes the environment's
                // domain, because the serializer reads this getter.
                if(ElevatedSecurityDomainTypeSetting == (int) ElevatedSecurityDomainType.UserDomain)
                    return Environment.UserDomainName;
                return _ElevatedSecurityDomainName; 
            }
            set
            {
                // The comparison uses the stored field, not the getter's result, so in user-domain
                // mode assigning the name the getter returns still counts as a change and notifies
                // when it differs from the stored field.
                if (_ElevatedSecurityDomainName == value)
                    return;
                _ElevatedSecurityDomainName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ElevatedSecurityDomainName"));
            }
        }

        private string _ElevatedSecurityUserNameRepresentation = string.Empty;
        public string ElevatedSecurityUserNameRepresentation
        {
            // The getter returns whatever ElevatedSecurityTools.GetSecureStringRepresentation
            // gives for the stored text, while the setter stores and compares the raw assigned
            // value; reading the property and assigning it back therefore stores the returned
            // form, and serialization also writes the returned form.
            get { return ElevatedSecurityTools.GetSecureStringRepresentation(_ElevatedSecurityUserNameRepresentation); }
            set
            {
                if (_ElevatedSecurityUserNameRepresentation == value)
                    return;
                _ElevatedSecurityUserNameRepresentation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ElevatedSecurityUserNameRepresentation"));
            }
        }

        private string _ElevatedSecurityPasswordRepresentation = string.Empty;
        public string ElevatedSecurityPasswordRepresentation
        {
            // Works like the user name representation above: stored and compared raw, returned
            // through GetSecureStringRepresentation.
            get { return ElevatedSecurityTools.GetSecureStringRepresentation(_ElevatedSecurityPasswordRepresentation); }
            set
            {
                if (_ElevatedSecurityPasswordRepresentation == value)
                    return;
                _ElevatedSecurityPasswordRepresentation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ElevatedSecurityPasswordRepresentation"));
            }
        }

        /// <summary>
        /// Changing this value changes what ElevatedSecurityDomainName returns, yet only this
        /// property's name is notified, so listeners of ElevatedSecurityDomainName are not told to
        /// re-read it.
        /// </summary>
        private int _ElevatedSecurityDomainTypeSetting;
        public int ElevatedSecurityDomainTypeSetting
        {
            get { return _ElevatedSecurityDomainTypeSetting; }
            set
            {
                if (_ElevatedSecurityDomainTypeSetting == value)
                    return;
                _ElevatedSecurityDomainTypeSetting = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ElevatedSecurityDomainTypeSetting"));
            }
        }

        private bool _UseAlternateUacRoutine;
        public bool UseAlternateUacRoutine
        {
            get { return _UseAlternateUacRoutine; }
            set
            {
                if (_UseAlternateUacRoutine == value)
                    return;
                _UseAlternateUacRoutine = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseAlternateUacRoutine"));
            }
        }

        /// <summary>
        /// This flag and the custom domain name below are independent; the name starts empty and
        /// nothing here requires it when the flag is true.
        /// </summary>
        private bool _UseCustomDomainForActiveDirectoryValidation;
        public bool UseCustomDomainForActiveDirectoryValidation
        {
            get { return _UseCustomDomainForActiveDirectoryValidation; }
            set
            {
                if (_UseCustomDomainForActiveDirectoryValidation == value)
                    return;
                _UseCustomDomainForActiveDirectoryValidation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseCustomDomainForActiveDirectoryValidation"));
            }
        }

        private string _CustomDomainNameForActiveDirectoryValidation = "";
        public string CustomDomainNameForActiveDirectoryValidation
        {
            get { return _CustomDomainNameForActiveDirectoryValidation; }
            set
            {
                if (_CustomDomainNameForActiveDirectoryValidation == value)
                    return;
                _CustomDomainNameForActiveDirectoryValidation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CustomDomainNameForActiveDirectoryValidation"));
            }
        }

        private string _CommonDLLFolder = "";
        public string CommonDLLFolder
        {
            get { return _CommonDLLFolder; }
            set
            {
                if (_CommonDLLFolder == value)
                    return;
                _CommonDLLFolder = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CommonDLLFolder"));
                // A second notification goes out under the name CommonApplicationDLLFolder, so
                // anything observing that name is told to re-read whenever this folder changes; no
                // property of that name is declared in this class.
                OnPropertyChanged(new PropertyChangedEventArgs("CommonApplicationDLLFolder"));
            }
        }

        /// <summary>
        /// Initialised explicitly to false, the same value the field would hold with no
        /// initializer.
        /// </summary>
        private bool _StoreISDLLsInAdminDatabase = false;
        public bool StoreISDLLsInAdminDatabase
        {
            get { return _StoreISDLLsInAdminDatabase; }
            set
            {
                if (_StoreISDLLsInAdminDatabase == value)
                    return;
                _StoreISDLLsInAdminDatabase = value;
                OnPropertyChanged(new PropertyChangedEventArgs("StoreISDLLsInAdminDatabase"));
            }
        }

        private List<ApplicationType> _ListApplicationsForMassUpdate = new List<ApplicationType>();
        public List<ApplicationType> ListApplicationsForMassUpdate
        {
            get { return _ListApplicationsForMassUpdate; }
            set
            {
                // The == test compares List references, so assigning a different list with the
                // same items still notifies; adding or removing items on the current list goes
                // through no setter and raises nothing. The field starts as an empty list and
                // becomes null only if null is assigned.
                if (_ListApplicationsForMassUpdate == value)
                    return;
                _ListApplicationsForMassUpdate = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ListApplicationsForMassUpdate"));
            }
        }

        /// <summary>
        /// Starts as a new empty map; as with the list above, entries changed inside the existing
        /// map raise no notification, since only the setter calls OnPropertyChanged.
        /// </summary>
        private SerializableHashtable _ReportEditingLockedMap = new SerializableHashtable();
        public SerializableHashtable ReportEditingLockedMap
        {
            get { return _ReportEditingLockedMap; }
            set
            {
                if (_ReportEditingLockedMap == value)
                    return;
                _ReportEditingLockedMap = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportEditingLockedMap"));
            }
        }

        private bool _EnableGISCache;
        public bool EnableGISCache
        {
            get { return _EnableGISCache; }
            set
            {
                if (_EnableGISCache == value)
                    return;
                _EnableGISCache = value;
                OnPropertyChanged(new PropertyChangedEventArgs("EnableGISCache"));
            }
        }
         
        /// <summary>
        /// The cache directory starts empty and is stored separately from EnableGISCache, so
        /// turning the cache on does not check that a directory has been given.
        /// </summary>
        private string _GISTileCacheDirectory = string.Empty;
        public string GISTileCacheDirectory
        {
            get { return _GISTileCacheDirectory; }
            set
            {
                if (_GISTileCacheDirectory == value)
                    return;
                _GISTileCacheDirectory = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GISTileCacheDirectory"));
            }
        }
        
        private bool _SimplePrinting;
        public bool SimplePrinting
        {
            get { return _SimplePrinting; }
            set
            {
                if (_SimplePrinting == value)
                    return;
                _SimplePrinting = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SimplePrinting"));
            }
        }

        /// <summary>
        /// Another independent flag that starts false and is only stored and notified here.
        /// </summary>
        private bool _UseNewBralanorOnlineDllCopyingMethod;
        public bool UseNewBralanorOnlineDllCopyingMethod
        {
            get { return _UseNewBralanorOnlineDllCopyingMethod; }
            set
            {
                if (_UseNewBralanorOnlineDllCopyingMethod == value)
                    return;
                _UseNewBralanorOnlineDllCopyingMethod = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseNewBralanorOnlineDllCopyingMethod"));
            }
        }

        private bool _UseProgramUpdateLogicV2;
        public bool UseProgramUpdateLogicV2
        {
            get { return _UseProgramUpdateLogicV2; }
            set
            {
                if (_UseProgramUpdateLogicV2 == value)
                    return;
                _UseProgramUpdateLogicV2 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseProgramUpdateLogicV2"));
            }
        }

        private bool _CopyLicenseFileFromSharedProgramFolder;
        public bool CopyLicenseFileFromSharedProgramFolder
        {
            get { return _CopyLicenseFileFromSharedProgramFolder; }
            set
            {
                if (_CopyLicenseFileFromSharedProgramFolder == value)
                    return;
                _CopyLicenseFileFromSharedProgramFolder = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CopyLicenseFileFromSharedProgramFolder"));
            }
        }

        /// <summary>
        /// The XML serializer needs a public parameterless constructor; this one passes nothing to
        /// the base and, unlike the other two, leaves Instance untouched.
        /// </summary>
        public AdministrationSettings()
            :base()
        {
            
        }

        public AdministrationSettings(DatabaseConnectionInformation dbInfo)
            : base(dbInfo, "AdministrationSettings")
        {
            // Stores this object in the inherited Instance member after the base constructor has
            // received the connection information and the name "AdministrationSettings".
            Instance = this;
        }

        /// <summary>
        /// Builds the object like the constructor above, with the same base name and the same
        /// Instance assignment.
        /// </summary>
        public AdministrationSettings(DatabaseConnectionInformation dbInfo, ApplicationType application)
            : base(dbInfo, "AdministrationSettings")
        {
            Instance = this;
        }
    }
}
