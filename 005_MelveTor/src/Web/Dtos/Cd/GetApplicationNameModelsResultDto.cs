/*
 * Result list of ApplicationNameModelDto entries; it is null unless the producer assigns it.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetApplicationNameModelsResultDto
	{
		public List<ApplicationNameModelDto> ApplicationNameModelDtos { get; set; }
	}
}
