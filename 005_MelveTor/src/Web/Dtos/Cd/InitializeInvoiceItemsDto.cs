/*
 * Inputs for initializing invoice items on a record: its Guid and integer type, the construction
 * value and the building's total square footage.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class InitializeInvoiceItemsDto
	{
    #region Properties

    public Guid LinkFromGuid { get; set; }

    public int LinkFromType { get; set; }

    public decimal ConstructionValue { get; set; }

    public decimal BuildingTotalSquareFootage { get; set; }

    #endregion
	}
}
