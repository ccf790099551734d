/*
 * Payment settings: a switch that disables online payments and two flags that limit payment to
 * online permits or to online Pze processes.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetCdPaymentSettingsDto
    {
        public bool DisableOnlinePayments { get; set; }
        public bool OnlyAllowOnlinePermitsToBePaid { get; set; }
        public bool OnlyAllowOnlinePzeProcessesToBePaid { get; set; }
    }
}
