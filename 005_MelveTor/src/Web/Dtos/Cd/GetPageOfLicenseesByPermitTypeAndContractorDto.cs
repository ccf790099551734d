/*
 * Page request for licensees, narrowed by contractor and permit type Guids, with filter and sort
 * descriptors added to the inherited CurrentPage and PageSize.
 */
using System;
using MelveTor.Web.Dtos.FilterDescriptor;
using MelveTor.Web.Dtos.SortDescriptor;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfLicenseesByPermitTypeAndContractorDto : GetPageOfDataDtoBase
	{

		#region Properties

		public Guid ContractorGuid { get; set; }

    public FilterDescriptorCollectionDto FilterDescriptorCollectionDto { get; set; }

    public Guid PermitTypeGuid { get; set; }

		public SortDescriptorDto SortDescriptorDto { get; set; }

    #endregion

	}
}
