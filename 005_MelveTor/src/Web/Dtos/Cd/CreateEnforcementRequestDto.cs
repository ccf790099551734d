/*
 * Carries the fields needed to create an enforcement request: address parts, category, complaint
 * and comment text, status, an external key and coordinates.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class CreateEnforcementRequestDto
	{
		#region Properties

		public string Address { get; set; }

		public string Category { get; set; }

		public string City { get; set; }

		public string Comment { get; set; }

		public string Complaint { get; set; }

		/// <summary>
		/// Nullable, so an omitted creation date stays null rather than becoming DateTime.MinValue.
		/// </summary>
		public DateTime? DateCreated { get; set; }

		public string ExternalKey { get; set; }

		/// <summary>
		/// Not nullable, so an unset coordinate defaults to 0.
		/// </summary>
		public decimal Latitude { get; set; }

		public decimal Longitude { get; set; }

		public string State { get; set; }

		public string Status { get; set; }

		public string ZipCode { get; set; }

		#endregion
	}
}
