/*
 * One replacement-list row: a table and column, an optional enum type, and the old and new values.
 */
namespace MelveTor.Processes.ReplacementList
{
	public class ReplacementListModel
	{
		public string TableName { get; set; }
		
		public string ColumnName { get; set; }
		
		public string EnumValue { get; set; }
		
		public string OldValue { get; set; }
		
		public string NewValue { get; set; }
	}
}
