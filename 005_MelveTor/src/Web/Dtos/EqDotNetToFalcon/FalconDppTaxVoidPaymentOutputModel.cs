/*
 * Reports whether the void was accepted, along with the external receipt id.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconDppTaxVoidPaymentOutputModel : IFalconVoidPaymentOutputModel
    {

        public long ExternalReceiptId { get; set; }
        public bool PaymentAccepted { get; set; }
    }
}
