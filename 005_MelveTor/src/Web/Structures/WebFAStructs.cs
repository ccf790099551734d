/*
 * Holds operation codes and fixed-layout option structs for passing requests across an unmanaged
 * boundary. Every struct uses sequential layout with Pack = 1, so fields follow declaration order
 * with no padding, and each string is an inline ByValTStr buffer of SizeConst characters, one of
 * which is the terminator. With the default ANSI character set each character takes one byte, and
 * flags are declared as byte because a bool field would marshal as a four-byte value. FA_ codes
 * start at 0, while the AP, GL, PO and WO enums start at 21, where the FA_ codes end.
 */
using System.Runtime.InteropServices;

namespace MelveTor.Web.Structures
{
    public static class WebFAStructs
    {
        /// <summary>
        /// Declares no operations, only AP_MaxOperation at 21, the value of FA_MaxOperation.
        /// </summary>
        public enum AP_ApplicationOperation
        {
            AP_MaxOperation = 21
        }

        public enum FA_ApplicationOperation
        {
            FA_RunGenericNonQuery = 0,
            FA_RunGenericQuery,
            FA_RunGenericExecuteScalarQuery,
            FA_SaveGenericDataSet,
            FA_GetPageOfData,
            FA_GetSchemaTable,
            FA_GetApplicationDatabaseSettings,
            FA_RunGenericAdminQuery,
            FA_ValidateUser,
            FA_ValidateUserNoPasswordValidation,
            FA_SendAttachment,
            FA_GetAttachment,
            FA_GetAttachmentFileList,
            FA_DeleteAttachment,
            FA_GetApplicationDatabaseSettingsXML,
            FA_GetAdministrationSettings,
            FA_GetApplicationDatabaseSettingsForApp,
            FA_RunGenericExecuteScalarQueryForApp,
            FA_RunGenericQueryForApp,
            FA_GetPageOfDataForApp,
            FA_SaveReportOptionsXML,
            /// <summary>
            /// Twenty-one FA_ operations take 0 to 20, leaving FA_MaxOperation at 21.
            /// </summary>
            FA_MaxOperation
        }

        /// <summary>
        /// Same shape as AP_ApplicationOperation: GL_MaxOperation at 21 and nothing else.
        /// </summary>
        public enum GL_ApplicationOperation
        {
            GL_MaxOperation = 21
        }

        /// <summary>
        /// With one byte per character and no padding this struct is 5645 bytes: 13 flag bytes,
        /// 2048 for WhereClause and seven 512-character strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct POWebDataSetLoaderOptions
        {
            public byte UseLocks;
            public byte LoadRequisitionsOnly;
            public byte LoadPurchaseOrdersOnly;
            /// <summary>
            /// Holds at most 2047 characters; the marshaller truncates longer text to leave room
            /// for the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
            public string WhereClause;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string OrderBy;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string PurchaseOrderOrderBy;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string PurchaseOrderDistributionsOrderBy;
            public byte LoadPurchaseOrders;
            public byte LoadPurchaseOrderDetails;
            public byte LoadPurchaseOrderDistributions;
            public byte LoadReceivers;
            public byte LoadReceiverDetails;
            public byte LoadBids;
            public byte LoadHistoryApprovals;
            public byte LoadWorkFlowRecords;
            public byte AddCurrentApprovalLevelIDToPORows;
            public byte AddAttatchmentCountToPORows;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string AdditionalPurchaseOrdersSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string AdditionalBidsSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string MainPurchaseOrdersSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string MainBidsSelectFields;
        }

        public enum PO_ApplicationOperation
        {
            /// <summary>
            /// PO_ codes continue from 21 through PO_IS_ProcessBiddersChangeRequest at 53, so
            /// PO_MaxOperation is 54.
            /// </summary>
            PO_GetPODataSet = 21,
            PO_SavePODataSet,
            PO_GetBiddersDataSet,
            PO_SaveBiddersDataSet,
            PO_GetVendorsDataSet,
            PO_SaveVendorsDataSet,
            PO_GetVendorApplicationDatabaseSettings,
            PO_GetPODataSetFromGUID,
            PO_GetWebApprovalRequestsDataSet,
            PO_GetPOReportImage,
            PO_GetReqReportImage,
            PO_GetMinNumberBidsRequire,
            PO_GetRequisitionsNeedingApproval,
            PO_DenyRequisitions,
            PO_ApproveRequisitions,
            PO_ForceRequisitionToBid,
            PO_SendRequisitionToPreviousApproval,
            PO_SendRequisitionToNextApproval,
            PO_CanAcceptBids,
            PO_GetBiddersRegistrationDataSet,
            PO_SaveBiddersRegistrationDataSet,
            PO_SendBidderRegistrationEmail,
            PO_ValidateBidderUser,
            PO_ResetBidderUserPassword,
            PO_ChangeBidderUserPassword,
            PO_GetSetupFieldsDataSet,
            PO_GetBiddersDataSetWithChangeRequests,
            PO_SaveBiddersDataSetAsChangeRequest,
            PO_ConvertRequisitionToPO,
            PO_GetApprovalInformation,
            PO_GetApprovalLevelRow,
            PO_GetReportDrillDownData,
            PO_IS_ProcessBiddersChangeRequest,
            PO_MaxOperation
        }

        /// <summary>
        /// Pack = 1 places fields back to back: the two longs take offsets 0 and 8, NewStatus 16,
        /// LaborHours 17 unaligned, VendorCode 25, ResultDate 36 and Results 47, giving 16431
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WOUpdateLaborStatusOptions
        {
            public long workOrderID;
            public long workOrderLaborID;
            public byte NewStatus;
            public double LaborHours;
            /// <summary>
            /// VendorCode and ResultDate each hold up to ten characters plus the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string VendorCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ResultDate;
            /// <summary>
            /// By far the largest field at 16384 characters, 16383 of them usable.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16384)]
            public string Results;
        }

        /// <summary>
        /// This struct is 7688 bytes: 8 flag bytes, 2048 for WhereClause and eleven 512-character
        /// strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WOWebDataSetLoaderOptions
        {
            public byte UseLocks;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
            public string WhereClause;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string OrderBy;
            public byte LoadAttachments;
            public byte LoadWorkOrders;
            public byte LoadWorkOrderInventoryItems;
            public byte LoadWorkOrderLabor;
            public byte LoadWorkOrderTasks;
            public byte LoadWorkOrderUserFields;
            public byte LoadWorkerAndAssignedToNames;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string AdditionalWorkOrdersSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string AdditionalWorkOrderInventoryItemsSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string AdditionalWorkOrderLaborSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string AdditionalWorkOrderTasksSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string AdditionalWorkOrderUserFieldsSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string MainWorkOrdersSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string MainWorkOrderInventoryItemsSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string MainWorkOrderLaborSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string MainWorkOrderTasksSelectFields;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string MainWorkOrderUserFieldsSelectFields;
        }

        public enum WO_ApplicationOperation
        {
            /// <summary>
            /// WO_ codes run 21 to 24, leaving WO_MaxOperation at 25.
            /// </summary>
            WO_GetWODataSet = 21,
            WO_SaveWODataSet,
            WO_GetWOReportImage,
            WO_UpdateLaborStatus,
            WO_MaxOperation
        }
    }
}
