/*
 * Per-kind switches for amounts due: one group says whether payments may be taken on certificates,
 * Cos, bonds, enforcements, permits and Pze processes, and the other whether each kind's details
 * are shown.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AmountDueSecurityDto
    {
        public bool AllowPaymentsOnCertificates { get; set; }
        public bool AllowPaymentsOnCos { get; set; }
        public bool AllowPaymentsOnBonds { get; set; }
        public bool AllowPaymentsOnEnforcements { get; set; }
        public bool AllowPaymentsOnPermits { get; set; }
        public bool AllowPaymentsOnPzeProcesses { get; set; }

        /// <summary>
        /// The Show flags are independent of the payment flags above; nothing in this class ties
        /// them together.
        /// </summary>
        public bool ShowCertificateDetails { get; set; }
        public bool ShowCoDetails { get; set; }
        public bool ShowBondDetails { get; set; }
        public bool ShowEnforcementDetails { get; set; }
        public bool ShowPermitDetails { get; set; }
        public bool ShowPzeProcessDetails { get; set; }
    }
}
