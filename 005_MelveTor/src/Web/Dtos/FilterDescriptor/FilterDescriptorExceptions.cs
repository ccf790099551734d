/*
 * Groups exception types for filter operators; the nested one carries only a message.
 */
using System;

namespace MelveTor.Web.Dtos.FilterDescriptor
{
	public class FilterDescriptorExceptions
	{
		public class FilterOperatorEnumCaseNotHandledException : Exception
		{
			public FilterOperatorEnumCaseNotHandledException(string message) : base(message) { }
		}
	}
}
