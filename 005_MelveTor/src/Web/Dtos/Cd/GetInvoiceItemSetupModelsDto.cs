/*
 * Requests invoice item setup models for one record, given by Guid and integer type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	public class GetInvoiceItemSetupModelsDto
	{
    #region Properties

    public Guid LinkFromGuid { get; set; }

    public int LinkFromType { get; set; }

    #endregion
	}
}
