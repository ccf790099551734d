using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
	/// <summary>
	/// Picks a field of the report's data: every column of the report's tables, or only the
	/// columns given. The list can be narrowed by typing part of a field or table name.
	/// </summary>
	public class SelectFieldForm : BRALANORForm
	{
		private readonly List<DataColumn> _Columns;
		private TextBox tbFind;
		private ListView lvFields;
		private OkCancel okCancel1;

		public SelectFieldForm(IReportView reportView)
			: this(reportView, null)
		{
		}

		/// <summary>limitTo, when given, is the list of columns offered.</summary>
		public SelectFieldForm(IReportView reportView, List<DataColumn> limitTo)
		{
			InitializeComponent();
			// A given list, even an empty one, is used instead of the report's tables. A report
			// with no data set offers no fields.
			_Columns = limitTo ?? (reportView.ReportDataSet == null
				? new List<DataColumn>()
				: reportView.ReportDataSet.Tables.Cast<DataTable>().SelectMany(table => table.Columns.Cast<DataColumn>()).ToList());
			tbFind.TextChanged += (sender, e) => FillList();
			lvFields.DoubleClick += (sender, e) => Accept();
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += (sender, e) => Accept();
			okCancel1.CancelClicked += (sender, e) => { DialogResult = DialogResult.Cancel; Close(); };
			FillList();
		}

		public string SelectedTableName { get; private set; }

		public string SelectedFieldName { get; private set; }

		/// <summary>The column's caption, as the report shows the field.</summary>
		public string SelectedDisplayName { get; private set; }

		private void FillList()
		{
			string find = tbFind.Text.Trim();
			lvFields.BeginUpdate();
			lvFields.Items.Clear();
			// The list is rebuilt from _Columns on every keystroke, sorted by caption with case
			// ignored.
			foreach (DataColumn column in _Columns.OrderBy(c => c.Caption, StringComparer.CurrentCultureIgnoreCase))
			{
				string tableName = column.Table == null ? string.Empty : column.Table.TableName;
				// An empty search keeps every column. Otherwise a column stays when its caption or
				// its table's name contains the text, ignoring case. ColumnName is not searched,
				// so a field whose caption differs from its name is found only by its caption.
				if (find.Length > 0 && column.Caption.IndexOf(find, StringComparison.CurrentCultureIgnoreCase) < 0 && tableName.IndexOf(find, StringComparison.CurrentCultureIgnoreCase) < 0)
				{
					continue;
				}
				// Tag holds the column so that Accept can read its table, name and caption back.
				lvFields.Items.Add(new ListViewItem(new[] { column.Caption, tableName }) { Tag = column });
			}
			lvFields.EndUpdate();
		}

		private void Accept()
		{
			// OK or a double-click with no row selected leaves the dialog open and the Selected
			// properties unset.
			if (lvFields.SelectedItems.Count == 0)
			{
				return;
			}
			DataColumn column = (DataColumn)lvFields.SelectedItems[0].Tag;
			// A column that belongs to no table gives an empty table name, matching the list.
			SelectedTableName = column.Table == null ? string.Empty : column.Table.TableName;
			SelectedFieldName = column.ColumnName;
			SelectedDisplayName = column.Caption;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.tbFind = new TextBox();
			this.lvFields = new ListView();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.tbFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbFind.Font = font;
			this.tbFind.Location = new Point(10, 10);
			this.tbFind.Size = new Size(400, 20);
			this.lvFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lvFields.Columns.Add("Field", 240);
			this.lvFields.Columns.Add("Table", 150);
			this.lvFields.Font = font;
			this.lvFields.FullRowSelect = true;
			this.lvFields.HideSelection = false;
			this.lvFields.Location = new Point(10, 36);
			this.lvFields.MultiSelect = false;
			this.lvFields.Size = new Size(400, 300);
			this.lvFields.View = View.Details;
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = font;
			this.okCancel1.Location = new Point(234, 344);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(420, 382);
			this.Controls.AddRange(new Control[] { tbFind, lvFields, okCancel1 });
			this.Name = "SelectFieldForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select a Field";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
