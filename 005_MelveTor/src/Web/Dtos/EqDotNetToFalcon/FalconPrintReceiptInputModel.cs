/*
 * Lists the receipts to print, and identifies each one by an external receipt id, a CRReceiptId
 * and an external receipt code.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconPrintReceiptInputModel : IFalconPrintReceiptInputModel
    {
        public IEnumerable<FalconPrintReceiptInputInfoModel> Receipts { get; set; }

        /// <summary>
        /// Newtonsoft uses Receipts and skips this view. The setter goes through a lazy Cast, so a
        /// mismatched element fails only when Receipts is enumerated.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPrintReceiptInputInfoModel> ReceiptsToPrint
        {
            get { return Receipts; }
            set { Receipts = value.Cast<FalconPrintReceiptInputInfoModel>(); }
        }
    }

    public class FalconPrintReceiptInputInfoModel : IFalconPrintReceiptInputInfoModel
    {
        public long ExternalReceiptId { get; set; }
        public long CRReceiptId { get; set; }
        public string ExternalReceiptCode { get; set; }
    }
}
