/*
 * Serializable filter condition: a member name and type, an operator, and a value to compare
 * against.
 */
using System;

namespace MelveTor.Web.Dtos.FilterDescriptor
{
	[Serializable]
	public class FilterDescriptorDto
	{
		public string Member { get; set; }
		public Type MemberType { get; set; }
		public FilterOperatorEnum Operator { get; set; }
		public object Value { get; set; }
	}
}
