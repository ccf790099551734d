/*
 * Gl operation codes and two option holders, one with chart filter settings and one for a data-set
 * loader. Gl_Operation counts up from 2000, so GetChartOptions is 2000, GetDataSet is 2019 and
 * MaxOperation is 2020. GetDataSet sits near the end here but first in the Ap, Po and Wo enums.
 */
using System;
using MelveTor;
using Microsoft.SqlServer.Types;


namespace MelveTor.Web.Structures
{
    public static partial class FaWeb
    {
	  #region "Enum Items"

      public enum Gl_Operation
      {
        GetChartOptions = (int)BaseOperation.MaxOperation,
        GetChartDataSet,
        GetGLNumberList,
        GetFundsList,
        GetDepartmentsList,
        GetAccountsList,
        GetProjectsList,
        GetBankList,
		GetGLActivity,
        GetGLJournalAppSpecificDrillDownData,
        GetDataSetFromGUID,
        GetWebApprovalRequestsDataSet,
		GetManualJEReportImage,
        GetManualJEsNeedingApproval,
        DenyManualJEs,
		SendManualJEToPreviousApproval,
		SendManualJEToNextApproval,
        GetApprovalInformation,
        GetApprovalLevelRow,
        GetDataSet,
        MaxOperation
      }

      #endregion

      #region "Options"
      public static class Gl_ChartDataLoader
      {
        public class Options
        {
          /// <summary>
          /// None of these fields has an initializer, so the ints start at 0 and PeriodEnding,
          /// DepartmentFilter and FundFilter start as null, not empty.
          /// </summary>
          public int GroupByType;
          public int ValueType;
          public int AccountType;
          public string PeriodEnding;
          public string DepartmentFilter;
          public string FundFilter;
          public int ChartType;
          public int Year;
        }

      }

      public static class Gl_Options
      {
        public class DataSetLoaderOptions
        {
          /// <summary>
          /// UseLocks has no initializer, so it starts false, the same as the explicit defaults in
          /// the other modules.
          /// </summary>
          public bool UseLocks;
          public string WhereClause = string.Empty;
          public string OrderBy = string.Empty;
          public bool AddCurrentApprovalLevelIDToManualJERows = true;
          public bool AddAttatchmentCountToManualJERows = true;
        }
      }
      #endregion
    }


}
