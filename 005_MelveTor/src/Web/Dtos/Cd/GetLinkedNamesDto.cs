/*
 * Request for the names linked from the record with this Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetLinkedNamesDto
	{
		public Guid LinkFromGuid { get; set; }
	}
}
