/*
 * Declares how a blank report is built: choose a master table, list its child tables, then add one
 * or all child bands. Each add call returns a bool.
 */
using System.Collections.Generic;

namespace MelveTor.Reporting
{
	public interface IBlankReportTemplate
	{
		string MasterDataTableNameForBlankReport { get; set; }
		List<string> GetMasterTableNames();
		List<string> GetChildTablesForSpecifiedTable(string masterTableName);

		bool AddChildReportBand(string masterTableName, string childReportBand);
		bool AddAllChildReportBands(string masterTableName, List<string> childReportTables);
	}
}
