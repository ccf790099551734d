/*
 * Maps each feature pack to the custom message types shown for it, and reads enum descriptions.
 * GetCustomMessageTypes is a stateless lookup from a FeaturePackType to a newly built list.
 * GetDescription relies on GetAttribute, which uses reflection to find the enum member's field and
 * return its DescriptionAttribute. CustomMessageImportanceTypeStrings holds display names for
 * importance levels, indexed by their numeric value. No member keeps state between calls, so the
 * members can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MelveTor.Web
{
    /// <summary>
    /// Holds static helpers only; an instance carries no data of its own.
    /// </summary>
    public class CustomMessages
    {
        /// <summary>
        /// Builds a new list on every call, so a caller may add or remove entries without affecting
        /// later calls. The order inside each list is the order of its initializer, and callers see
        /// entries in that order.
        /// </summary>
        public static List<CustomMessageType> GetCustomMessageTypes(FeaturePackType featurePackType)
        {
            // Each case returns directly, so no case can run into another. Any pack with no case
            // of its own reaches default.
            switch(featurePackType)
            {
                // The assessing pack gets four entries, all detail-page messages, and no payment
                // wizard types.
                case FeaturePackType.Assessing_Search:
                    return   new List<CustomMessageType> { CustomMessageType.Assessing_DetailsPage
                                                         , CustomMessageType.Assessing_DetailsPage_Buildings
                                                         , CustomMessageType.Assessing_DetailsPage_Sales
                                                         , CustomMessageType.Assessing_DetailsPage_LandInformation };

                // Tax has the longest list, twelve types. It covers the details page, tax history,
                // delinquency notices and the online payment wizard with its search help pages.
                case FeaturePackType.Tax_Search:
                    return   new List<CustomMessageType> { CustomMessageType.Tax_DetailsPage
                                                         , CustomMessageType.Tax_DetailsPage_TaxHistory
                                                         , CustomMessageType.Tax_OnlinePayment
                                                         , CustomMessageType.Tax_OnlinePayment_DlqRealMessage
                                                         , CustomMessageType.Tax_DetailsPage_DlqTaxesMessage
                                                         , CustomMessageType.Tax_DetailsPage_DlqPPTaxesMessage
                                                         , CustomMessageType.Tax_DetailsPage_PaymentsNotAllowedDueToDlqBalance
                                                         , CustomMessageType.Tax_OnlinePaymentWizard
                                                         , CustomMessageType.Tax_OnlinePaymentWizard_Step2
                                                         , CustomMessageType.Tax_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.Tax_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.Tax_OnlinePaymentWizard_ParcelNumberSearchHelp };

                // Delinquent tax has eight types. It keeps a tax history entry alongside the
                // wizard and its three search help pages.
                case FeaturePackType.DelinquentTax_Search:
                    return   new List<CustomMessageType> { CustomMessageType.DlqTax_DetailsPage
                                                         , CustomMessageType.DlqTax_DetailsPage_TaxHistory
                                                         , CustomMessageType.DlqTax_OnlinePaymentWizard
                                                         , CustomMessageType.DlqTax_OnlinePaymentWizard_Step2
                                                         , CustomMessageType.DlqTax_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.DlqTax_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.DlqTax_OnlinePaymentWizard_ParcelNumberSearchHelp
                                                         , CustomMessageType.DlqTax_OnlinePayment };

                // The delinquent personal property list has seven types. Unlike the delinquent tax
                // list above, it has no history entry.
                case FeaturePackType.DelinquentPP_Search:
                    return   new List<CustomMessageType> { CustomMessageType.DlqPP_DetailsPage
                                                         , CustomMessageType.DlqPP_OnlinePaymentWizard
                                                         , CustomMessageType.DlqPP_OnlinePaymentWizard_Step2
                                                         , CustomMessageType.DlqPP_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.DlqPP_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.DlqPP_OnlinePaymentWizard_ParcelNumberSearchHelp
                                                         , CustomMessageType.DlqPP_OnlinePayment };

                // Utility billing has ten types. It adds a PIN lookup, a payment page and an
                // account/location number search help to the usual wizard help pages.
                case FeaturePackType.UtilityBilling_Search:
                    return   new List<CustomMessageType> { CustomMessageType.UB_DetailsPage
                                                         , CustomMessageType.UB_DetailsPage_AccountHistory
                                                         , CustomMessageType.UB_PinLookup
                                                         , CustomMessageType.UB_PaymentPage
                                                         , CustomMessageType.UB_OnlinePaymentWizard
                                                         , CustomMessageType.UB_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.UB_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.UB_OnlinePaymentWizard_ParcelNumberSearchHelp
                                                         , CustomMessageType.UB_OnlinePaymentWizard_AcctLocNumSearchHelp
                                                         , CustomMessageType.UB_OnlinePaymentWizard_Step2 };
                
                // Animal license has a single entry, its details page.
                case FeaturePackType.AnimalLicense_Search:
                    return   new List<CustomMessageType> { CustomMessageType.AnimalLicense_DetailsPage };

                // Misc receivables has nine types. Its search help covers customer id and invoice
                // number as well as name, address and parcel.
                case FeaturePackType.MiscReceivables_Search:
                    return   new List<CustomMessageType> { CustomMessageType.MR_DetailsPage
                                                         , CustomMessageType.MR_OnlinePaymentWizard
                                                         , CustomMessageType.MR_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.MR_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.MR_OnlinePaymentWizard_ParcelNumberSearchHelp
                                                         , CustomMessageType.MR_OnlinePaymentWizard_CustomerIdSearchHelp
                                                         , CustomMessageType.MR_OnlinePaymentWizard_InvoiceNumberSearchHelp
                                                         , CustomMessageType.MR_OnlinePaymentWizard_Step2
                                                         , CustomMessageType.MR_OnlinePayment };

                // Special assessments has seven types: a details page, the wizard with step 2 and
                // three search help pages, and online payment.
                case FeaturePackType.SpAssessment_Search:
                    return   new List<CustomMessageType> { CustomMessageType.Specials_DetailsPage
                                                         , CustomMessageType.Specials_OnlinePaymentWizard
                                                         , CustomMessageType.Specials_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.Specials_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.Specials_OnlinePaymentWizard_ParcelNumberSearchHelp
                                                         , CustomMessageType.Specials_OnlinePaymentWizard_Step2
                                                         , CustomMessageType.Specials_OnlinePayment };

                // This pack has eleven BD types. These include fees and payments, a
                // permit/certificate/enforcement details page, and invoice and record number
                // search help.
                case FeaturePackType.CommDev_PropertySearch:
                    return   new List<CustomMessageType> { CustomMessageType.BD_DetailsPage
                                                         , CustomMessageType.BD_FeesAndPayments
                                                         , CustomMessageType.BD_Permit_Cert_Enf_DetailsPage
                                                         , CustomMessageType.BD_OnlinePaymentWizard
                                                         , CustomMessageType.BD_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.BD_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.BD_OnlinePaymentWizard_ParcelNumberSearchHelp
                                                         , CustomMessageType.BD_OnlinePaymentWizard_InvoiceNumberSearchHelp
                                                         , CustomMessageType.BD_OnlinePaymentWizard_RecordNumberSearchHelp
                                                         , CustomMessageType.BD_OnlinePaymentWizard_Step2
                                                         , CustomMessageType.BD_OnlinePayment };
                
                // Payroll self service has four types and no payment wizard. It is the only list
                // here with an entry that has no pack prefix.
                case FeaturePackType.PayrollSelfService: 
                    return   new List<CustomMessageType> { CustomMessageType.PR_PersEmployInfo
                                                         , CustomMessageType.PR_PersFincInfo
                                                         , CustomMessageType.PR_YTD
                                                         , CustomMessageType.EmployeeAttachment };

                // This pack has nine BL types, including separate business and license details
                // pages and a license number search help.
                case FeaturePackType.BL_Search: 
                    return   new List<CustomMessageType> { CustomMessageType.BL_OnlinePaymentWizard
                                                         , CustomMessageType.BL_OnlinePaymentWizard_NameSearchHelp
                                                         , CustomMessageType.BL_OnlinePaymentWizard_AddressSearchHelp
                                                         , CustomMessageType.BL_OnlinePaymentWizard_ParcelNumberSearchHelp
                                                         , CustomMessageType.BL_OnlinePaymentWizard_LicenseNumberSearchHelp
                                                         , CustomMessageType.BL_BusinessDetailsPage
                                                         , CustomMessageType.BL_LicenseDetailsPage
                                                         , CustomMessageType.BL_OnlinePaymentWizard_Step2
                                                         , CustomMessageType.BL_OnlinePayment };

                // Any other value, including one later added to FeaturePackType, yields an empty
                // list rather than null, so callers can iterate the result without checking it
                // first.
                default:
                    return new List<CustomMessageType>();

            }
        }

        //Gets the Description stuff.
        public static string GetDescription(Enum value)
        {
            // A member that has no DescriptionAttribute yields an empty string, never null.
            DescriptionAttribute attribute = GetAttribute(value);
            return attribute == null ? string.Empty : attribute.Description;
        }

        private static DescriptionAttribute GetAttribute(Enum value) 
        {
            // Finds the field by the name that ToString returns. For example, the member
            // Tax_Search is looked up as the field Tax_Search on the enum's own type.
            var fieldInfo = value.GetType().GetField(value.ToString());
            // With inherit set to false, only attributes declared directly on the field are
            // returned.
            var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Takes the first attribute found. An empty result becomes null here, and
            // GetDescription turns that null into an empty string.
            return attributes != null && attributes.Length > 0 ? attributes[0] : null;
        }
    }

    public static class CustomMessageImportanceTypeStrings
    {
        /// <summary>
        /// Indexed by the numeric importance level, 0 to 2 as the inline comments show. Any index
        /// outside that range throws IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] Values = 
            {
            "Low",    // 0
            "Normal", // 1
            "High"    // 2
            };
    }
}
