/*
 * Wraps one directory user account as an ActiveDirectoryEntry and exposes its attributes, lock and
 * enable state, password, mail forwarding and group membership. An instance is created either from
 * an account name or from an entry. With a name, the entry is found lazily by a sAMAccountName
 * search the first time HasActiveDirectoryEntry is read. With an entry, the name is read lazily
 * from its sAMAccountName attribute. Nearly every property goes through the string indexer, which
 * goes through the ActiveDirectoryEntry property and therefore throws when no entry can be found.
 * SetPassword commits and refreshes the entry itself; the other setters only hand values to the
 * entry's indexer.
 */
using System;
using System.DirectoryServices;
using System.Text;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace MelveTor.Tools.ActiveDirectory
{
    public class UserInfo
    {
        /// <summary>
        /// Stays null until an entry is passed in or a search by name finds one.
        /// </summary>
        private ActiveDirectoryEntry adEntry = null;
        /// <summary>
        /// Cached account name; it is cleared whenever a different entry is assigned.
        /// </summary>
        private string name = null;

        /// <summary>
        /// Stores the name only; the directory is not searched until the entry is first needed.
        /// </summary>
        public UserInfo(string Name)
        {
            this.name = Name;
        }

        /// <summary>
        /// Goes through the ActiveDirectoryEntry setter, so name starts out null and is later read
        /// from the entry's sAMAccountName.
        /// </summary>
        protected UserInfo(ActiveDirectoryEntry ActiveDirectoryEntry)
        {
            this.ActiveDirectoryEntry = ActiveDirectoryEntry;
        }

        /// <summary>
        /// Reading this triggers the lazy search. If no entry is found, it throws a plain Exception
        /// whose message starts with the account name.
        /// </summary>
        public ActiveDirectoryEntry ActiveDirectoryEntry
        {
            get
            {
                if (!HasActiveDirectoryEntry)
                {
                    throw new Exception(Name + "  niet gevonden");
                }
                
                return adEntry;
            }
            set
            {
                // Assigning the same instance again returns early, which keeps the cached name.
                if (object.ReferenceEquals(this.adEntry, value))
                {
                    return;
                }
                adEntry = value;
                // Clearing name makes the Name property re-read sAMAccountName from the new entry.
                name = null;
            }
        }

        public bool HasActiveDirectoryEntry
        {
            get
            {
                // A failed search leaves adEntry null, so the next call searches again; a found
                // entry is cached and never searched for again.
                if (this.adEntry == null && !String.IsNullOrEmpty(Name))
                {
                    adEntry = Search(Name);
                }
                return adEntry != null;
            }
        }

        /// <summary>
        /// Example: requiredDomainName "Corp.Example.com" is trimmed and lowercased to
        /// "corp.example.com". Removing ".com" gives "corp.example", and cutting at the first dot
        /// gives "corp", which is then compared with DomainName. DomainName is empty when no entry
        /// is found, so a missing account matches only a required name that reduces to an empty
        /// string.
        /// </summary>
        public bool DomainMatches(string requiredDomainName, bool domainMatchRequired)
        {
            if (!domainMatchRequired)
            {
                return true; //no match required, so the user domain must be ok
            }
            else
            {
                string userDomain = this.DomainName.Trim().ToLower();

                //name of the domain we are matching to
                string requiredDomain = requiredDomainName.Trim().ToLower();
                //remove the .com because the user domain may not include the .com and we do not need this info
                requiredDomain = requiredDomain.Replace(@".COM".ToLower(), String.Empty);

                //remove the domain extension (.org, etc.), only put the left domain portion
                int positionOfDot = requiredDomain.IndexOf('.');
                if (positionOfDot > 0)
                    requiredDomain = requiredDomain.Substring(0, positionOfDot);

                return userDomain == requiredDomain;
            }
        }

        /// <summary>
        /// Both get and set go through the ActiveDirectoryEntry property, so they throw when the
        /// account cannot be found.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                return this.ActiveDirectoryEntry[PropertyName];
            }
            set
            {
                this.ActiveDirectoryEntry[PropertyName] = value;
            }
        }

        /// <summary>
        /// Builds a filter for objectClass user with sAMAccountName equal to name and returns the
        /// first entry that ActiveDirectory.GetFirstEntry yields for the filter's string form.
        /// Subclasses can override it to change the lookup.
        /// </summary>
        protected virtual ActiveDirectoryEntry Search(string name)
        {
            ADFilter ADFilter = new ADFilter();
            ADFilter.objectClass = "user";
            ADFilter["sAMAccountName"] = name;
            return ActiveDirectory.GetFirstEntry((string)ADFilter);
        }
        
        public virtual string Name
        {
            get
            {
                if (name == null)
                {
                    name = this["sAMAccountName"].ToString();
                }
                return name;
            }
        }

        /// <summary>
        /// Environment.UserName is the user name of the current process's account, without a domain
        /// part.
        /// </summary>
        public static UserInfo GetCurrentUser()
        {
            return new UserInfo(Environment.UserName);
        }

        public static UserInfo GetInfo(ActiveDirectoryEntry ActiveDirectoryEntry)
        {
            return new UserInfo(ActiveDirectoryEntry);
        }

        public static UserInfo GetInfo(string Name)
        {
            return new UserInfo(Name);
        }

        public void SetPassword(string PW)
        {
            SetPassword(PW, false);
        }

        /// <summary>
        /// Setting pwdLastSet to 0 makes the account change its password at the next logon.
        /// CommitChanges then saves the changes, and RefreshCache reloads the entry's values. The
        /// first line has already forced the entry to exist, so using adEntry directly afterwards
        /// is valid.
        /// </summary>
        public void SetPassword(string PW, bool MustChangeAtNextLogin)
        {
            ActiveDirectoryEntry.Invoke("SetPassword", new object[] { PW });
            if (MustChangeAtNextLogin)
            {
                this["pwdLastSet"] = 0;
            }
            this.adEntry.CommitChanges();
            this.adEntry.RefreshCache();
        }

        public bool AccountLocked
        {
            get
            {
                // Reads the IsAccountLocked value through InvokeGet; a null result is treated as
                // not locked.
                object Result = ActiveDirectoryEntry.InvokeGet("IsAccountLocked");
                if (Result == null)
                {
                    return false;
                }
                else
                {
                    return (bool)(Result);
                }
            }
        }

        public void UnlockAccount()
        {
            // Sets lockoutTime to 0 through the indexer; this method does not call CommitChanges.
            this["LockOutTime"] = 0;
        }

        public string GetStringValue(string property)
        {
            return ActiveDirectoryEntry[property] as string;
        }

        public DateTime GetDateTime(string Property)
        {
            return this.ActiveDirectoryEntry.GetValue<DateTime>(Property);
        }

        /// <summary>
        /// Tests only the ACCOUNTDISABLE bit. Example: userAccountControl 514 (512 | 2) is reported
        /// as disabled, and 512 is reported as enabled.
        /// </summary>
        public bool AccountEnabled
        {
            get { return (AccountStatus & AccountFlags.ACCOUNTDISABLE) == 0; }
        }

        public AccountFlags AccountStatus
        {
            get
            {
                return (AccountFlags)(this["userAccountControl"]);
            }
            set
            {
                this["userAccountControl"] = value;
            }
        }

        /// <summary>
        /// Bit values of the userAccountControl attribute; an account's value is a combination of
        /// these flags joined with |.
        /// </summary>
        [Flags]
        public enum AccountFlags
        {
            Run_Logon_Script = 1,
            ACCOUNTDISABLE = 2,
            HomeDirectory_REQUIRED = 8,
            LOCKOUT = 16,
            Password_Not_Required = 32,
            PASSWD_CANT_CHANGE = 64,
            ENCRYPTED_TEXT_PWD_ALLOWED = 128,
            TEMP_DUPLICATE_ACCOUNT = 256,
            NORMAL_ACCOUNT = 512,
            INTERDOMAIN_TRUST_ACCOUNT = 2048,
            WORKSTATION_TRUST_ACCOUNT = 4096,
            SERVER_TRUST_ACCOUNT = 8192,
            DONT_EXPIRE_PASSWORD = 65536,
            MNS_LOGON_ACCOUNT = 131072,
            SMARTCARD_REQUIRED = 262144,
            TRUSTED_FOR_DELEGATION = 524288,
            NOT_DELEGATED = 1048576,
            USE_DES_KEY_ONLY = 2097152,
            DONT_REQ_PREAUTH = 4194304,
            PASSWORD_EXPIRED = 8388608,
            TRUSTED_TO_AUTH_FOR_DELEGATION = 16777216,
        };

        public string Mail
        {
            get { return GetStringValue("mail"); }
        }

        /// <summary>
        /// Attribute name shared by IsMailForwarded and MailForwardedTo.
        /// </summary>
        private const string altRecipient = "altRecipient";

        public Boolean IsMailForwarded
        {
            get { return this[altRecipient] != null; }
        }

        /// <summary>
        /// Hook that lets a subclass make MailForwardedTo return instances of its own type.
        /// </summary>
        protected virtual UserInfo CreateUserInstance(ActiveDirectoryEntry de) 
        {
            return new UserInfo(de);
        }

        public UserInfo MailForwardedTo
        {
            get
            {
                string recipient = GetStringValue(altRecipient);
                if (recipient == null) {
                    return null;
                }

                recipient = "LDAP://" + recipient;

                if (!DirectoryEntry.Exists(recipient))
                {
                    throw new Exception(recipient + " does not exist");
                }

                return CreateUserInstance((ActiveDirectoryEntry)new DirectoryEntry(recipient));
            }
            set
            {
                this[altRecipient] = (value == null
                    ? null
                    : value.ActiveDirectoryEntry.Path.Replace("LDAP://", null));
            }
        }

        public bool DeliverAndRedirect
        {
            get
            {
                // A missing attribute is read as false.
                object result = this["deliverAndRedirect"];
                return result != null && (bool) result;
            }
            set { this["deliverAndRedirect"] = value; }
        }

        public string Telephone
        {
            get
            {
                return GetStringValue("telephoneNumber");
            }
        }

        public string SurName
        {
            get
            {
                return GetStringValue("sn");
            }
        }

        public string GivenName
        {
            get
            {
                return GetStringValue("givenName");
            }
        }

        public string FullName
        {
            get
            {
                return GetStringValue("cn");
            }
        }

        public string DomainName
        {
            get
            {
                if (!HasActiveDirectoryEntry || ActiveDirectoryEntry == null)
                {
                    return String.Empty;
                }

                string userName = StringTools.GetString(this.Name).ToLower();

                string rtrnString = String.Empty;

                string prinNm = StringTools.GetString(PrincipalName).ToLower();
                if (!String.IsNullOrEmpty(prinNm))
                    rtrnString = prinNm.Replace(userName, String.Empty).Replace("@", String.Empty);

                if (String.IsNullOrEmpty(rtrnString))
                {
                    // Falls back to the entry's ToString text. If that text is
                    // "cn=user1,ou=staff,dc=corp,dc=local", removing "dc=local" leaves
                    // "...,dc=corp,". The text after the first ",dc=" is "corp,", and cutting at
                    // the comma gives "corp".
                    string peString = this.ActiveDirectoryEntry.ToString().ToLower();

                    peString = peString.Replace(@"DC=local".ToLower(), "");

                    int dcPosition = peString.IndexOf(@",DC=".ToLower());
                    if (dcPosition > 0)
                        peString = peString.Substring(dcPosition + 4);

                    int position = peString.IndexOf(","); //this now will find first ",":  cut off OU=xxx
                    if (position > 0)
                        peString = peString.Substring(0, position);

                    rtrnString = peString;
                }

                rtrnString = rtrnString.Replace(@".COM".ToLower(), String.Empty); //remove the .com, we do not need the extension

                int positionOfDot = rtrnString.IndexOf('.');
                if (positionOfDot > 0)
                    rtrnString = rtrnString.Substring(0, positionOfDot); //remove the domain extension (.org, etc.), only put the left domain portion

                Trace.WriteLineIf(MelveTorConstants.TraceStartup, String.Format("User DomainName property returning {0}.", rtrnString));
                return rtrnString;
            }
        }

        public string PrincipalName
        {
            get
            {
                return GetStringValue("userPrincipalName");
            }
        }

        public string ProfilePath
        {
            get
            {
                return GetStringValue("profilePath");
            }
        }

        public string LogonScript
        {
            get
            {
                return GetStringValue("scriptPath");
            }
        }

        public string ScriptPath
        {
            get
            {
                return GetStringValue("scriptPath");
            }
        }

        public DateTime LockoutTime
        {
            get
            {
                return GetDateTime("lockoutTime");
            }
        }

        public DateTime PasswordLastSet
        {
            get
            {
                return GetDateTime("pwdLastSet");
            }
        }

        public string DescriptiveName
        {
            get
            {
                // Falls back from displayName to cn; if cn is also missing, calling ToString on
                // null throws.
                object n = this["displayName"];
                if (n == null)
                {
                    n = this["cn"];
                }
                return n.ToString();
            }
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Matches by substring and is case-sensitive, so "Sales" also matches "CN=Sales
        /// Team,OU=...". MakeMemberOf uses the stricter IsExactMemberOf instead.
        /// </summary>
        public bool IsMemberOf(string Group)
        {
            object[] UserGroups = GetMemberOfValues();
            Group = "CN=" + Group;

            foreach (string UserGroup in UserGroups)
            {
                if (UserGroup.Contains(Group))
                {
                    return true;
                }
            }
            return false;
        }

        public void MakeMemberOf(string Group)
        {
            // Returns without change when the user is already a member, so a repeated call does
            // not add the user twice.
            if (IsExactMemberOf(Group))
            {
                return;
            }
            ActiveDirectoryEntry SG = ActiveDirectory.GetSecurityGroup(Group);
            if (SG == null)
            {
                throw new Exception("Group not found");
            }
            // Adds this user's path to the group through the group's native Add method.
            SG.Invoke("Add", new object[] { this.ActiveDirectoryEntry.Entry.Path });
        }

        private object[] GetMemberOfValues()
        {
            // memberOf can be missing, a single string or an array of values; GetMemberOfValues
            // turns all three cases into an array, which is empty when the attribute is missing.
            object value = this["MemberOf"];
            if (value == null)
            {
                return new object[0];
            }
            if (value is string)
            {
                return new object[] { value };
            }
            return (object[])value;
        }

        private bool IsExactMemberOf(string Group)
        {
            // The trailing comma and the case-insensitive StartsWith require the group's first
            // part to match exactly. For example, "Sales" matches "cn=sales,OU=..." but not
            // "CN=Sales Team,...".
            string prefix = "CN=" + Group + ",";
            foreach (string UserGroup in GetMemberOfValues())
            {
                if (UserGroup.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    };
}
