using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Picks a row of an in-memory table: the rows whose search field begins with the typed text
	/// are listed (the hidden columns left out), and OK or a double click returns the selected row.
	/// </summary>
	public class DataSetSearchDialog : BRALANORForm
	{
		private readonly DataView _View;
		private readonly string _SearchField;
		private TextBox tbSearch;
		private DataGridView gridRows;
		private BButton btnOK;
		private BButton btnCancel;

		public DataSetSearchDialog(DataTable table, string searchText, string searchField, IEnumerable<string> hiddenColumns)
		{
			InitializeComponent();
			// Filtering the view leaves the caller's table rows untouched.
			_View = new DataView(table);
			_SearchField = searchField;
			gridRows.DataSource = _View;
			// A null list hides nothing; names not in the table are skipped.
			foreach (string column in hiddenColumns ?? Enumerable.Empty<string>())
			{
				if (gridRows.Columns.Contains(column))
				{
					gridRows.Columns[column].Visible = false;
				}
			}
			// Hooked before the text is set so the initial search text filters at once.
			tbSearch.TextChanged += delegate { ApplyFilter(); };
			tbSearch.Text = searchText;
			gridRows.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
			{
				// Row index -1 is the header, ignored. Setting DialogResult closes the modal form.
				if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; }
			};
		}

		/// <summary>The chosen row, or null when none is selected.</summary>
		public DataRow SelectedDataRow
		{
			get
			{
				DataGridViewRow row = gridRows.CurrentRow;
				return row == null ? null : (row.DataBoundItem as DataRowView)?.Row;
			}
		}

		private void ApplyFilter()
		{
			string text = tbSearch.Text.Trim();
			// A blank search or a missing search column clears the filter and lists all rows.
			if (string.IsNullOrEmpty(_SearchField) || !_View.Table.Columns.Contains(_SearchField) || text.Length == 0)
			{
				_View.RowFilter = string.Empty;
				return;
			}
			// "[" is escaped first so the brackets added for * and % are not escaped again.
			// Example: 50% becomes 50[%].
			string escaped = text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
			// CONVERT lets a prefix match non-text columns, so "12" matches 123.
			_View.RowFilter = string.Format("CONVERT([{0}], 'System.String') LIKE '{1}*'", _SearchField.Replace("]", "\\]"), escaped);
		}

		private void InitializeComponent()
		{
			Label lbSearch = new Label();
			this.tbSearch = new TextBox();
			this.gridRows = new DataGridView();
			this.btnOK = new BButton();
			this.btnCancel = new BButton();
			((System.ComponentModel.ISupportInitialize)(this.gridRows)).BeginInit();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			lbSearch.AutoSize = true;
			lbSearch.Location = new Point(10, 13);
			lbSearch.Text = "Search:";
			this.tbSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbSearch.Location = new Point(60, 10);
			this.tbSearch.Size = new Size(420, 20);
			this.gridRows.AllowUserToAddRows = false;
			this.gridRows.AllowUserToDeleteRows = false;
			this.gridRows.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridRows.Location = new Point(10, 38);
			this.gridRows.MultiSelect = false;
			this.gridRows.ReadOnly = true;
			this.gridRows.RowHeadersVisible = false;
			this.gridRows.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridRows.Size = new Size(470, 260);
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(324, 306);
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "&OK";
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(405, 306);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(490, 340);
			this.Controls.AddRange(new Control[] { lbSearch, tbSearch, gridRows, btnOK, btnCancel });
			this.Name = "DataSetSearchDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Search";
			((System.ComponentModel.ISupportInitialize)(this.gridRows)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
