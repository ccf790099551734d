using System.Collections.Generic;
using MelveTor.Reporting;

namespace LanbeLia.Interfaces
{
    /// <summary>
    /// What a new report is made from: a copy of an existing report (BaseReportToCopy), or a blank
    /// report on a master table with its child tables; and its name and layout choices.
    /// </summary>
    public class ReportCreationParameters
    {
        public ReportCreationParameters()
        {
            ChildTables = new List<string>();
        }

        /// <summary>True for a blank report on ReportMasterTableName instead of a copy.</summary>
        public bool AddBlankReport { get; set; }

        /// <summary>The report the new one copies; null for a blank report.</summary>
        public IReportView BaseReportToCopy { get; set; }

        public string NewReportName { get; set; }

        public string ReportMasterTableName { get; set; }

        public List<string> ChildTables { get; set; }

        public bool IncludePageHeader { get; set; }

        public bool IncludeReportFooter { get; set; }

        /// <summary>The copy also takes the base report's options and filters.</summary>
        public bool CopyReportOptionsAndFilters { get; set; }
    }
}
