/*
 * Page request over a given list of property Guids, with filter and sort descriptors plus the
 * inherited CurrentPage and PageSize.
 */
using System;
using System.Collections.Generic;
using MelveTor.Web.Dtos.FilterDescriptor;
using MelveTor.Web.Dtos.SortDescriptor;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfPropertiesByGuidsDto : GetPageOfDataDtoBase
	{

		#region Properties

    public FilterDescriptorCollectionDto FilterDescriptorCollectionDto { get; set; }

    public SortDescriptorDto SortDescriptorDto { get; set; }

    public List<Guid> PropertyGuids { get; set; }

		#endregion

	}
}
