/*
 * Whether a filter set requires all conditions or any.
 */
namespace MelveTor.Reporting
{
	public enum FilterConditionOperator
	{
		All,
		Any
	}
}
