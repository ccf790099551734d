/*
 * Requests a name by its Guid; this class is not marked Serializable.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	public class GetNameByGuidDto
	{
    #region Properties

    public Guid Guid { get; set; }

    #endregion
	}
}
