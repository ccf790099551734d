using System;
using Microsoft.SqlServer.Management.Smo;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Data;

namespace MelveTor.Web.Reporting
{
    /// <summary>
    /// This object holds static information about a report that contains a drilldown to this report (it is passed
    /// in to an IsReport by IsUserRun's drilldown processing
    /// </summary>
    public class IsReportDrillDownInformation
    {
        /// <summary>
        /// The fields below are plain data. Nothing here checks them or keeps them consistent with
        /// each other.
        /// </summary>
        public Guid Guid {
            get;
            set;
        }

        public DateTime? ReportRunDate {
            get;
            set;
        }

        public String ReportOptionsXml {
            get;
            set;
        }

        public String ReportTablesXML {
            get;
            set;
        }

        public String DrillDownSelectString {
            get;
            set;
        }

        public String DescriptionText
        {
            get;
            set;
        }

        public String DescriptionValue {
            get;
            set;
        }
    }
}
