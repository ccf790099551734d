/*
 * Serializable pair of a member name and its sort direction.
 */
using System;

namespace MelveTor.Web.Dtos.SortDescriptor
{
	[Serializable]
	public class SortDescriptorDto
	{
		public string Member { get; set; }
		public SortDescriptorSortDirectionEnum SortDirection { get; set; }
	}
}
