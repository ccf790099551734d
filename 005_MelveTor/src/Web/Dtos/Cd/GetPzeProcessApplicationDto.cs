/*
 * Requests one Pze process application by its Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPzeProcessApplicationDto
	{

    #region Properties

    public Guid PzeProcessApplicationGuid { get; set; }

    #endregion

	}
}
