/*
 * Requests the default documents for the record identified by LinkFromGuid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	public class GetDefaultDocumentsDto
	{
		#region Properties

		public Guid LinkFromGuid { get; set; }

		#endregion
	}
}
