/*
 * Identifies the record, by Guid and integer type, whose document submission details are to be
 * loaded.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class LoadSubmitDocumentsInformationDto
	{
    #region Properties

    public Guid LinkFromGuid { get; set; }

    public int LinkFromType { get; set; }

    #endregion
	}
}
