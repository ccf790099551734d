/*
 * Page request for records tied to one RecordGuid, carrying filter and sort descriptors besides
 * the inherited CurrentPage and PageSize.
 */
using System;
using MelveTor.Web.Dtos.FilterDescriptor;
using MelveTor.Web.Dtos.SortDescriptor;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfRecordsByRecordGuidDto : GetPageOfDataDtoBase
	{

		#region Properties

		public FilterDescriptorCollectionDto FilterDescriptorCollectionDto { get; set; }

		public SortDescriptorDto SortDescriptorDto { get; set; }

		public Guid RecordGuid { get; set; }

		#endregion

	}
}
