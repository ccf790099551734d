/*
 * Comparison, text-match and range operators available to report filter conditions.
 */
namespace MelveTor.Reporting
{
	public enum FilterOperatorType
	{
		Equal,
		GreaterThan,
		GreaterThanOrEqual,
		LessThan,
		LessThanOrEqual,
		NotEqual,
		Contains,
		StartsWith,
		EndsWith,
		NotContains,
		NotStartsWith,
		NotEndsWith,
		Between,
		PERIOD
	}
}
