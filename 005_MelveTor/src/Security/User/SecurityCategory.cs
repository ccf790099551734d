using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MelveTor.Security.User
{
    /// <summary>
    /// A group of security items shown together in the security setup. Ids are negative for the
    /// categories common to every application; an item is identified by category id plus item id.
    /// </summary>
    public class SecurityCategory
    {
        /// <summary>
        /// Category id; negative values are the categories common to every application, and the
        /// items of each category also number from -1 down.
        /// </summary>
        private readonly int _Id;
        public int Id
        {
            get { return _Id; }
        }

        private readonly string _Name;
        public string Name
        {
            get { return _Name; }
        }

        public SecurityCategory(int id, string name)
        {
            _Id = id;
            _Name = name;
        }

        /// <summary>
        /// The items declared as SecurityItem fields of the category; the placeholder with id 0 is left out.
        /// </summary>
        public virtual List<SecurityItem> GetSecurityItems()
        {
            // Reflection finds the public instance SecurityItem fields, so adding an item means
            // adding such a field and assigning it in the constructor. The order is whatever
            // reflection returns, which is not guaranteed to be declaration order.
            return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                            .Where(field => typeof(SecurityItem).IsAssignableFrom(field.FieldType))
                            .Select(field => (SecurityItem)field.GetValue(this))
                            .Where(item => item != null && item.Id != 0)
                            .ToList();
        }

        public override string ToString()
        {
            return _Name;
        }
    }

    public class DatabaseCategory : SecurityCategory
    {
        public SecurityItem AddDatabase;
        public SecurityItem BackupDatabase;
        public SecurityItem RestoreDatabase;
        public SecurityItem CopyDatabase;
        public SecurityItem DeleteDatabase;
        public SecurityItem ChangeActiveDatabase;
        public SecurityItem ChangeNetworkCommonFolder;
        public SecurityItem ManageSharedDatabaseGroups;
        public SecurityItem ViewMainAuditTable;
        public SecurityItem ConnectToFTPSite;

        /// <summary>
        /// Item ids run from -1 to -10 here and repeat the ids of other categories. An item is told
        /// apart only together with the category id -1, so every id must be unique within this
        /// category and must not change.
        /// </summary>
        public DatabaseCategory()
            : base(-1, "Database")
        {
            AddDatabase = new SecurityItem(-1, "Add Databases", this);
            BackupDatabase = new SecurityItem(-2, "Backup Databases", this);
            RestoreDatabase = new SecurityItem(-3, "Restore Databases", this);
            CopyDatabase = new SecurityItem(-4, "Copy Databases", this);
            DeleteDatabase = new SecurityItem(-5, "Delete Databases", this);
            ChangeActiveDatabase = new SecurityItem(-6, "Change the Active Database", this);
            ChangeNetworkCommonFolder = new SecurityItem(-7, "Change the Network Common Folder", this);
            ManageSharedDatabaseGroups = new SecurityItem(-8, "Manage Shared Database Groups", this);
            ViewMainAuditTable = new SecurityItem(-9, "View the Audit Table", this);
            ConnectToFTPSite = new SecurityItem(-10, "Connect to the FTP Site", this);
        }
    }

    public class ProgramSetupCategory : SecurityCategory
    {
        /// <summary>
        /// Placeholder that is never granted and never stored.
        /// </summary>
        public SecurityItem _DummySecurityItem;
        public SecurityItem UserSetup;
        public SecurityItem ChangeUserPassword;
        public SecurityItem UserPreferences;
        public SecurityItem ColorSetup;
        public SecurityItem PrinterSetup;
        public SecurityItem ReturnAddress;
        public SecurityItem SetupOutgoingEmail;
        public SecurityItem QuickTextSetup;
        public SecurityItem UserFieldLabelsSetup;
        public SecurityItem MaintainZipCodes;
        public SecurityItem LaserficheSettings;
        public SecurityItem AutoLogin;
        public SecurityItem WhosLoggedIn;
        public SecurityItem DownloadLatestVersion;

        public ProgramSetupCategory()
            : base(-2, "Program Setup")
        {
            // Id 0 keeps this placeholder out of GetSecurityItems; the real items start at -1.
            _DummySecurityItem = new SecurityItem(0, "None", this);
            // Item ids -1 to -14 belong to category -2, and each id must stay unique within it.
            UserSetup = new SecurityItem(-1, "User Setup", this);
            ChangeUserPassword = new SecurityItem(-2, "Change User Passwords", this);
            UserPreferences = new SecurityItem(-3, "User Preferences", this);
            ColorSetup = new SecurityItem(-4, "Color Setup", this);
            PrinterSetup = new SecurityItem(-5, "Printer Setup", this);
            ReturnAddress = new SecurityItem(-6, "Return Address Setup", this);
            SetupOutgoingEmail = new SecurityItem(-7, "Setup Outgoing Email", this);
            QuickTextSetup = new SecurityItem(-8, "Quick Text Setup", this);
            UserFieldLabelsSetup = new SecurityItem(-9, "User Field Labels Setup", this);
            MaintainZipCodes = new SecurityItem(-10, "Maintain Zip Codes", this);
            LaserficheSettings = new SecurityItem(-11, "Laserfiche Settings", this);
            AutoLogin = new SecurityItem(-12, "Auto Login Setup", this);
            WhosLoggedIn = new SecurityItem(-13, "View Who's Logged In", this);
            DownloadLatestVersion = new SecurityItem(-14, "Download the Latest Version", this);
        }
    }

    public class BankingCategory : SecurityCategory
    {
        public SecurityItem SetupBanks;
        public SecurityItem CreateDeposits;
        public SecurityItem ReconcileDeposits;
        public SecurityItem ReconcileChecks;
        public SecurityItem OpenFinalizedReconciliations;
        public SecurityItem DeleteReconciliations;

        /// <summary>
        /// Category -3 with items -1 to -6, numbered the same way as the other categories.
        /// </summary>
        public BankingCategory()
            : base(-3, "Banking")
        {
            SetupBanks = new SecurityItem(-1, "Setup Banks", this);
            CreateDeposits = new SecurityItem(-2, "Create Deposits", this);
            ReconcileDeposits = new SecurityItem(-3, "Reconcile Deposits", this);
            ReconcileChecks = new SecurityItem(-4, "Reconcile Checks", this);
            OpenFinalizedReconciliations = new SecurityItem(-5, "Open Finalized Reconciliations", this);
            DeleteReconciliations = new SecurityItem(-6, "Delete Reconciliations", this);
        }
    }
}
