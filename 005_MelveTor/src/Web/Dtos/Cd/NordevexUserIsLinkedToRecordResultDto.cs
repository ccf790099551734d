/*
 * Single flag reporting whether the Nordevex user is linked to the record.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class NordevexUserIsLinkedToRecordResultDto
	{

    #region Properties

    public bool NordevexUserIsLinkedToRecord { get; set; }

    #endregion

	}
}
