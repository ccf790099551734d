/*
 * Four constraint kinds numbered 0 to 3, followed by LastItem at 4.
 */
namespace MelveTor.Web.DataSets
{
    public enum IsModelDataConstraintType
    {
        StringLength = 0,
        Range,
        NotEmpty,
        DataLookup,
        LastItem
    }
}
