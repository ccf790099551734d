/*
 * Picks a date from a file that fits SqlDateTime's range, trying the creation time first, then the
 * last write time, then today's date.
 */
using System.Data.SqlTypes;
using System.IO;

namespace System
{
    public static class FileInfoExtensions
    {
        public static DateTime GetCreationTimeForSql(this FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                // A null file yields today's date instead of throwing.
                return DateTime.Today;
            }
            else if (fileInfo.CreationTime <= SqlDateTime.MaxValue.Value && fileInfo.CreationTime >= SqlDateTime.MinValue.Value)
            {
                return fileInfo.CreationTime;
            }
            else if (fileInfo.LastWriteTime <= SqlDateTime.MaxValue.Value && fileInfo.LastWriteTime >= SqlDateTime.MinValue.Value)
            {
                // Reached when the creation time falls outside the range; for example, a year-1601
                // creation time is below SqlDateTime's 1753 minimum.
                return fileInfo.LastWriteTime;
            }
            else
            {
                return DateTime.Today;
            }
        }
    }
}
