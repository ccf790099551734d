/*
 * Reports whether the void was accepted and gives the external receipt id.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconTaxVoidPaymentOutputModel : IFalconVoidPaymentOutputModel
    {
        public long ExternalReceiptId { get; set; }
        public bool PaymentAccepted { get; set; }
    }
}
