/*
 * A disposable report view carrying GIS data as nested dictionaries.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Reporting
{
	public interface IGISReport : IReportView, IDisposable
	{
		Dictionary<string, Dictionary<long, string>> GISData { get; }
	}
}
