/*
 * Sets the prompted value on a condition, returning a bool.
 */
namespace MelveTor.Reporting
{
	public interface IPromptForFilterValue
	{
		bool SetPromptForConditionFilterValue(FilterCondition condition);
	}
}
