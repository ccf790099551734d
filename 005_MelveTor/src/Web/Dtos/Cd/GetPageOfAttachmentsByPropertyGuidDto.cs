/*
 * Pages through a property's attachments. It inherits paging, filter, sort and PropertyGuid from
 * GetPageOfRecordsByPropertyGuidDto and adds one flag per attachment source.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfAttachmentsByPropertyGuidDto : GetPageOfRecordsByPropertyGuidDto
	{

		#region Properties

		/// <summary>
		/// Every flag defaults to false when not set.
		/// </summary>
		public bool ShowCertificateAttachments { get; set; }

		public bool ShowCertificateOfOccupancyAttachments { get; set; }

		public bool ShowEnforcementAttachments { get; set; }

		public bool ShowInspectionAttachments { get; set; }

		public bool ShowPermitAttachments { get; set; }

		public bool ShowPropertyAttachments { get; set; }

		public bool ShowPZEAttachments { get; set; }

		#endregion

	}
}
