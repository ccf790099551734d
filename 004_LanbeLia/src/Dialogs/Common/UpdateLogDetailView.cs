using System;
using System.Data;
using System.Text.RegularExpressions;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Tools.HTMLTools;

namespace LanbeLia.Dialogs.Common
{
    /// <summary>
    /// Shows one update log entry (its date, priority and HTML details) in a browser, with the
    /// searched text highlighted.
    /// </summary>
    public class UpdateLogDetailView : UpdateLogDetailViewAll
    {
        public UpdateLogDetailView(DataRow updateLogRow, string searchText)
            : base(GetHTMLText(updateLogRow, searchText))
        {
            this.Name = "UpdateLogDetailView";
            this.Text = "Update Log Entry";
        }

        public static string GetHTMLText(DataRow updateLogRow)
        {
            return GetHTMLText(updateLogRow, null);
        }

        /// <summary>
        /// The entry as HTML: a header row with its version date and priority, then its details,
        /// each occurrence of <paramref name="searchText"/> outside the tags marked yellow.
        /// </summary>
        public static string GetHTMLText(DataRow updateLogRow, string searchText)
        {
            DateTime versionDate = DataTools.ToType<DateTime>(updateLogRow["versionDate"]);
            int priority = DataTools.ToType<int>(updateLogRow["priority"]);
            string priorityText = priority >= 0 && priority < UpdateLogPriorityStrings.Values.Length ? UpdateLogPriorityStrings.Values[priority] : string.Empty;
            string details = DataTools.ToType<string>(updateLogRow["details"]);
            if (!string.IsNullOrEmpty(searchText) && searchText.Trim().Length > 0)
            {
                details = Regex.Replace(details, "(" + Regex.Escape(searchText.Trim()) + ")(?![^<]*>)",
                    "<span style=\"background-color:yellow\">$1</span>", RegexOptions.IgnoreCase);
            }
            TableBuilder table = new TableBuilder();
            table.AddRow("<b>" + versionDate.ToString("MM/dd/yyyy") + " " + versionDate.ToShortTimeString() + "</b>", "<b>" + priorityText + "</b>");
            table.AddHorizontalLine();
            table.AddRow(details);
            return table.ToString();
        }
    }
}
