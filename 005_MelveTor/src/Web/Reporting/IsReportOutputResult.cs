using System;
using MelveTor.Reporting;
using MelveTor.Data;

namespace MelveTor.Web.Reporting
{
    /// <summary>
    /// Carries either an error result (first constructor) or the generated output (second
    /// constructor), always together with the request that produced it.
    /// </summary>
    public class IsReportOutputResult
    {
        /// <summary>
        /// Contains the original IsReportObjectResult structure that was passed to the report processor.
        /// </summary>
        public IsReportObjectResult ReportObjectResult {
            get;
            private set;
        }

        /// <summary>
        /// Describes whether the report was generated successfully - if not, the message will be in 
        /// the Message field
        /// </summary>
        public ErrorCode Result { get; set; }
         
        /// <summary>
        /// Contains the actual bytes of the report output data itself - this is what reports give back
        /// to Web.aspx in a byte array, so that we don't have to deal with character sets or anything else that could affect
        /// the data, ie: XLSX files!
        /// </summary>
        public byte[] RawReportData {
            get;
            private set;
        }

        /// <summary>
        /// Contains the file-type for the RawReportData, example values are: "xlsx", "pdf" or "xls"
        /// </summary>
        public String FileType {
            get;
            private set;
        }

        /// <summary>
        /// Unlike the other constructor, this leaves the file type and report data empty
        /// </summary>
        public IsReportOutputResult( ErrorCode result, IsReportObjectResult reportObjectResult )
        {
            this.Result = result;
            this.ReportObjectResult = reportObjectResult;
        }
        
        /// <summary>
        /// Sets up the default data container
        /// </summary>
        public IsReportOutputResult( String fileType, byte[] rawReportData, IsReportObjectResult reportObjectResult )
        {
            // This result is built with the parameterless ErrorCode. The error path is the other
            // constructor, which takes an explicit code.
            this.Result = new ErrorCode();
            this.FileType = fileType;
            this.RawReportData = rawReportData;
            this.ReportObjectResult = reportObjectResult;
        }
    }
}
