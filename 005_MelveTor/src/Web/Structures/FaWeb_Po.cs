/*
 * Po operation codes and data-set loader options. Po_Operation counts up from 2000, so GetDataSet
 * is 2000, ProcessBiddersChangeRequest is 2026 and MaxOperation is 2027. DataSetLoaderOptions has
 * only public fields with defaults. By default it loads every table, restricts nothing and adds
 * both computed PO columns.
 */
using System;
using MelveTor;
using Microsoft.SqlServer.Types;



namespace MelveTor.Web.Structures
{
  public static partial class FaWeb
    {

    #region "Enum Items"
       
    public enum Po_Operation
    {
       /// <summary>
       /// GetDataSet and SaveDataSet are 2000 and 2001 in both Po_Operation and Ap_Operation.
       /// </summary>
       GetDataSet = (int)BaseOperation.MaxOperation,
       SaveDataSet,
       GetBiddersDataSet,
       SaveBiddersDataSet,
       /// <summary>
       /// Same-named members do not match across enums. GetVendorsDataSet is 2004 here but 2012 in
       /// Ap_Operation, so a code must be cast back to the right enum.
       /// </summary>
       GetVendorsDataSet,
       SaveVendorsDataSet,
       GetVendorApplicationDatabaseSettings,
       GetDataSetFromGUID,
       GetWebApprovalRequestsDataSet,
	   GetPoReportImage,
	   GetReqReportImage,
       GetMinNumberBidsRequire,
       GetRequisitionsNeedingApproval,
       DenyRequisitions,
       ApproveRequisitions,
       ForceRequisitionToBid,
	   SendRequisitionToPreviousApproval,
	   SendRequisitionToNextApproval,
       CanAcceptBids,
       SendBidderRegistrationEmail,
       GetSetupFieldsDataSet,
       GetBiddersDataSetWithChangeRequests,
       SaveBiddersDataSetAsChangeRequest,
       ConvertRequisitionToPo,
       GetApprovalInformation,
       GetApprovalLevelRow,
       ProcessBiddersChangeRequest,
       /// <summary>
       /// Adding members before this line renumbers every later operation.
       /// </summary>
       MaxOperation
    }
    #endregion

    #region "Options"
    
    public static class Po_Options
    {
      public class DataSetLoaderOptions
      {

        public string WhereClause = string.Empty;
        public string OrderBy = string.Empty;
        /// <summary>
        /// These sort strings are separate from OrderBy, and all three start empty.
        /// </summary>
        public string PurchaseOrderOrderBy = string.Empty;
        public string PurchaseOrderDistributionsOrderBy = string.Empty;
        public bool UseLocks = false;
        /// <summary>
        /// Both restrictions default to false, so neither is on unless a caller sets it.
        /// </summary>
        public bool LoadRequisitionsOnly = false;
        public bool LoadPurchaseOrdersOnly = false;
        public bool LoadPurchaseOrders = true;
        public bool LoadPurchaseOrderDetails = true;
        public bool LoadPurchaseOrderDistributions = true;
        public bool LoadReceivers = true;
        public bool LoadReceiverDetails = true;
        public bool LoadBids = true;
        public bool LoadHistoryApprovals = true;
        public bool LoadWorkFlowRecords = true;
        public bool AddCurrentApprovalLevelIDToPORows = true;
        public bool AddAttatchmentCountToPORows = true;
        /// <summary>
        /// Each Additional and Main field string starts empty rather than null.
        /// </summary>
        public string AdditionalPurchaseOrdersSelectFields = string.Empty;
        public string AdditionalBidsSelectFields = string.Empty;
        public string MainPurchaseOrdersSelectFields = string.Empty;
        public string MainBidsSelectFields = string.Empty;
      }
    }
    #endregion
    
    
 }
}
