/*
 * Returns a string-to-string map given a report's type number, category, name, type object and dat
 * path.
 */
using System.Collections.Generic;

namespace LanbeLia.Settings
{
    public delegate Dictionary<string, string> GetAdditionalReportFilesToImportDelegate(int reportTypeNum, int reportCategory, string reportName, object reportType, string datFilePath);
}
