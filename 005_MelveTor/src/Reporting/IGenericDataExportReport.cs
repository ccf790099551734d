/*
 * Combines the memory-only, Excel and report view contracts, and adds an ASCII exporter set up
 * from a path and a fixed-width flag.
 */
using System;
using MelveTor.Tools;

namespace MelveTor.Reporting
{
	public interface IGenericDataExportReport : IMemoryOnlyReport, IReportView, IDisposable, IExcelReportExport
	{
		AsciiExporter AsciiExporter { get; }
		void InitializeAsciiExporter(string path, bool isFixedWidth);
	}
}
