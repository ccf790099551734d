using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelveTor.Data;
using MelveTor.DataBase;
using MelveTor.DataSets;
using MelveTor.Settings;
using MelveTor.Tools;

namespace MelveTor.ProgramLinking
{
    /// <summary>
    /// The objects of the suite's other applications: each application keeps its settings, schema
    /// checker and online-services classes in its own objects assembly, beside this library. A class
    /// is found as the subclass of this library's base class in that assembly; when the application
    /// is not installed the members give null (or false).
    /// </summary>
    public static partial class ExternalApplicationObjects
    {
        private static readonly Dictionary<ApplicationType, string> ObjectsAssemblies = new Dictionary<ApplicationType, string>
        {
            { ApplicationType.AccountsPayable, "CalleDor.AccountsPayableObjects" },
            { ApplicationType.AnimalLicense, "CalleDor.AnimalLicenseObjects" },
            { ApplicationType.Assessing, "CalleDor.Assessing.Objects" },
            { ApplicationType.BankModule, "CalleDor.BankingObjects" },
            { ApplicationType.BuildingDepartment, "CalleDor.BuildingDepartment.Objects" },
            { ApplicationType.BusinessLicensing, "CalleDor.BusinessLicense.Objects" },
            { ApplicationType.CemeteryManagement, "CalleDor.CemeteryManagementObjects" },
            { ApplicationType.CitizenRequestForAction, "CalleDor.CitizenRequestForActionObjects" },
            { ApplicationType.DelinquentPersonalProperty, "CalleDor.DlqPersonalObjects" },
            { ApplicationType.DelinquentTax, "CalleDor.DlqTaxObjects" },
            { ApplicationType.GeneralLedger, "CalleDor.GeneralLedgerObjects" },
            { ApplicationType.HumanResources, "CalleDor.HumanResourceObjects" },
            { ApplicationType.MiscellaneousReceivables, "CalleDor.MiscellaneousReceivables.Objects" },
            { ApplicationType.Payroll, "CalleDor.PayrollObjects" },
            { ApplicationType.PREAudit, "CalleDor.PREAuditObjects" },
            { ApplicationType.PurchaseOrder, "CalleDor.PurchaseOrderObjects" },
            { ApplicationType.SpecialAssessment, "CalleDor.SpecialAssessments.Objects" },
            { ApplicationType.Tax, "CalleDor.TaxObjects" },
            { ApplicationType.UtilityBilling, "CalleDor.UtilityBilling.Objects" },
            { ApplicationType.WorkOrder, "CalleDor.InventoryManagementObjects" }
        };

        /// <summary>
        /// The first public, non-abstract subclass of baseType in the application's objects assembly.
        /// </summary>
        private static Type FindApplicationType(ApplicationType application, Type baseType)
        {
            string assemblyName = GetObjectsAssemblyName(application);
            if (assemblyName == null)
            {
                return null;
            }
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName);
            if (assembly == null)
            {
                try
                {
                    string file = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(ExternalApplicationObjects).Assembly.Location), assemblyName + ".dll");
                    assembly = System.IO.File.Exists(file) ? Assembly.LoadFrom(file) : null;
                }
                catch (Exception)
                {
                    assembly = null;
                }
            }
            if (assembly == null)
            {
                return null;
            }
            return FindSubclass(assembly, baseType);
        }

        private static Type FindSubclass(Assembly assembly, Type baseType)
        {
            return assembly.GetExportedTypes().FirstOrDefault(type => !type.IsAbstract && baseType.IsAssignableFrom(type));
        }

        /// <summary>
        /// The name of the application's objects assembly, or null when the application has none.
        /// </summary>
        private static string GetObjectsAssemblyName(ApplicationType application)
        {
            string assemblyName;
            return ObjectsAssemblies.TryGetValue(ApplicationDatabaseSettings.GetModifiedApplicationType(application), out assemblyName) ? assemblyName : null;
        }

        public static Type GetSettingsTypeFromAppType(ApplicationType application)
        {
            return FindApplicationType(application, typeof(ApplicationDatabaseSettings));
        }

        public static Type GLApplicationSettingsType
        {
            get { return GetSettingsTypeFromAppType(ApplicationType.GeneralLedger); }
        }

        public static Type GetAppSettingsTypeFromAppType(ApplicationType application)
        {
            return FindApplicationType(application, typeof(ApplicationSettings));
        }

        /// <summary>
        /// True when settingsObject is the settings class of the application.
        /// </summary>
        public static bool IsApplicationSettingsObject(ApplicationType application, object settingsObject)
        {
            Type settingsType = GetSettingsTypeFromAppType(application);
            return settingsType != null && settingsType.IsInstanceOfType(settingsObject);
        }

        /// <summary>
        /// An application can be linked to another one whose objects are installed.
        /// </summary>
        public static bool LinkedApplicationSupported(ApplicationType application, ApplicationType linkedApplication)
        {
            return application != linkedApplication && GetSettingsTypeFromAppType(linkedApplication) != null;
        }

        /// <summary>
        /// Schema changes of a linked application are checked when it has a schema checker.
        /// </summary>
        public static bool CheckApplicationForSchemaUpdates(ApplicationType application, ApplicationType linkedApplication)
        {
            return application != linkedApplication && FindApplicationType(linkedApplication, typeof(SchemaCheckerBase)) != null;
        }

        /// <summary>
        /// The schema checker of the application, made with the arguments that collect its findings,
        /// holding the application's database settings and the admin connection.
        /// </summary>
        public static SchemaCheckerBase GetSchemaChecker(ApplicationType application, ApplicationDatabaseSettings applicationDatabaseSettings,
                                                         DatabaseConnectionInformation adminConnectionInformation, SchemaChangesEventArgs schemaArgs)
        {
            Type checkerType = FindApplicationType(application, typeof(SchemaCheckerBase));
            if (checkerType == null)
            {
                return null;
            }
            SchemaCheckerBase checker = (SchemaCheckerBase)Activator.CreateInstance(checkerType, schemaArgs);
            checker.ApplicationDatabaseSettingsObject = applicationDatabaseSettings;
            checker.AdminDatabaseConnectionInformation = adminConnectionInformation;
            return checker;
        }

        /// <summary>
        /// The user's settings in the application, loaded from its database.
        /// </summary>
        public static object GetUserApplicationSettings(ApplicationType application, ApplicationDatabaseSettings applicationDatabaseSettings,
                                                        DatabaseConnectionInformation adminConnectionInformation, int userId)
        {
            Type settingsType = FindApplicationType(application, typeof(UserApplicationSettings)) ?? typeof(UserApplicationSettings);
            object settings = Activator.CreateInstance(settingsType, adminConnectionInformation, application, userId);
            BaseSettingsManager.Load(settings);
            return settings;
        }

        /// <summary>
        /// The connection of the application's database in the settings' shared database group;
        /// the settings' own connection for their own application.
        /// </summary>
        public static DatabaseConnectionInformation GetConnectionInfo(ApplicationDatabaseSettings applicationDatabaseSettings, ApplicationType application)
        {
            if (applicationDatabaseSettings.DbInfo != null && applicationDatabaseSettings.DbInfo.ApplicationType == application)
            {
                return applicationDatabaseSettings.DbInfo;
            }
            SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row = applicationDatabaseSettings.GetSharedDatabaseForApplication(application, (DatabaseConnectionInformation)null);
            return row == null ? null : row.DbConnectionInfo;
        }

        public static DatabaseConnectionInformation GetGLConnectionInfo(ApplicationDatabaseSettings applicationDatabaseSettings)
        {
            return GetConnectionInfo(applicationDatabaseSettings, ApplicationType.GeneralLedger);
        }

        public static DatabaseConnectionInformation GetBankConnectionInfo(ApplicationDatabaseSettings applicationDatabaseSettings)
        {
            return GetConnectionInfo(applicationDatabaseSettings, ApplicationType.BankModule);
        }

        public static bool IsLinked(ApplicationDatabaseSettings applicationDatabaseSettings, ApplicationType application)
        {
            return applicationDatabaseSettings.IsLinkedToProgram(application);
        }
    }
}
