/*
 * Maps integer ids to help page address strings through one static dictionary, and the lookup
 * yields an empty string for any id not in it. Nothing is computed: the result is whatever string
 * the dictionary holds for that key.
 */
using System.Collections.Generic;

namespace MelveTor.Tools
{
    /// <summary>
    /// There is no instance state, so every caller shares the same table.
    /// </summary>
    public static class HelpLinkMapper
    {
        /// <summary>
        /// Returns string.Empty rather than null or an exception for unknown ids, so callers can
        /// test the result with string.IsNullOrEmpty before using it as a link.
        /// </summary>
        public static string GetHelpLinkRedirectUrl( int videoId )
        {
            // Checking the key first avoids the KeyNotFoundException the indexer throws for a
            // missing key; the ids are not contiguous, so gaps such as 652, 666, 676 and 681
            // through 687 fall into this branch.
            if( !HelpLinkDictionary.ContainsKey( videoId ) ) return string.Empty;
            return HelpLinkDictionary[ videoId ];
        }

        /// <summary>
        /// Public, static and not read-only, so code elsewhere can add, change or remove entries
        /// and the lookup sees the change process-wide. The collection initializer calls Add for
        /// each pair, so a repeated key would throw while the type initializes and make every use
        /// of this class fail.
        /// </summary>
        public static Dictionary<int, string> HelpLinkDictionary = new Dictionary<int, string>

        {
            {648, "http://www.courseware.example/coursewaredirect/CashReceiptingDepositCreation.html"},
            {649, "http://www.courseware.example/coursewaredirect/CashReceiptingEnteringaCounterReceipt.html"},
            {650, "http://www.courseware.example/coursewaredirect/CashReceiptingNonRecurringDepartmentReceiptEntry.html"},
            {651, "http://www.courseware.example/coursewaredirect/CashReceiptingQuickReceiptEntry.html"},
            {653, "http://www.courseware.example/coursewaredirect/CashReceiptingDrawerBalancingUtility.html"},
            {654, "http://www.courseware.example/coursewaredirect/CashReceiptingReceiptItemSetupandConfiguration.html"},
            {655, "http://www.courseware.example/coursewaredirect/CashReceiptingTenderCodeandValidationSetup.html"},
            {656, "http://www.courseware.example/coursewaredirect/CashReceiptingRecurringDepartmentReceiptSetup.html"},
            {657, "http://www.courseware.example/coursewaredirect/AccountsPayableEntryOptionsInvoices.html"},
            {658, "http://www.courseware.example/coursewaredirect/AccountsPayableSettingupandGeneratingRecurringInvoices.html"},
            {659, "http://www.courseware.example/coursewaredirect/AccountsPayableCreateandPrintChecksTab.html"},
            {660, "http://www.courseware.example/coursewaredirect/AccountsPayableExportCheckstoBankTab.html"},
            {661, "http://www.courseware.example/coursewaredirect/AccountsPayableCheckMaintenanceUtilities.html"},
            {662, "http://www.courseware.example/coursewaredirect/AccountsPayableBatchAddingCheckAttachments.html"},
            {663, "http://www.courseware.example/coursewaredirect/AccountsPayableVendorSetup.html"},
            {664, "http://www.courseware.example/coursewaredirect/AccountsPayableManageCheckRequests.html"},
            {665, "http://www.courseware.example/coursewaredirect/AccountsPayableCreatingInvoicesfromCheckRequests.html"},
            {667, "http://www.courseware.example/coursewaredirect/AccountsPayableApprovalLevels.html"},
            {668, "http://www.courseware.example/coursewaredirect/AccountsPayableIndividualApprovalandorDenial.html"},
            {669, "http://www.courseware.example/coursewaredirect/AccountsPayableMassApprovalandorDenial.html"},
            {670, "http://www.courseware.example/coursewaredirect/GeneralLedgerCheckandDepositReconciliation.html"},
            {671, "http://www.courseware.example/coursewaredirect/GeneralLedgerChartofAccounts.html"},
            {672, "http://www.courseware.example/coursewaredirect/GeneralLedgerBatchAddBudgetAmendments.html"},
            {673, "http://www.courseware.example/coursewaredirect/GeneralLedgerCreateorEditBudget.html"},
            {674, "http://www.courseware.example/coursewaredirect/GeneralLedgerSpreadsheetBudgetAnalysis.html"},
            {675, "http://www.courseware.example/coursewaredirect/GeneralLedgerDepositCreation.html"},
            {677, "http://www.courseware.example/coursewaredirect/GeneralLedgerManualJournalEntry.html"},
            {678, "http://www.courseware.example/coursewaredirect/GeneralLedgerCreateanInterestAllocationJournalEntry.html"},
            {679, "http://www.courseware.example/coursewaredirect/GeneralLedgerSettingUpRecurringJournalEntries.html"},
            {680, "http://www.courseware.example/coursewaredirect/GeneralLedgerYearEndClose.html"},
            {688, "http://www.courseware.example/coursewaredirect/PayrollWrapupPayYear.html"},
            {689, "http://www.courseware.example/coursewaredirect/ReportProfiles.html"},
            {690, "http://www.courseware.example/coursewaredirect/AccountsPayableMunicipalityACHSetup.html"},
            {691, "http://www.courseware.example/coursewaredirect/PurchaseOrderMassApprovalandorDenial.html"},
            {999, "http://www.courseware.example/CoursewareDirect/NORDEVEX_OnlineInspections.html"},
        };
    }
}
