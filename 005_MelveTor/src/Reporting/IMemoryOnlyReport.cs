/*
 * A disposable report view that reports whether its export stays in memory.
 */
using System;

namespace MelveTor.Reporting
{
    public interface IMemoryOnlyReport : IReportView, IDisposable
    {
        bool IsMemoryOnlyExport { get; }
    }
}
