/*
 * Requests one Pze process application setup by its Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPzeProcessApplicationSetupDto
	{
		#region Properties

		public Guid PzeProcessApplicationSetupGuid { get; set; }

		#endregion
	}
}
