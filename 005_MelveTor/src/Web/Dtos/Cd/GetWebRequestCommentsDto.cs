/*
 * Requests the comments on one web request by its Guid; note that the property name starts
 * lowercase.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	public class GetWebRequestCommentsDto
	{
    #region Properties

    public Guid webRequestGuid { get; set; }

    #endregion
	}
}
