/*
 * Sort direction; Ascending is 0, so it is the default value.
 */
namespace MelveTor.Web.Dtos.SortDescriptor
{
    public enum SortDescriptorSortDirectionEnum
    {
        Ascending = 0,
        Descending
    }
}
