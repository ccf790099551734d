/*
 * Operation codes and loader options for the Ap module, part of the partial FaWeb class.
 * Ap_Operation counts up from BaseOperation.MaxOperation, so GetDataSet is 2000, each later member
 * is one higher, and MaxOperation is 2014. The options class holds only field defaults and has no
 * logic.
 */
using System;
using System.Web;



namespace MelveTor.Web.Structures
{
 public static partial class FaWeb
  {

    #region "Enum Items"
       
    public enum Ap_Operation
    {
       /// <summary>
       /// Other module enums also start at 2000, so an int on its own does not show which enum it
       /// came from.
       /// </summary>
       GetDataSet = (int)BaseOperation.MaxOperation,
       SaveDataSet,
       GetVendorApplicationDatabaseSettings,
       GetDataSetFromGUID,
       GetWebApprovalRequestsDataSet,
	   GetInvoiceReportImage,
       GetInvoicesNeedingApproval,
       DenyInvoices,
	   SendInvoiceToPreviousApproval,
	   SendInvoiceToNextApproval,
       GetApprovalInformation,
       GetApprovalLevelRow,
	   GetVendorsDataSet,
       SaveVendorsDataSet,
       /// <summary>
       /// Inserting a member above this line shifts every later value, including MaxOperation.
       /// </summary>
       MaxOperation
    }
    #endregion

    #region "Options"

    public static class Ap_Options
    {
      /// <summary>
      /// By default every table and both extra invoice columns are loaded, and every string starts
      /// empty rather than null.
      /// </summary>
      public class DataSetLoaderOptions
      {
        public bool UseLocks = false;
        public string WhereClause = string.Empty;
        public string OrderBy = string.Empty;
        public string AdditionalInvoiceJoin = string.Empty;
        public string AdditionalInvoiceLineItemDistributionsSelectFields = string.Empty;
        public string AdditionalInvoiceLineItemselectFields = string.Empty;
        public string AdditionalInvoiceSelectFields = string.Empty;
        public bool LoadInvoice = true;
        public bool LoadInvoiceLineItemDistributions = true;
        public bool LoadInvoiceLineItems = true;
        public bool LoadWorkFlowRecords = true;
        public bool AddCurrentApprovalLevelIDToInvoiceRows = true;
        public bool AddAttatchmentCountToInvoiceRows = true;
        public string MainInvoiceLineItemDistributionsSelectFields = string.Empty;
        public string MainInvoiceLineItemsSelectFields = string.Empty;
        public string MainInvoiceSelectFields = string.Empty;
      }
    }

    #endregion
    
    
 }
}
