/*
 * Whether any or all rows must match a requirement.
 */
namespace MelveTor.Reporting
{
    public enum MultipleRowMatchRequirementType
    {
        Any,
        All
    }
}
