/*
 * Carries one fee calculation tied to a web request detail by GUID: fee id, quantity, amount,
 * proration option and percent, and exempt, inactive and renewal-exclusion flags.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
	[Serializable]
	public class FeeCalcDto
	{
		public Guid guid { get; set; }
		public long idFee { get; set; }
    public double quantity {get; set;}
    public decimal amount {get; set;}
    public Guid webRequestDetailsGuid {get; set;}
    public short ProrationOption{get;set;}
    public decimal ProratePercent{get;set;}
    public bool Exempt{get;set;}
    public bool IsInactive{get;set;}
    public bool ExcludeRenewal{get;set;}
    /// <summary>
    /// Kept as a string, separate from the numeric idFee above.
    /// </summary>
    public string FeeId {get;set;}
	}
}
