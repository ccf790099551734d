/*
 * Payment processor choices, numbered 0 through 8 in declaration order.
 */
namespace MelveTor.Web
{
    public enum PaymentProcessorType
    {
        OfficialPayments = 0,
        MunicipalPayments,
        PointAndPay,
        PayConnexion,
        NoChecks,
        PointAndPayNewSpec,
        InvoiceCloud,
        CustomUrl,
        Selectron
    }
}
