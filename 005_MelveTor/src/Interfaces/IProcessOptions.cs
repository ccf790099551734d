/*
 * Options for a process run: a settable save-to-database flag and population, plus read-only
 * connection, table, user, results and status list.
 */
using MelveTor.Data;
using MelveTor.Security.User;

namespace MelveTor.Interfaces
{
	public interface IProcessOptions
	{
		bool SaveToDatabase { get; set; }
		Population Population { get; set; }
		DatabaseConnectionInformation ConnectionInfo { get; }
		TableInformation TableInfo { get; }
		User User { get; }
		ErrorCode Results { get; }
		StatusList StatusList { get; }
    }
}
