using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Reporting;

namespace MelveTor.Web.Reporting
{
    /// <summary>
    /// This structure is used to send extended information back to GetExtendedReportObjectInformation... a bit redundant but
    /// it lets us do some fancier stuff, such as specify the ReportName and Category and return an error inside the structure,
    /// instead of doing a direct link between WebApp and ReportManager....
    /// </summary>
    public class IsReportObjectResult
    {
        public IReportView ReportView {
            get;
            set;
        }

        public ReportObject ReportObject
        {
            get;
            internal set;
        }

        public ErrorCode Result
        {
            get;
            internal set;
        }

        public String ReportName {
            get;
            set;
        }

        public String ReportCategory {
            get;
            set;
        }

        /// <summary>
        /// A list of IReportOptionsList objects for each IReportOptionsList that should be used as ReportOptions
        /// </summary>
        public List<IReportOptionsList> ReportOptionsList {
            get;
            set;
        }

        /// <summary>
        /// Contains the list of report options that will be applied to the report being run
        /// </summary>
        public Dictionary<string,string> ReportOptionsCollection { 
            get {
                return _ReportOptionsCollection;
            }
        } private Dictionary<String, String> _ReportOptionsCollection = new Dictionary<string,string>( StringComparer.InvariantCultureIgnoreCase );



        /// <summary>
        /// Report DrillDownInformation - this is filled in if an IsReport is created that has a drilldown defined
        /// </summary>
        public IsReportDrillDownInformation DrillDownInformation
        {
            get;
            set;
        }



        /// <summary>
        /// Report Click Event Information - this is filled in if an IsReport is created that has a click-event linked to a field
        /// </summary>
        public IsReportClickEventInformation ClickEventInformation
        {
            get;
            set;
        }



        /// <summary>
        /// Allows IsUserRun to specify what kind of output is required back from the report
        /// </summary>
        public String OutputFileType
        {
            get;
            set;
        }



        /// <summary>
        /// Allows IsUserRun to specify whether the report options list should be returned with the report
        /// </summary>
        public Boolean GetReportOptionsList
        {
            get;
            set;
        }



        /// <summary>
        /// Default constructor to set the Category and Name, which it expects to be known in order to run the report in the first place, right?
        /// </summary>
        public IsReportObjectResult( String reportName, String reportCategory )
        {
            // A result made this way starts out successful, so a later failure must be recorded
            // with SetError.
            this.ReportName = reportName;
            this.ReportCategory = reportCategory;
            
            this.Result = new ErrorCode( true );
        }

        
        

        /// <summary>
        /// Public constructor - allows an error to be translated back to the caller
        /// </summary>
        public IsReportObjectResult( ErrorCode result )
        {
            // ReportName and ReportCategory stay null on this error path.
            this.Result = result;
        }
        
        
        
        
        /// <summary>
        /// Assigns an error code to the results
        /// </summary>
        public IsReportObjectResult SetError( ErrorCode result )
        {
            this.Result = result;
            return this;
        }
        
        
        
        
        /// <summary>
        /// A missing key gives an empty string rather than null or an exception, so a missing
        /// option reads the same as an option set to "". Keys ignore case.
        /// </summary>
        public String GetReportOptionValue( String key )
        {
            if( !ReportOptionsCollection.ContainsKey( key ) ) {
                return String.Empty;
            } else {
                return ReportOptionsCollection[key];
            }
        }
    }
}
