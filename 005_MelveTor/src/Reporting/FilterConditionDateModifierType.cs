/*
 * Units used to offset a date in a filter condition.
 */
namespace MelveTor.Reporting
{
	public enum FilterConditionDateModifierType
	{
		Days,
		Weeks,
		Months,
		Quarters,
		Years
	}
}
