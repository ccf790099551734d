/*
 * Abstract base that gives page requests CurrentPage and PageSize; both are zero when unset.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public abstract class GetPageOfDataDtoBase
	{

		#region Properties

		public int CurrentPage { get; set; }

		public int PageSize { get; set; }

		#endregion

	}
}
