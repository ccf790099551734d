/*
 * Declares a saved set of report options. It carries a nullable database id, profile flags, the
 * creating user and the users who may save it, a filter dictionary, and the report view,
 * connection information and table name it carries.
 */
using System.Collections.Generic;
using MelveTor.Data;

namespace MelveTor.Reporting
{
	public interface IReportOptionsList
	{
		long? Id { get; set; }
		bool IsLastUsedReportOptions { get; set; }
		bool ProfileOnlyVisibleToSpecificUsers { get; set; }
		string ProfileCreationUser { get; set; }
		List<string> ProfileUsersWhoCanSave { get; set; }
		bool IsProfileOptionsObject { get; set; }
		bool IsSystemProfileOptionsObject { get; set; }
		string ProfileOptionName { get; set; }
		Dictionary<string, object> FilterDictionary { get; set; }
		IReportView ReportView { get; set; }
		DatabaseConnectionInformation DbInfo { get; set; }
		string TableName { get; set; }
		bool ShouldSaveObject { get; set; }
	}
}
