/*
 * Pairs a ColumnGroupSetup with a LinkFromGuid to request column groups; this class is not marked
 * Serializable.
 */
using System;
using MelveTor.Web.Structures.Cd;

namespace MelveTor.Web.Dtos.Cd
{
	public class GetColumnGroupsDto
	{
		#region Properties

		public ColumnGroupSetup ColumnGroupSetup { get; set; }

    public Guid LinkFromGuid { get; set; }

		#endregion
	}
}
