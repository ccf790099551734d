/*
 * Outcome of submitting a permit application: whether it was already submitted, whether a permit
 * was created with its guid, number and type, and the property, parcel, address, applied date,
 * email and estimated fee total.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class PermitApplicationSubmittalResultDto
    {
        public string AddressDisplayString { get; set; }
        public decimal AmountTotalEstimatedFees { get; set; }
        public bool ApplicationAlreadySubmitted { get; set; }
        /// <summary>
        /// The applied date travels as a display string, not as a DateTime.
        /// </summary>
        public string DateAppliedDisplayString { get; set; }
        public string EmailAddress { get; set; }
        public string ParcelNumber { get; set; }
        public bool PermitCreated { get; set; }
        public Guid PermitApplicationGuid { get; set; }
        public Guid PermitGuid { get; set; }
        public Guid PropertyGuid { get; set; }
        public string PermitNumber { get; set; }
        public string PermitType { get; set; }
    }
}
