/*
 * Submits new contact details as a CreateApplicationNameDto for the name identified by NameGuid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitUpdateContactInformationRequestDto
	{
		#region Properties

		public Guid NameGuid { get; set; }

		public CreateApplicationNameDto NameInformation { get; set; }

		#endregion
	}
}
