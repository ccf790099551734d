/*
 * Groups enums used by report filtering and output: sort direction, period types and specifiers,
 * filter value sources, destinations, engine kind, modification actions, orientation, origin, and
 * whether listed column names are included or excluded.
 */
namespace MelveTor.Reporting
{
	public enum SortOrderType
	{
		Ascending,
		Descending
	}

	public enum PeriodType
	{
		Days,
		Weeks,
		WeekToDate,
		Months,
		MonthToDate,
		Quarters,
		QuarterToDate,
		Years,
		YearToDate
	}

	public enum PeriodSpecifier
	{
		This,
		Previous,
		Next
	}

	public enum ReportFilterValueType
	{
		Value,
		Field,
		PromptForValue,
		CurrentDate
	}

	public enum ReportDestination
	{
		Screen,
		Printer,
		File,
		Image,
		Spreadsheet,
		Default
	}

	public enum ReportEngineType
	{
		XtraReports,
		CrystalReports_Windows
	}

	public enum ReportModificationAction
	{
		Add,
		Edit,
		Delete
	}

	public enum ReportOrientation
	{
		Portrait,
		Landscape
	}

	public enum ReportOrigin
	{
		System,
		User
	}

	public enum ColumnNameUsageType
	{
		ExcludeColumnNamesListed,
		IncludeColumnNamesListed
	}
}
