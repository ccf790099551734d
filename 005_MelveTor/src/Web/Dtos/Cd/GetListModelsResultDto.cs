/*
 * Returns the selected list's entries as plain strings; the list is null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetListModelsResultDto
	{

		#region Properties

		public List<string> ListEntries { get; set; }

		#endregion

	}
}
