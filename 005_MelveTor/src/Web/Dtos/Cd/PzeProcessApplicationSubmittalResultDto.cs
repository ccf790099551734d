/*
 * Reports a Pze process application submittal: flags for a prior submission and for process
 * creation, the application and process identifiers, and preformatted display strings.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class PzeProcessApplicationSubmittalResultDto
	{

    #region Properties

		public string AddressDisplayString { get; set; }

		/// <summary>
		/// Decimal total of the estimated fees; defaults to 0 when unset.
		/// </summary>
		public decimal AmountTotalEstimatedFees { get; set; }

		public bool ApplicationAlreadySubmitted { get; set; }

		public string DateAppliedDisplayString { get; set; }

		public string EmailAddress { get; set; }

		public string ParcelNumber { get; set; }

		public bool PzeProcessCreated { get; set; }

		public Guid PzeProcessApplicationGuid { get; set; }

		public Guid PzeProcessGuid { get; set; }

		public string PzeProcessNumber { get; set; }

		public string PzeProcessType { get; set; }

    #endregion

	}
}
