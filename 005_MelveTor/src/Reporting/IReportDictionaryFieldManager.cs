/*
 * Declares access to report dictionary fields: the backing dataset, display and friendly names per
 * table and field, and a ReadFields call.
 */
using MelveTor.DataSets;

namespace MelveTor.Reporting
{
	public interface IReportDictionaryFieldManager
	{
		ReportDictionaryFieldsDataSet GetDataSet();
		string GetDisplayString(string tableName, string fieldName);
		string GetFriendlyName(string tableName, string fieldName);
		void ReadFields();
	}
}
