/*
 * Returns an ErrorCode, and every implementation must assign the out int category.
 */
using MelveTor;
using MelveTor.Exceptions;

namespace LanbeLia.Settings
{
    public delegate ErrorCode GetReportCategoryForReportNotInReportDatDelegate(string reportName, string reportFileName, out int category);
}
