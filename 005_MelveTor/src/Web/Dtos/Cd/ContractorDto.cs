/*
 * Contractor identity and contact fields plus insurance carrier, policy number and coverage dates,
 * keyed by ContractorGuid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class ContractorDto
    {
        public string ContractorAddress { get; set; }
        public string ContractorFederalIdNumber { get; set; }
        public Guid ContractorGuid { get; set; }
        public string ContractorName { get; set; }
        public string ContractorPhone { get; set; }
        /// <summary>
        /// Both insurance dates are nullable, so a contractor can be sent with no insurance dates
        /// recorded.
        /// </summary>
        public DateTime? DateInsuranceExpires { get; set; }
        public DateTime? DateInsured { get; set; }
        public string InsuranceCarrier { get; set; }
        public string InsurancePolicyNumber { get; set; }
    }
}
