/*
 * Text match modes with fixed values; Contains is 0, the default.
 */
namespace MelveTor
{
    #region RecordSearchDialog

    public enum SqlLikeOperator
    {
        Contains = 0,
        EndsWith = 1,
        StartsWith = 2,
    }

    #endregion
}
