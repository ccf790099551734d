/*
 * Paging request built on GetPageOfDataDtoBase, adding the GUID of a property.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Repository.Paging
{
	public class GetPageOfAddPermitToExistingProjectGridModelsDto : GetPageOfDataDtoBase
	{
		public Guid PropertyGuid { get; set; }
	}
}
