using System;
using System.Web;

namespace MelveTor.Web.Dtos.DotNetToFalcon.BL
    {
    /// <summary>
    /// An output model for BL Search Invoices.
    /// </summary>
     public class FalconBlSearchInvoicesOutputModel
         {

        ///<summary>
	    /// Gets or Sets TotalNumberMatchingResults.
	    /// </summary>
        ///
        public int TotalNumberMatchingResults { get; set;}

        ///<summary>
	    /// Gets or Sets Invoices.
	    /// </summary>
        ///
        public FalconBlSearchInvoicesInfoModel[] Invoices {get;set;}

        ///<summary>
	    /// Constructor for FalconBlSearchInvoicesOutputModel.
	    /// </summary>
        ///
        public FalconBlSearchInvoicesOutputModel()
            {
            }

        ///<summary>
	    /// Nested class for a FalconBlSearchInvoicesInfoModel object within FalconBlSearchInvoicesOutputModel.
	    /// </summary>
        ///
        public class FalconBlSearchInvoicesInfoModel
            {
            ///<summary>
	        /// Gets or Sets InvoiceId.
	        /// </summary>
            ///
            public Int64 InvoiceId { get; set; }
            ///<summary>
	        /// Gets or Sets InvoiceNumber.
	        /// </summary>
            ///
            public string InvoiceNumber { get; set; }

            ///<summary>
	        /// Constructor for FalconBlSearchInvoicesInfoModel.
	        /// </summary>
            ///
            public FalconBlSearchInvoicesInfoModel()
                {
                }

            }
        }
    }
