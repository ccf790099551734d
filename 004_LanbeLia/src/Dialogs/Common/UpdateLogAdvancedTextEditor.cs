/*
 * Dialog that edits the HTML "details" text of an update log row as a summary line plus a grid of
 * bullet items, each tagged with a category. Loading pulls the XML embedded in the first HTML
 * comment of the details into a WebUpdateDataSet. Saving rebuilds an HTML table grouped by
 * category and appends the data set's XML as a trailing comment, so the same text can be loaded
 * again. The result is exposed through HTMLText and SaveChanges rather than written back to the
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace LanbeLia.Dialogs.Common
{
    public partial class UpdateLogAdvancedTextEditor : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Only the row's "details" column is read; this class never writes to the row.
        /// </summary>
        private DataRow _UpdateLogDataRow;
        /// <summary>
        /// Becomes true only after SaveText succeeds, either from the Save button or from the save
        /// prompt shown on closing.
        /// </summary>
        private bool _SaveChanges;
        private LanbeLia.Dialog.Common.WebUpdateDataSet updateDataSet = new LanbeLia.Dialog.Common.WebUpdateDataSet();
        /// <summary>
        /// Starts as the row's original details, so HTMLText returns the unchanged text when
        /// nothing is saved.
        /// </summary>
        private string _HTMLText = string.Empty;

        public DataRow UpdateLogDataRow
        {
            get { return _UpdateLogDataRow; }
        }

        public string HTMLText
        {
            get { return _HTMLText; }
        }

        public bool SaveChanges
        {
            get { return _SaveChanges; }
        }

        public UpdateLogAdvancedTextEditor(DataRow updateLogDataRow)
            : base(true)
        {
            InitializeComponent();
            _UpdateLogDataRow = updateLogDataRow;

            string details = MelveTor.Tools.DataTools.ToType<string>(UpdateLogDataRow["details"]);
            _HTMLText = details;

            // Turns off ForceCaps on the shared application settings; nothing in this class sets
            // it back.
            LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps = false;

            // New grid rows default to the first configured category and empty detail text. With
            // no categories configured, no defaults are set.
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UpdateLogCategories.Count > 0)
            {
                updateDataSet.UpdateEntry.categoryColumn.DefaultValue = LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UpdateLogCategories[0];
                updateDataSet.UpdateEntry.detailTextColumn.DefaultValue = string.Empty;
            }

            bDataGridViewEdit1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            bDataGridViewEdit1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Relies on column 1 being the designer's category column; the as-cast yields null for
            // any other column type.
            LanbeLia.Controls.Common.DataGridViewBComboBoxColumn categoryColumn = bDataGridViewEdit1.Columns[1] as LanbeLia.Controls.Common.DataGridViewBComboBoxColumn;
            categoryColumn.Items.Clear();
            // The combo offers exactly the configured categories, which are also the only
            // categories SaveText writes into the HTML.
            categoryColumn.Items.AddRange(LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UpdateLogCategories.ToArray());

            // Runs last, so the defaults and combo items are already in place when the grid binds
            // to the entries.
            LoadData(details);
        }

        /// <summary>
        /// Takes the text between the first "&lt;!--" and the first "--&gt;" after it. For
        /// "&lt;table&gt;…&lt;/table&gt;&lt;!--&lt;X/&gt;--&gt;" that is "&lt;X/&gt;". Without such
        /// a pair the data set stays empty.
        /// </summary>
        private void LoadData(string detailText)
        {
            int start = detailText.IndexOf("<!--");
            if (start >= 0)
            {
                start += "<!--".Length;
            }
            // The end search starts after the opening marker, so an opening "<!--" cannot itself
            // be taken as the end.
            int end = start >= 0 ? detailText.IndexOf("-->", start) : -1;

            string xml = string.Empty;
            if (start >= 0 && end >= 0 && end > start)
            {
                xml = detailText.Substring(start, end - start);
            }

            try
            {
                if (!string.IsNullOrEmpty(xml))
                {
                    // Prohibiting DTDs and clearing the resolver makes XML that carries a DOCTYPE
                    // throw here, and that error is then reported below.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;

                    using (StringReader reader = new StringReader(xml))
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        updateDataSet.ReadXml(xmlReader);
                    }
                }
            }
            catch (Exception ex)
            {
                // The dialog still opens after a parse error, holding whatever rows were read
                // before the failure.
                LanbeLia.UserInterface.BMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Guarantees a summary row at index 0, which both the next line and SaveText read.
            if (updateDataSet.UpdateSummary.Count <= 0)
            {
                updateDataSet.UpdateSummary.AddUpdateSummaryRow(string.Empty);
            }

            tbChangeSummary.Text = updateDataSet.UpdateSummary[0].summaryText;
            bDataGridViewEdit1.UpdateDataBindings(updateDataSet.UpdateEntry);
        }

        private void bButton1_Click(object sender, EventArgs e)
        {
            // Because DialogResult is not OK, OnClosing still asks whether to save.
            DialogResult = DialogResult.Cancel;
        }

        private void bButton2_Click(object sender, EventArgs e)
        {
            // SaveText as written always returns true, so this path always sets OK.
            if (!SaveText())
            {
                return;
            }
            DialogResult = DialogResult.OK;
            _SaveChanges = true;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Applies to every close that is not OK, including the close box. Answering No closes
            // without saving. Answering Yes saves and sets SaveChanges, but DialogResult stays as
            // it was, so callers should check SaveChanges.
            if (DialogResult != DialogResult.OK
                && LanbeLia.UserInterface.BMessageBox.ShowYesNoQuestion("You have not saved your changes.  Any changes you have made will be lost.  Would you like to save your change now?") == DialogResult.Yes)
            {
                if (!SaveText())
                {
                    e.Cancel = true;
                }
                else
                {
                    _SaveChanges = true;
                }
            }
            base.OnClosing(e);
        }

        private bool SaveText()
        {
            updateDataSet.UpdateSummary[0].summaryText = tbChangeSummary.Text;

            Dictionary<string, List<string>> entriesByCategory = new Dictionary<string, List<string>>();
            foreach (string category in LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UpdateLogCategories)
            {
                // Doubles single quotes for the Select expression: a category O'Neil becomes the
                // filter category='O''Neil'.
                string filterValue = (category ?? string.Empty).Replace("'", "''");
                LanbeLia.Dialog.Common.WebUpdateDataSet.UpdateEntryRow[] rows =
                    (LanbeLia.Dialog.Common.WebUpdateDataSet.UpdateEntryRow[])updateDataSet.UpdateEntry.Select("category='" + filterValue + "'");
                // Categories with no entries get no heading. Entries whose category is not in the
                // configured list are left out of the HTML, but they are kept in the XML appended
                // below.
                if (rows.Length != 0)
                {
                    entriesByCategory.Add(category, new List<string>());
                    foreach (LanbeLia.Dialog.Common.WebUpdateDataSet.UpdateEntryRow row in rows)
                    {
                        entriesByCategory[category].Add(row[updateDataSet.UpdateEntry.detailTextColumn] as string ?? string.Empty);
                    }
                }
            }

            StringBuilder html = new StringBuilder();
            html.Append("<table border='0' cellpadding='2' cellspacing='0' width='100%' style='font-size: 11px; font-family: Verdana;'>");
            foreach (string category in entriesByCategory.Keys)
            {
                html.Append("<tr>");
                html.Append("<td colspan=2 width='100%' valign='top' align='left' style='font-size: 15px;'><b>" + category + "</b></td>");
                html.Append("</tr>");
                foreach (string item in entriesByCategory[category])
                {
                    html.Append("<tr>");
                    html.Append("<td width='20' valign='top' align='left' nowrap>-&nbsp;&nbsp;</td>");
                    html.Append("<td width='100%' valign='top' align='left'>" + item + "</td>");
                    html.Append("</tr>");
                }
            }
            html.Append("</table>");
            // LoadData reads back the first comment in the text, and the table part contains none
            // of its own.
            html.Append("<!--" + updateDataSet.GetXml() + "-->");

            _HTMLText = html.ToString();
            return true;
        }
    }
}
