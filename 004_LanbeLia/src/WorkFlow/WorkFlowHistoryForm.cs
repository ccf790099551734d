using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.WorkFlow;

namespace LanbeLia.WorkFlow
{
    /// <summary>
    /// Lists the approval history (date, user, reason, notes) of the work flow record that
    /// belongs to one record.
    /// </summary>
    public class WorkFlowHistoryForm : BRALANORForm
    {
        private readonly WorkFlowTools _WorkFlowTools;
        private readonly DataRow _RecordRow;
        private DataGridView gridHistory;
        private BButton btnClose;

        public WorkFlowHistoryForm(WorkFlowTools workFlowTools, DataRow recordRow)
        {
            _WorkFlowTools = workFlowTools;
            _RecordRow = recordRow;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without tools or a record row, the form opens with an empty grid.
            if (_WorkFlowTools == null || _RecordRow == null)
            {
                return;
            }
            long flowRecordID;
            ErrorCode result = _WorkFlowTools.GetFlowRecordID(_RecordRow, out flowRecordID);
            // On failure the error is shown and the grid stays empty.
            if (!result.Success)
            {
                MiscTools.DisplayError(result, true, false);
                return;
            }
            WorkFlowDataSet.WorkFlowHistoryDataTable history = _WorkFlowTools.LoadWorkFlowHistoryTable(flowRecordID);
            gridHistory.DataSource = history;
            // Every generated column is hidden first. ShowColumn then reveals only the four below.
            foreach (DataGridViewColumn column in gridHistory.Columns)
            {
                column.Visible = false;
            }
            // The order of these calls sets the left-to-right order of the columns.
            ShowColumn(history.entryDateColumn.ColumnName, "Date", 120);
            ShowColumn(history.entryUserNameColumn.ColumnName, "User", 100);
            ShowColumn(history.briefReasonColumn.ColumnName, "Reason", 150);
            ShowColumn(history.notesColumn.ColumnName, "Notes", 0);
        }

        private void ShowColumn(string name, string header, int width)
        {
            DataGridViewColumn column = gridHistory.Columns[name];
            // A name the grid lacks is skipped.
            if (column == null)
            {
                return;
            }
            column.Visible = true;
            column.HeaderText = header;
            // The visible count minus one places each column after those shown before it. The
            // first call gets index 0 and the third, Reason, gets 2.
            column.DisplayIndex = gridHistory.Columns.GetColumnCount(DataGridViewElementStates.Visible) - 1;
            // A width of 0 means fill the remaining space. Notes uses it.
            if (width > 0)
            {
                column.Width = width;
            }
            else
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private void InitializeComponent()
        {
            this.gridHistory = new DataGridView();
            this.btnClose = new BButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridHistory)).BeginInit();
            this.SuspendLayout();
            this.gridHistory.AllowUserToAddRows = false;
            this.gridHistory.AllowUserToDeleteRows = false;
            this.gridHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridHistory.Location = new Point(10, 10);
            this.gridHistory.ReadOnly = true;
            this.gridHistory.RowHeadersVisible = false;
            this.gridHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridHistory.Size = new Size(560, 280);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(495, 298);
            this.btnClose.Size = new Size(75, 24);
            this.btnClose.Text = "&Close";
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(580, 332);
            this.Controls.AddRange(new Control[] { gridHistory, btnClose });
            this.Font = new Font("Tahoma", 8.25F);
            this.Name = "WorkFlowHistoryForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Work Flow History";
            ((System.ComponentModel.ISupportInitialize)(this.gridHistory)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
