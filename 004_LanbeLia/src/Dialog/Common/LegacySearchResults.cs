/*
 * A search results dialog that stores results in a DataTable named "Results" and shows them in a
 * virtual-mode grid, which reads each cell from that table when it is drawn. Callers add columns
 * with AddColumn, which creates a typed table column and a matching grid column. They then fill
 * rows through CreateNewResultRow and AddResultRowToTable, optionally between BeginUpdate and
 * EndUpdate so grid rows are added in one batch. BeginUpdate, EndUpdate and SetStatus may be
 * called from another thread; they post their work to the SynchronizationContext captured at
 * construction. OK, double-click or Enter copies the chosen rows into new detached rows exposed
 * through SelectedDataRow and SelectedDataRows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor;

namespace LanbeLia.Dialog.Common
{
	public class LegacySearchResults : BRALANORForm
	{
		private System.Threading.SynchronizationContext context;
		/// <summary>
		/// While true, AddResultRowToTable adds table rows but not grid rows; EndUpdate then adds
		/// the missing grid rows at once.
		/// </summary>
		private bool _inUpdate;
		private bool _Closed;
		private System.ComponentModel.IContainer components;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BReadOnlyField rtStatus;
		private global::System.Data.DataRow _SelectedDataRow;
		private LanbeLia.Controls.Common.BDataGridViewReadOnly gridResults;
		private bool _AllowMultipleSelect;
		private LanbeLia.Controls.Common.BButton btnSelectAll;
		private readonly System.Data.DataSet dataSet = new System.Data.DataSet();
		private global::System.Collections.Generic.List<System.Data.DataRow> _SelectedDataRows = new global::System.Collections.Generic.List<System.Data.DataRow>();

		public bool Closed
		{
			get {return _Closed;}
		}
		
		public int CurrentResultCount
		{
			get
			{
				if(this.ResultsTable != null)
					return this.ResultsTable.Rows.Count;
				return 0;
			}
		}
		
		public System.Data.DataTable ResultsTable
		{
			get
			{
				return this.dataSet.Tables["Results"];
			}
		}

		public System.Data.DataRow SelectedDataRow
		{
			get { return _SelectedDataRow; }
			set
			{
				if(_SelectedDataRow == value)
					return;
				_SelectedDataRow = value;
			}
		}

		/// <summary>
		/// In single-select mode this returns one element, SelectedDataRow, which may be null. In
		/// multi-select mode with nothing collected it falls back to SelectedDataRow, then to the
		/// first result row, and finally to an empty array.
		/// </summary>
		public System.Data.DataRow[] SelectedDataRows
		{
			get 
			{ 
				if(!this.AllowMultipleSelect)
					return new System.Data.DataRow[]{SelectedDataRow};
				
				if(_SelectedDataRows == null || _SelectedDataRows.Count == 0)
				{
					if(SelectedDataRow != null)
						return new System.Data.DataRow[]{SelectedDataRow};
					if(this.ResultsTable != null && this.ResultsTable.Rows.Count > 0)
						return new System.Data.DataRow[] {this.ResultsTable.Rows[0]};
				}
				
				return _SelectedDataRows.ToArray();
			}
		}

		public bool AllowMultipleSelect
		{
			get { return _AllowMultipleSelect; }
			set
			{
				if(_AllowMultipleSelect == value)
					return;
				_AllowMultipleSelect = value;
			}
		}

		public LegacySearchResults()
		{
			InitializeComponent();

			// Captured on the thread that constructs the form. Cross-thread calls post to it, and
			// when it is null those calls do nothing.
			this.context = System.Threading.SynchronizationContext.Current;


			// In virtual mode the grid keeps only a row count; every value comes from
			// CellValueNeeded.
			gridResults.VirtualMode = true;
			gridResults.CellValueNeeded += gridResults_CellValueNeeded;

			okCancel1.OkClicked += okCancel1_OkClicked;
			okCancel1.CancelClicked += okCancel1_CancelClicked;
			gridResults.CellDoubleClick += gridResults_CellDoubleClick;
			
			this.rtStatus.Text = "Searching... 0 results found so far.";
			
			
			// The table starts with no columns; ResultsTable finds it by this name.
			this.dataSet.Tables.Add("Results");
		}

		void gridResults_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// Indexes outside the table leave the cell empty instead of throwing.
			if(e.RowIndex < 0 || e.RowIndex >= this.ResultsTable.Rows.Count)
				return;
			
			// AddColumn sets DataPropertyName to the table column name, which links each grid
			// column to its data.
			e.Value = this.ResultsTable.Rows[e.RowIndex][this.gridResults.Columns[e.ColumnIndex].DataPropertyName];
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if(ControlTools.DesignMode()) return;
			
			// This is read only at load, so AllowMultipleSelect must be set before the form is
			// shown.
			if(AllowMultipleSelect)
			{
				gridResults.MultiSelect = true;
				btnSelectAll.Visible = true;
				btnSelectAll.MouseClick += btnSelectAll_MouseClick;
			}
		}
		
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Set before the base handlers run, so Closed turns true as soon as closing starts.
			this._Closed = true;
			base.OnClosing(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Enter in the grid behaves like a double-click on the current row.
			if(e.KeyCode == Keys.Return && gridResults.Focused)
			{
				if(gridResults.CurrentRow != null)
					SelectCurrentRow(gridResults.CurrentRow.Index);
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// The flag is set at once on the calling thread; SuspendLayout itself must run on the UI
		/// thread.
		/// </summary>
		public void BeginUpdate()
		{
			this._inUpdate = true;
			
			if(!this.InvokeRequired)
			{
				gridResults.SuspendLayout();
				return;
			}

			if(this.context != null)
				this.context.Post((state) => gridResults.SuspendLayout(), null);
		}

		public void EndUpdate()
		{
			this._inUpdate = false;
			if(!this.InvokeRequired)
			{
				gridResults.ResumeLayout();
				// Example: with 120 table rows and 100 grid rows, diff is 20 and one Add(20) call
				// catches up. With no columns, no rows are added.
				int diff = this.ResultsTable.Rows.Count - gridResults.Rows.Count;
				if(diff > 0 && gridResults.Columns.Count > 0)
				{
					gridResults.Rows.Add(diff);
				}
				return;
			}
			
			// The posted path adds the rows before ResumeLayout, the reverse of the direct path.
			if(this.context != null)
				this.context.Post((state) => 
				                  {
				                  	int diff = this.ResultsTable.Rows.Count - gridResults.Rows.Count;
									if(diff > 0 && gridResults.Columns.Count > 0)
									{
										gridResults.Rows.Add(diff);
									}
				                  	gridResults.ResumeLayout();
				                  }, null);
		}

		public void SetStatus(string status)
		{
			if(!this.InvokeRequired)
			{
				if(rtStatus.Text != status)
					rtStatus.Text = status;
				return;
			}
			
			if(this.context != null)
				this.context.Post((state) => 
				                  {
				                  	if(rtStatus.Text != status)
										rtStatus.Text = status;
										return;
				                  }, null);
		}

		public System.Windows.Forms.DataGridViewColumn GetColumn(string name)
		{
			if(this.gridResults.Columns.Contains(name))
				return this.gridResults.Columns[name];
			return null;
		}

		public void AddColumn(string Name, string HeaderText, GridColumnTypes columnType)
		{
			AddColumn(Name, HeaderText, columnType, 0);
		}

		/// <summary>
		/// NumberBox maps to double, DateBox to DateTime, BRALANORWorkLetterType to Int16, and
		/// every other type to string. A width of 0 or less makes the column fill the free space.
		/// </summary>
		public void AddColumn(string Name, string HeaderText, GridColumnTypes columnType, int width)
		{
			Type type = typeof(string);
			switch(columnType)
			{
				case GridColumnTypes.NumberBox: type = typeof(double); break;
				case GridColumnTypes.DateBox: type = typeof(DateTime); break;
				case GridColumnTypes.BRALANORWorkLetterType: type = typeof(System.Int16); break;
				default: type = typeof(string); break;
			}
			
			// The table column is added first, so a duplicate name throws before the grid is
			// changed.
			this.ResultsTable.Columns.Add(Name, type);
			
			System.Windows.Forms.DataGridViewColumn column = BDoubleBufferDataGridView.GetNewColumnFromType(columnType);
			column.Name = Name;
			column.HeaderText = HeaderText;
			column.DataPropertyName = Name;
			if(width > 0)
			{
				column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				column.Width = width;
			}
			else
			{
				column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
			gridResults.Columns.Add(column);
		}
		
		/// <summary>
		/// Returns a detached row with the table's schema; the caller fills it and passes it to
		/// AddResultRowToTable.
		/// </summary>
		public System.Data.DataRow CreateNewResultRow()
		{
			System.Data.DataRow newRow = ResultsTable.NewRow();
			
			return newRow;
			
		}

		public void AddResultRowToTable(System.Data.DataRow newRow)
		{
			this.ResultsTable.Rows.Add(newRow);
			// A grid row is added only outside an update and only once columns exist; otherwise
			// EndUpdate makes up the count.
			if(!this._inUpdate && gridResults.Columns.Count > 0)
			{
				gridResults.Rows.Add();
			}
		}

		/// <summary>
		/// A header double-click gives -1, which is ignored. The values are copied into a new
		/// detached row so the result stays independent of the grid.
		/// </summary>
		private void SelectCurrentRow(int rowIndex)
		{
			if(rowIndex < 0)
				return;
			
			System.Data.DataRow selectedRow = this.ResultsTable.NewRow();
			foreach(System.Data.DataColumn column in selectedRow.Table.Columns)
				selectedRow[column] = this.ResultsTable.Rows[rowIndex][column.ColumnName];
			this.DialogResult = DialogResult.OK;
			this.SelectedDataRow = selectedRow;
			this.Close();
		}

		private void btnSelectAll_MouseClick(object sender, MouseEventArgs e)
		{
			this.gridResults.SelectAll();
		}

		private void gridResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectCurrentRow(e.RowIndex);
		}

		/// <summary>
		/// The list is rebuilt on each OK. In multi-select mode every selected grid row is copied.
		/// Otherwise the first selected row is used, or the row of the first selected cell; with no
		/// selection the dialog stays open.
		/// </summary>
		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			_SelectedDataRows.Clear();
			
			if(this.AllowMultipleSelect && this.gridResults.SelectedRows.Count > 0)
			{
				foreach(System.Windows.Forms.DataGridViewRow row in gridResults.SelectedRows)
				{
					int rowIndex = row.Index;
					System.Data.DataRow selectedRow = this.ResultsTable.NewRow();
					foreach(System.Data.DataColumn column in selectedRow.Table.Columns)
						selectedRow[column] = this.ResultsTable.Rows[rowIndex][column.ColumnName];
					_SelectedDataRows.Add(selectedRow);
				}
			}
			else
			{ 
				int rowIndex = 0;
				

				if(gridResults.SelectedRows.Count > 0) // grid is in full row mode
				{
					rowIndex = this.gridResults.SelectedRows[0].Index;
				}
				else if(this.gridResults.SelectedCells.Count > 0)
				{
					rowIndex = this.gridResults.SelectedCells[0].RowIndex;
				}
				else
				{
					return;
				}
				
				System.Data.DataRow selectedRow = this.ResultsTable.NewRow();
				foreach(System.Data.DataColumn column in selectedRow.Table.Columns)
					selectedRow[column] = this.ResultsTable.Rows[rowIndex][column.ColumnName];
				this.SelectedDataRow = selectedRow;
			}
			
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		/// <summary>
		/// Cancel closes with a null SelectedDataRow.
		/// </summary>
		private void okCancel1_CancelClicked(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.SelectedDataRow = null;
			this.Close();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.rtStatus = new LanbeLia.Controls.Common.BReadOnlyField();
			this.gridResults = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
			this.btnSelectAll = new LanbeLia.Controls.Common.BButton();
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
			this.SuspendLayout();
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 275);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(584, 2);
			this.bevelLine1.TabIndex = 3;
			this.bevelLine1.TabStop = false;
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(420, 283);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 3;
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(12, 9);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(42, 13);
			this.bLabel1.TabIndex = 1;
			this.bLabel1.Text = "Status:";
			this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rtStatus
			// 
			this.rtStatus.AutoSize = true;
			this.rtStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtStatus.ForeColor = System.Drawing.Color.Navy;
			this.rtStatus.Location = new System.Drawing.Point(60, 9);
			this.rtStatus.Name = "rtStatus";
			this.rtStatus.Size = new System.Drawing.Size(88, 13);
			this.rtStatus.TabIndex = 2;
			this.rtStatus.Text = "bReadOnlyField1";
			this.rtStatus.UseMnemonic = false;
			// 
			// gridResults
			// 
			this.gridResults.AllowCustomStyle = false;
			this.gridResults.AllowUserToAddRows = false;
			this.gridResults.AllowUserToDeleteRows = false;
			this.gridResults.AllowUserToResizeRows = false;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
			this.gridResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
			this.gridResults.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
			this.gridResults.BackgroundColor = System.Drawing.Color.Silver;
			this.gridResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.gridResults.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.gridResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridResults.DeletionDefaultText = "Are you sure you wish to delete this row?";
			this.gridResults.EnableHeadersVisualStyles = false;
			this.gridResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridResults.GridColor = System.Drawing.Color.Silver;
			this.gridResults.Location = new System.Drawing.Point(12, 31);
			this.gridResults.MultiSelect = false;
			this.gridResults.Name = "gridResults";
			this.gridResults.ReadOnly = true;
			this.gridResults.RowHeadersVisible = false;
			this.gridResults.RowLineCount = 1;
			dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
			this.gridResults.RowsDefaultCellStyle = dataGridViewCellStyle7;
			this.gridResults.RowTemplate.Height = 18;
			this.gridResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridResults.Size = new System.Drawing.Size(584, 238);
			this.gridResults.TabIndex = 0;
			this.gridResults.UseDataBindings = false;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSelectAll.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSelectAll.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnSelectAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSelectAll.ForeColor = System.Drawing.Color.Black;
			this.btnSelectAll.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelectAll.Location = new System.Drawing.Point(12, 285);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.ReadOnly = false;
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 4;
			this.btnSelectAll.Text = "Select &All";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Visible = false;
			// 
			// LegacySearchResults
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(608, 320);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.gridResults);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.rtStatus);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.bevelLine1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "LegacySearchResults";
			this.Text = "Search Results";
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
