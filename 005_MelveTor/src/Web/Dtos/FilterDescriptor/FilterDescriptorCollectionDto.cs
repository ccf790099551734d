/*
 * Serializable wrapper that carries a list of filter descriptors as one object.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.FilterDescriptor
{
	[Serializable]
	public class FilterDescriptorCollectionDto
	{
		public List<FilterDescriptorDto> FilterDescriptorDtos { get; set; }
	}
}
