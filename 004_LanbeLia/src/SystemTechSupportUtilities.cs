/*
 * Builds the list of tech-support utilities, keyed by display label, and runs the one a caller
 * picks by its Type. GetTechSupportUtilities puts fixed utility types in a dictionary. It adds
 * more types only when a linked general ledger application is supported, or a debugger is
 * attached, or an external assembly resolves the type by name. A caller passes a chosen Type back
 * to RunUtility, which builds it through CreateInstance and calls Run. Any exception becomes an
 * error message and a false result. The constructor's main form reaches just one utility type, and
 * its flag decides whether labels get a "System - " prefix.
 */
using LanbeLia.TechSupportUtilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelveTor.ProgramLinking;
using MelveTor.Tools;

namespace LanbeLia
{
    public class SystemTechSupportUtilities
    {
        /// <summary>
        /// Used only by CreateInstance, as the constructor argument for DownloadUnscheduledUpdate;
        /// being protected, derived classes can also reach it.
        /// </summary>
        protected readonly Interfaces.IMainForm _mainForm;
        /// <summary>
        /// When true, GetTechSupportUtilities returns a copy whose keys carry the "System - "
        /// prefix instead of the plain labels.
        /// </summary>
        private readonly bool _shouldPrefixSystemName;

        public SystemTechSupportUtilities(Interfaces.IMainForm mainForm, bool shouldPrefixSystemName = false)
        {
            _mainForm = mainForm;
            _shouldPrefixSystemName = shouldPrefixSystemName;
        }

        /// <summary>
        /// Keys are the labels and values the types to run. Dictionary.Add throws on a duplicate
        /// key, so every label added here must be unique or the whole call fails. Being virtual, a
        /// derived class can replace or extend the list.
        /// </summary>
        public virtual Dictionary<string, Type> GetTechSupportUtilities()
        {
            var utilities = new Dictionary<string, Type>();
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Begin LoadTechSupportUtilities");

            utilities.Add("View Tech. Support Audit List", typeof(ViewAuditList));

            // The journal-entry and chart-of-accounts entries appear only when the current
            // application type reports general ledger linking as supported.
            if (MelveTor.ProgramLinking.ExternalApplicationObjects.LinkedApplicationSupported(Settings.ApplicationGlobal.ApplicationConstants.ApplicationType, MelveTor.ApplicationType.GeneralLedger))
            {
                utilities.Add("Edit Journal Entries", typeof(EditJournalEntries));

                // The type is looked up by full type name in a named assembly rather than
                // referenced directly; when the lookup yields null, the menu entry is simply left
                // out.
                var changeChartOfAccountsType = MelveTor.ProgramLinking.ExternalApplicationObjects.LoadType("GeneralLedgerForms.TechSupportUtilities.ChangeChartOfAccountsSingleApplication", "CalleDor.GeneralLedgerForms");
                if (changeChartOfAccountsType != null)
                {
                    utilities.Add("Change Current App Chart of Accounts from Spreadsheet Conversion File", changeChartOfAccountsType);
                }
            }

            utilities.Add("Reset BS&A Message Center", typeof(ResetTipOfTheDayUtility));
            utilities.Add("Toggle Show Hidden Reports", typeof(ToggleShowHiddenReports));
            utilities.Add("Toggle Internal License", typeof(ToggleInternalLicenseUtility));
            utilities.Add("Toggle 'Disable Program Updates'", typeof(ToggleDisableProgramUpdates));

            utilities.Add("Toggle 'Disable Check For Network Updates'", typeof(ToggleDisableCheckForUpdateOnNetwork));
            utilities.Add("Toggle Internal License Status Bar Message", typeof(ShowHideInternalLicenseFlagUtility));
            utilities.Add("Toggle 'Copy license files from shared program folder during program startup'", typeof(ToggleCopyLicenseFromSharedProgramFolder));
            utilities.Add("Enable Sending External Emails", typeof(EnableSendingExternalEmailsUtility));
            utilities.Add("Disable BRALANOR Machine Email Check", typeof(DisableBRALANORMachineEmailCheck));
            utilities.Add("Toggle Suppress Attachment Warnings", typeof(ToggleShowAttachmentWarning));
            utilities.Add("Crash The Program", typeof(CrashProgramUtility));
            utilities.Add("Test Transactions", typeof(TestMSDTCUtility));
            utilities.Add("Import/Export Users", typeof(ImportExportUsersUtility));
            utilities.Add("Import/Export User Fund/Dept/Acct Filters", typeof(ImportExportUserGLAccessFiltersUtility));
            utilities.Add("Enable/Disable Hardware Failure Warning", typeof(DisableHardwareFailureNag));
            utilities.Add("Reinstall/Diagnose MSDTC Service", typeof(ReinstallMSDTCUtility));
            utilities.Add("Run BralanorPostConversionScriptCreator", typeof(BralanorPostConversionScriptCreatorTechSupportUtility));
            utilities.Add("SQL Script Executor", typeof(SqlScriptExecutorUtility));
            utilities.Add("Change FTP/Program Update Settings", typeof(ChangeFTPSettingsUtility));
            utilities.Add("Change Web Service Settings", typeof(ChangeWebServiceSettingsUtility));
            utilities.Add("Run Advanced Hardware Scan", typeof(RunAdvancedHardwareScanUtility));
            utilities.Add("Enable Generic Database Backup", typeof(EnableGenericBackupUtility));
            utilities.Add("Display Enterprise Admins", typeof(DisplayEnterpriseAdmins));
            utilities.Add("Restore Database Group Backup", typeof(RestoreDatabaseGroupBackupUtility));
            utilities.Add("Create Database Group Backup", typeof(CreateDatabaseGroupBackupUtility));
            utilities.Add("Backup All User Reports In Group", typeof(BackupAllUserReportInDatabaseGroups));
            utilities.Add("Modify 'Save Database' Setting", typeof(SetSaveDatabaseSettingUtility));
            utilities.Add("Clean Up Shared Database Groups", typeof(CleanUpSharedDatabaseGrouupsUtility));
            utilities.Add("Restore .BAK file", typeof(RestoreBAKFileUtility));
            utilities.Add("Generate Data Dictionary Spreadsheet", typeof(CreateDataDictionaryUtility));
            utilities.Add("Download Unscheduled Program Update", typeof(DownloadUnscheduledUpdate));
            utilities.Add("Modify BS&A Online Web Service Settings", typeof(ModifyAccessMyGovWebServiceSettingsUtility));
            utilities.Add("Visit Online Support Community", typeof(LaunchSupportCommunityUtility));
            utilities.Add("Update User Colors", typeof(PushColorsUtility));
            utilities.Add("Database Maintenance", typeof(DatabaseMaintenanceUtility));
            utilities.Add("Toggle 'Allow Barcode Labels On Reports'", typeof(ToggleAllowBarcodeLabelsOnReports));
            utilities.Add("Force TLS 1.2 for ROD Webservice Export", typeof(ForceTLS12));

            // These debug-only entries are added only while a debugger is attached, so normal runs
            // never list them; the two separate checks act the same as one.
            if (Debugger.IsAttached)
            {
                utilities.Add("Get Tech Code", typeof(TechCodeUtility));
            }

            if (Debugger.IsAttached)
            {
                utilities.Add("Generate Unit List Code File", typeof(GenerateUnitListCodeFileUtility));
                utilities.Add("Verify GS API Call", typeof(GetSatisfactionApiTestUtility));
            }

            utilities.Add("Configure Web Integration", typeof(ConfigureFalconIntegrationSettingsUtility));
            utilities.Add("Toggle new BS&A Online DLL Copying Method", typeof(ToggleNewBralanorOnlineDllCopyingMethod));
            utilities.Add("Toggle Use Program Update Logic v2.0", typeof(ToggleUseProgramUpdateLogicV2));
            utilities.Add("Show Email Queue", typeof(ShowEmailQueueForm));

            // Same lookup pattern for four optional types from one external forms assembly: each
            // is checked on its own, so any subset of them can appear.
            var updateLaserficheSetupIdMappingType = MelveTor.ProgramLinking.ExternalApplicationObjects.LoadType("CalleDor.LaserficheForms.TechSupportUtilities.UpdateLaserficheSetupIdMapping", "CalleDor.LaserficheForms");
            if (updateLaserficheSetupIdMappingType != null)
            {
                utilities.Add("Update Laserfiche Setup Id Mapping", updateLaserficheSetupIdMappingType);
            }

            var createLaserficheAttachmentsFromBralanorAttachmentsType = MelveTor.ProgramLinking.ExternalApplicationObjects.LoadType("CalleDor.LaserficheForms.TechSupportUtilities.CreateLaserficheAttachmentsFromBralanorAttachmentsUtility", "CalleDor.LaserficheForms");

            if (createLaserficheAttachmentsFromBralanorAttachmentsType != null)
            {
                utilities.Add("Create Laserfiche Attachments From BS&A Attachments", createLaserficheAttachmentsFromBralanorAttachmentsType);
            }

            var seedLaserficheDefaultSettingsType = MelveTor.ProgramLinking.ExternalApplicationObjects.LoadType("CalleDor.LaserficheForms.TechSupportUtilities.SeedLaserficheDefaultSettings", "CalleDor.LaserficheForms");

            if (seedLaserficheDefaultSettingsType != null)
            {
                utilities.Add("Seed Laserfiche Default Settings", seedLaserficheDefaultSettingsType);
            }

            var createBralanorAttachmentsFromLaserficheType = MelveTor.ProgramLinking.ExternalApplicationObjects.LoadType("CalleDor.LaserficheForms.TechSupportUtilities.CreateBralanorAttachmentsFromLaserficheAttachments", "CalleDor.LaserficheForms");

            if (createBralanorAttachmentsFromLaserficheType != null)
            {
                utilities.Add("Create BS&A Attachments From Laserfiche", createBralanorAttachmentsFromLaserficheType);
            }

            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "End LoadTechSupportUtilities");

            // Prefixing happens after the full list is built, so entries from every branch above,
            // including externally loaded ones, get the same prefix.
            if (_shouldPrefixSystemName)
            {
                return PrefixUtilityName(utilities);
            }

            return utilities;
        }

        /// <summary>
        /// Returns true only when both construction and Run finish without throwing. Any failure is
        /// caught here, including a type without a usable constructor or one that is not an
        /// IUtility. In those cases the cast yields null and Run then throws. The user sees one
        /// generic message and the exception details are dropped.
        /// </summary>
        public bool RunUtility(Type type)
        {
            try
            {
                var instance = CreateInstance(type);
                instance.Run();
                return true;
            }
            catch (Exception)
            {
                UserInterface.BMessageBox.ShowError("Error running the tech support utility.");
                return false;
            }
        }

        /// <summary>
        /// DownloadUnscheduledUpdate is built with the main form as its one constructor argument.
        /// Every other type goes through Activator.CreateInstance(Type) and so needs a public
        /// parameterless constructor. The "as" cast returns null rather than throwing when the
        /// object does not implement IUtility.
        /// </summary>
        public virtual IUtility CreateInstance(Type type)
        {
            if (type == typeof(DownloadUnscheduledUpdate))
            {
                return Activator.CreateInstance(type, _mainForm) as IUtility;
            }
            else
            {
                return Activator.CreateInstance(type) as IUtility;
            }
        }

        /// <summary>
        /// Copies each pair into a new dictionary, with values unchanged and keys prefixed; for
        /// example "Crash The Program" becomes "System - Crash The Program". The input keys are
        /// unique and all get the same prefix, so the indexer never overwrites an entry.
        /// </summary>
        private Dictionary<string, Type> PrefixUtilityName(Dictionary<string, Type> utilities)
        {
            var result = new Dictionary<string, Type>();

            foreach (var utility in utilities)
            {
                result["System - " + utility.Key] = utility.Value;
            }

            return result;
        }
    }
}
