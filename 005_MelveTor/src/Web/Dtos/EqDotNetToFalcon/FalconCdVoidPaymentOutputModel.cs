/*
 * Reports the external receipt id and whether the void was accepted.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconCdVoidPaymentOutputModel : IFalconVoidPaymentOutputModel
    {
        public long ExternalReceiptId { get; set; }
        public bool PaymentAccepted { get; set; }
    }
}
