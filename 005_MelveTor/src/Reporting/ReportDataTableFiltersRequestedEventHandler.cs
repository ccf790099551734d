/*
 * Callback returning filters keyed by string for report data tables.
 */
using System.Collections.Generic;

namespace MelveTor.Reporting
{
    public delegate Dictionary<string, ReportDataTableFilters> ReportDataTableFiltersRequestedEventHandler();
}
