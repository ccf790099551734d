/*
 * Filter comparison operators, numbered 0 for IsLessThan through 9 for IsContainedIn in
 * declaration order.
 */
namespace MelveTor.Web.Dtos.FilterDescriptor
{
    public enum FilterOperatorEnum
    {
        IsLessThan = 0,
        IsLessThanOrEqualTo,
        IsEqualTo,
        IsNotEqualTo,
        IsGreaterThanOrEqualTo,
        IsGreaterThan,
        StartsWith,
        EndsWith,
        Contains,
        IsContainedIn
    }
}
