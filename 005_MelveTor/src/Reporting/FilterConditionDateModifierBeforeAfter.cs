/*
 * Whether a date filter matches exactly, before, or after.
 */
namespace MelveTor.Reporting
{
	public enum FilterConditionDateModifierBeforeAfter
	{
		Exactly,
		Before,
		After
	}
}
