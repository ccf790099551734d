/*
 * Wo operation codes and two option holders for work orders. Wo_Operation counts up from 2000, so
 * GetDataSet is 2000, GetTaskCategoryList is 2015 and MaxOperation is 2016.
 * UpdateLaborStatusOptions carries values for one labor status change. DataSetLoaderOptions pairs
 * each table's load flag with an Additional and a Main field string.
 */
using System;
using MelveTor;
using Microsoft.SqlServer.Types;


namespace MelveTor.Web.Structures
{
  public static partial class FaWeb
    {

    #region "Enum Items"

    public enum Wo_Operation
    {
       /// <summary>
       /// This shares the value 2000 with the first member of every other module enum.
       /// </summary>
       GetDataSet = (int)BaseOperation.MaxOperation,
       SaveDataSet,
	   GetWorkOrderReportImage,
       SaveModelDataSet,
       GetWorkOrderEntrySettings,
       GetWorkOrderAddressRefList,
       GetWorkOrderAddressInfo,
       GetWorkerList,
       GetOpenWorkordersForUser,
       GetWorkerGroupList,
       GetWorkerCodeAndNameForISUser,
       GetInventoryList,
       GetUnitList,
       GetEquipmentList,
       GetTaskList,
       GetTaskCategoryList,
       /// <summary>
       /// Inserting an operation above this line renumbers every member after it.
       /// </summary>
       MaxOperation
    }
    #endregion

    #region "Options"

    public static class Wo_Options
    {
      /// <summary>
      /// The IDs and NewStatus start at -1, the strings empty and LaborHours at 0.0, so any field
      /// the caller leaves alone keeps these values.
      /// </summary>
      public class UpdateLaborStatusOptions
      {

        public long WorkOrderID=-1;
        public long WorkOrderLaborID=-1;
        public int NewStatus=-1;
        public string VendorCode=string.Empty;
        /// <summary>
        /// ResultDate is held as a string, not a DateTime, so its format is whatever the caller
        /// supplies.
        /// </summary>
        public string ResultDate=string.Empty;
        public double LaborHours=0.0;
        public string Results=string.Empty;
      }

      public class DataSetLoaderOptions
      {
        public string WhereClause = string.Empty;
        public string OrderBy = string.Empty;
        public bool UseLocks = false;
        /// <summary>
        /// Only the two reschedule tables default to not loading. The six other Load flags below
        /// default to true.
        /// </summary>
        public bool LoadWorkOrderReschedule = false;
        public bool LoadWorkOrderRescheduleLabor = false;
        public bool LoadWorkOrders=true;
        public bool LoadWorkOrderInventoryItems=true;
        public bool LoadWorkOrderLabor=true;
        public bool LoadWorkOrderLaborDetails=true;
        public bool LoadWorkOrderTasks=true;
        public bool LoadWorkOrderUserFields=true;
        /// <summary>
        /// The eight Additional fields and eight Main fields below each name one of the same eight
        /// tables as the Load flags, and all sixteen start empty.
        /// </summary>
        public string AdditionalWorkOrdersSelectFields=string.Empty;
        public string AdditionalWorkOrderInventoryItemsSelectFields=string.Empty;
        public string AdditionalWorkOrderLaborSelectFields=string.Empty;
        public string AdditionalWorkOrderLaborDetailsSelectFields=string.Empty;
        public string AdditionalWorkOrderTasksSelectFields=string.Empty;
        public string AdditionalWorkOrderUserFieldsSelectFields=string.Empty;
        public string AdditionalWorkOrderRescheduleSelectFields=string.Empty;
        public string AdditionalWorkOrderRescheduleLaborSelectFields=string.Empty;
        public string MainWorkOrdersSelectFields=string.Empty;
        public string MainWorkOrderInventoryItemsSelectFields=string.Empty;
        public string MainWorkOrderLaborSelectFields=string.Empty;
        public string MainWorkOrderLaborDetailsSelectFields=string.Empty;
        public string MainWorkOrderTasksSelectFields=string.Empty;
        public string MainWorkOrderUserFieldsSelectFields=string.Empty;
        public string MainWorkOrderRescheduleSelectFields=string.Empty;
        public string MainWorkOrderRescheduleLaborSelectFields=string.Empty;
      }
    }

    #endregion
    
 }
}
