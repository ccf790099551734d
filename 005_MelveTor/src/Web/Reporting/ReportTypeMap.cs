using System;

namespace MelveTor.Web.Reporting
{
    /// <summary>
    /// Maps report handler types to the category and name of the report they work with.
    /// </summary>
    public class ReportTypeMap
    {
        /// <summary>
        /// The category of the report the REPORT HANDLER works on
        /// </summary>
        public String ReportCategory {
            get;
            private set;
        }

        /// <summary>
        /// The name of the report the REPORT HANDLER works on
        /// </summary>
        public String ReportName {
            get;
            private set;
        }

        /// <summary>
        /// The type of actual report handler class that will be constructed, passed a IsReport, and
        /// then expected to provide a Report back.
        /// </summary>
        public Type ReportType {
            get;
            private set;
        }



        /// <summary>
        /// Creates a new instance of the report type map
        /// </summary>
        public ReportTypeMap( String reportCategory, String reportName, Type reportType )
        {
            this.ReportCategory = reportCategory;
            this.ReportName = reportName;
            this.ReportType = reportType;
        }

    }
}
