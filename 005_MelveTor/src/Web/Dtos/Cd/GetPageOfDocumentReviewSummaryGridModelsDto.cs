/*
 * Page request for one web user's document review summary grid rows, adding filter and sort
 * descriptors to what GetPageOfDataDtoBase carries.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfDocumentReviewSummaryGridModelsDto : GetPageOfDataDtoBase
	{
		public MelveTor.Web.Dtos.FilterDescriptor.FilterDescriptorCollectionDto FilterDescriptorCollectionDto { get; set; }
		public MelveTor.Web.Dtos.SortDescriptor.SortDescriptorDto SortDescriptorDto { get; set; }
		public string WebUsername { get; set; }
	}
}
