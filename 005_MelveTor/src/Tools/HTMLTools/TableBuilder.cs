using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelveTor.Tools.HTMLTools
{
    /// <summary>
    /// Builds the HTML table that summary panes show (report options, filters, population). Cells
    /// are written as given, so they may hold markup such as &lt;b&gt;; a row with fewer cells than
    /// the widest row lets its last cell span the rest.
    /// </summary>
    public class TableBuilder
    {
        private readonly List<string[]> _rows = new List<string[]>();
        private readonly Dictionary<int, int> _columnWidths = new Dictionary<int, int>();

        /// <summary>Sets the width of the column, in percent of the table.</summary>
        public void SetColumnWidth(int column, int percent)
        {
            _columnWidths[column] = percent;
        }

        public void AddRow(params string[] cells)
        {
            _rows.Add(cells ?? new string[0]);
        }

        /// <summary>A rule across the whole table.</summary>
        public void AddHorizontalLine()
        {
            _rows.Add(null);
        }

        public override string ToString()
        {
            int columns = System.Math.Max(1, _rows.Where(r => r != null).Select(r => r.Length).DefaultIfEmpty(1).Max());
            StringBuilder html = new StringBuilder("<table>");
            foreach (string[] row in _rows)
            {
                html.Append("<tr>");
                if (row == null)
                {
                    html.Append("<td colspan=\"" + columns + "\"><hr></td>");
                }
                for (int i = 0; row != null && i < row.Length; i++)
                {
                    int span = i == row.Length - 1 ? columns - i : 1;
                    string width = _columnWidths.ContainsKey(i) ? " width=\"" + _columnWidths[i] + "%\"" : string.Empty;
                    html.Append(span > 1 ? "<td colspan=\"" + span + "\"" + width + ">" : "<td" + width + ">").Append(row[i]).Append("</td>");
                }
                html.Append("</tr>");
            }
            return html.Append("</table>").ToString();
        }
    }
}
