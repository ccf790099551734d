/*
 * Fetches one stored contact information update request by its Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetUpdateContactInformationRequestDto
	{
		#region Properties

		public Guid UpdateContactInformationRequestGuid { get; set; }

		#endregion
	}
}
