/*
 * Selects a list by its integer ListType code.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetListModelsDto
	{

		#region Properties

		public int ListType { get; set; }

		#endregion

	}
}
