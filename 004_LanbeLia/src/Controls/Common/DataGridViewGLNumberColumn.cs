/*
 * A DataGridView text-box column for GL numbers: its cells are DataGridViewGLNumberCell instances
 * built with this column, and it holds lookup settings and callback delegates that Clone carries
 * over to copies. When the column is attached to a grid, it subscribes to the grid's
 * tooltip-needed and mouse-leave events. The tooltip path looks up a grant code from the bound
 * data row, lets GetGrantCodeForRow override it, and parses a project from the cell value. It then
 * shows either a grant tooltip or a GL description tooltip through the column's GLNumberToolTip.
 * FireMouseClick passes clicks to MouseClick subscribers and then moves an edit grid to its next
 * cell.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.SqlServer.Server;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using MelveTor;
using LanbeLia.Controls;
using LanbeLia.Controls.Internal;
using LanbeLia.Data;
using LanbeLia.Settings;
using LanbeLia.UserInterface;


namespace LanbeLia.Controls.Common
{
    public class DataGridViewGLNumberColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Defaults to true. When it is false and the column is ReadOnly, FireMouseClick returns
        /// before any MouseClick subscriber is called.
        /// </summary>
        private bool _AllowReadOnlyClick = true;

        //
        // **** Used when disabling checks we normally run into ****

        private bool _AllowInactiveGLNumbers = true;


        #region Constructors

        public DataGridViewGLNumberColumn()
        {
            // The template cell is constructed with this column instance, and the grid creates
            // cells for new rows from CellTemplate.
            CellTemplate = new DataGridViewGLNumberCell(this);
        }

        #endregion Constructors

        /// <summary>
        /// Clone must copy every field set in the designer or in code, because grids create columns
        /// from clones. The Include flags, GrantCodeColumnName, OnIsValidValueWithCount,
        /// OnGetSearchResults, PaddingGlNumber, GetGrantCodeForRow and the MouseClick subscribers
        /// are copied as well.
        /// </summary>
        public override object Clone()
        {
            // base.Clone copies the standard DataGridViewColumn properties, and the cast holds
            // because it creates an instance of this same runtime type; the lines below add this
            // class's own state.
            DataGridViewGLNumberColumn column = (DataGridViewGLNumberColumn)base.Clone();

            column._AllowReadOnlyClick = _AllowReadOnlyClick;
            // Delegate fields are copied by reference, so the original and the clone invoke the
            // same handler targets.
            column.RecordCleared = RecordCleared;
            column.RecordLoaded = RecordLoaded;
            column.ValidateRecordLoaded = ValidateRecordLoaded;
            column._GetLookupWhereClause = _GetLookupWhereClause;
            column._OnGetSearchDialogHeaderText = _OnGetSearchDialogHeaderText;
            column._InputType = _InputType;
            column._UseAccessFilters = _UseAccessFilters;
            column._AllowInactiveGLNumbers = _AllowInactiveGLNumbers;
            column._IncludeFund = _IncludeFund;
            column._IncludeDepartment = _IncludeDepartment;
            column._IncludeAccount = _IncludeAccount;
            column._IncludeProject = _IncludeProject;
            column._GrantCodeColumnName = _GrantCodeColumnName;
            column.OnIsValidValueWithCount = OnIsValidValueWithCount;
            column.OnGetSearchResults = OnGetSearchResults;
            column.PaddingGlNumber = PaddingGlNumber;
            column.GetGrantCodeForRow = GetGrantCodeForRow;
            // Assigning the event's backing delegate from inside the class copies the current
            // invocation list; handlers added to either column afterwards are not shared, because
            // delegates are immutable.
            column.MouseClick = MouseClick;

            return column;
        }

        #region Properties

        /// <summary>
        /// These are public delegate fields rather than events, so any code can assign or replace
        /// them outright, and a plain assignment drops any earlier handler.
        /// </summary>
        [Category("_Lookup"), DefaultValue(null), Description("Occurs when a valid value is entered into the edit control by the user or the LookupButton.")]
        public RecordLoadedEventHandler RecordLoaded;

        [Category("_Lookup"), DefaultValue(null), Description("Occurs when a valid value is entered into the edit control by the user or the LookupButton.")]
        public OnIsValidValueWithCountDelegate OnIsValidValueWithCount;

        [Category("_Lookup"), DefaultValue(null), Description("Occurs when a valid value is entered into the edit control by the user or the LookupButton.")]
        public OnGetSearchResultsDelegate OnGetSearchResults;

        [Category("Lookup"), DefaultValue(null), Description("Occurs when a record has been loaded and you want to verify that it is a valid value that was selected.")]
        public ValidateRecordLoadedEventHandler ValidateRecordLoaded;

        [Category("_Lookup"), DefaultValue(null), Description("Occurs when the LookupButton clears an invalid value out of the edit control.")]
        public System.EventHandler RecordCleared;

        [Browsable(false), DefaultValue(null), Description("Occurs when a gl number has been entered that does not fill its required mask.")]
        public GlNumberControlPaddingEventHandler PaddingGlNumber;

        /// <summary>
        /// Each property setter below only stores the value and returns early when it is unchanged;
        /// nothing else reacts to the change.
        /// </summary>
        [Category("Appearance"), DefaultValue(true),
        Description("Allows button click to fire off when in read only mode.")]
        public bool AllowReadOnlyClick
        {
            get
            {
                return _AllowReadOnlyClick;
            }
            set
            {
                if (_AllowReadOnlyClick == value)
                {
                    return;
                }

                _AllowReadOnlyClick = value;
            }
        }
        [Category("_Lookup"), DefaultValue(true), Browsable(false)]
        public bool AllowInactiveGLNumbers
        {
            get
            {
                return _AllowInactiveGLNumbers;
            }
            set
            {
                if (_AllowInactiveGLNumbers == value)
                {
                    return;
                }

                _AllowInactiveGLNumbers = value;
            }
        }

        [Category("_Lookup"), DefaultValue(false), Description("Set to true if it should ignore user fund/department access filters.")]
        public bool UseAccessFilters
        {
            get
            {
                return _UseAccessFilters;
            }
            set
            {
                if (_UseAccessFilters == value)
                {
                    return;
                }

                _UseAccessFilters = value;
            }
        }


        [Category("_Lookup"), DefaultValue(BGLNumber.GLInputType.GLNumber), Description("The type of input to lookup.")]
        public virtual BGLNumber.GLInputType InputType
        {
            get
            {
                return _InputType;
            }
            set
            {
                if (_InputType == value)
                {
                    return;
                }

                _InputType = value;
            }
        }

        /// <summary>
        /// The four Include flags are only stored and cloned here; they default to true, matching
        /// their DefaultValue attributes.
        /// </summary>
        [Category("_Lookup"), Description("Option to include or exclude the Fund when InputType is set to GLNumber."), DefaultValue(true)]
        public bool IncludeFund
        {
            get
            {
                return _IncludeFund;
            }
            set
            {
                if (_IncludeFund == value)
                {
                    return;
                }

                _IncludeFund = value;
            }
        }

        [Category("_Lookup"), Description("Option to include or exclude the Department when InputType is set to GLNumber."), DefaultValue(true)]
        public bool IncludeDepartment
        {
            get
            {
                return _IncludeDepartment;
            }
            set
            {
                if (_IncludeDepartment == value)
                {
                    return;
                }

                _IncludeDepartment = value;
            }
        }

        [Category("_Lookup"), Description("Option to include or exclude the Account when InputType is set to GLNumber."), DefaultValue(true)]
        public bool IncludeAccount
        {
            get
            {
                return _IncludeAccount;
            }
            set
            {
                if (_IncludeAccount == value)
                {
                    return;
                }

                _IncludeAccount = value;
            }
        }

        [Category("_Lookup"), Description("Option to include or exclude the Project when InputType is set to GLNumber."), DefaultValue(true)]
        public bool IncludeProject
        {
            get
            {
                return _IncludeProject;
            }
            set
            {
                if (_IncludeProject == value)
                {
                    return;
                }

                _IncludeProject = value;
            }
        }


        /// <summary>
        /// Hidden from designer serialization, so this delegate has to be assigned in code rather
        /// than in the designer.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupWhereClauseDelegate GetLookupWhereClause
        {
            get
            {
                return _GetLookupWhereClause;
            }
            set
            {
                if (_GetLookupWhereClause == value)
                {
                    return;
                }

                _GetLookupWhereClause = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnGetSearchDialogHeaderTextDelegate OnGetSearchDialogHeaderText
        {
            get
            {
                return _OnGetSearchDialogHeaderText;
            }
            set
            {
                if (_OnGetSearchDialogHeaderText == value)
                {
                    return;
                }

                _OnGetSearchDialogHeaderText = value;
            }
        }

        /// <summary>
        /// The default "grantCode" matches the field initializer; GetGrantCode looks for a column
        /// with this name before trying the DataPropertyName-based column.
        /// </summary>
        [Category("_Lookup"), Description("Set to false to disallow selecting inactive GL #s."), DefaultValue("grantCode")]
        public string GrantCodeColumnName
        {
            get
            {
                return _GrantCodeColumnName;
            }
            set
            {
                if (_GrantCodeColumnName == value)
                {
                    return;
                }

                _GrantCodeColumnName = value;
            }
        }




        /// <summary>
        /// Defaults to false, matching the UseAccessFilters DefaultValue attribute.
        /// </summary>
        private bool _UseAccessFilters;
        private BGLNumber.GLInputType _InputType;
        private GetLookupWhereClauseDelegate _GetLookupWhereClause;
        private OnGetSearchDialogHeaderTextDelegate _OnGetSearchDialogHeaderText;
        private bool _IncludeFund = true;
        private bool _IncludeDepartment = true;
        private bool _IncludeAccount = true;
        private bool _IncludeProject = true;
        private string _GrantCodeColumnName = "grantCode";
        

        #endregion Properties


        /// <summary>
        /// Subscribers are invoked only through FireMouseClick, which applies the read-only and
        /// new-row checks first.
        /// </summary>
        public event MouseClickWithSender MouseClick = null;

        public bool HasMouseClickHandler()
        {
            if (this.MouseClick != null)
            {
                return true;
            }

            return false;
        }

        public void FireMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The click is skipped only when both conditions hold: AllowReadOnlyClick is false and
            // ReadOnly is true. Any other combination lets it through.
            bool skipClick = !AllowReadOnlyClick && ReadOnly;

            if (skipClick)
            {
                return;
            }

            if (DataGridView is BDataGridViewEdit)
            {
                BDataGridViewEdit grid = DataGridView as BDataGridViewEdit;

                // On a BDataGridViewEdit that shows its new-row placeholder text, clicks on that
                // placeholder row are ignored.
                if (grid.ShowNewRowString && grid.NewRowIndex == e.RowIndex)
                {
                    return;
                }
            }

            if (MouseClick != null)
            {
                // This seems weird, but if someone just registers 1+ click events, then we don't need to advance the grid selection.
                // If the user registers an OnClick event, then they are not performing a word wrap or anything like that, so we need
                // to advance to the next cell.

                MouseClick(sender, e);

                // Advancing is done only for BDataGridViewEdit grids; on any other grid the
                // selection stays where it was after the handlers run.
                if (DataGridView is BDataGridViewEdit)
                {
                    BDataGridViewEdit grid = DataGridView as BDataGridViewEdit;

                    grid.AdvanceToNextCell();
                }
            }
        }

        /// <summary>
        /// Uses the grid this column is currently attached to, which is null before the column is
        /// added to a grid.
        /// </summary>
        public string GetGrantCode(int rowIndex, int columnIndex)
        {
            return GetGrantCode(DataGridView, rowIndex, columnIndex);
        }

        public string GetGrantCode(DataGridView dataGridView, int rowIndex, int columnIndex)
        {
            // Only a BDoubleBufferDataGridView supplies BoundDataTable and the row mapping; for
            // any other grid type the cast yields null and the next check returns an empty string.
            BDoubleBufferDataGridView grid = dataGridView as BDoubleBufferDataGridView;

            // This early return also skips the GetGrantCodeForRow hook, so the hook never sees
            // negative rows, the new row or a non-BDoubleBufferDataGridView grid.
            if (rowIndex < 0 || grid == null || rowIndex == grid.NewRowIndex)
            {
                return string.Empty;
            }

            DataRow row = null;
            string grantCode = string.Empty;

            // If BoundDataTable is null or the row is out of range, grantCode stays empty but
            // execution still reaches the GetGrantCodeForRow hook, with a null row.
            if (grid != null && grid.BoundDataTable != null && rowIndex >= 0 && rowIndex < grid.Rows.Count && rowIndex != grid.NewRowIndex)
            {
                //
                // **** First check if there is a grantCode column ****
                //

                if (grid.BoundDataTable.Columns.Contains(GrantCodeColumnName))
                {
                    row = grid.DataRowFromGridIndex(rowIndex);

                    if (row != null && row.Table.Columns.Contains(GrantCodeColumnName))
                    {
                        grantCode = row[GrantCodeColumnName].ToType<string>();
                    }
                }

                //
                // **** Next check to see if there is a matching column to the one this column is bound to. ****
                //

                else if (!string.IsNullOrEmpty(DataPropertyName) && grid.BoundDataTable.Columns.Contains(DataPropertyName + "GrantCode"))
                {
                    // The mapped data-row index must be non-negative before reading; a negative
                    // value leaves grantCode empty and row null.
                    int dataRowIndex = grid.GridRowToDataRow(rowIndex);

                    if (dataRowIndex >= 0)
                    {
                        row = grid.DataRowFromGridIndex(rowIndex);

                        if (row != null && row.Table.Columns.Contains(DataPropertyName + "GrantCode"))
                        {
                            grantCode = row[DataPropertyName + "GrantCode"].ToType<string>();
                        }
                    }
                }
            }

            // The hook gets grantCode by reference, along with the row, which may be null.
            // Whatever it assigns becomes the return value, so it can supply or replace the code
            // from the bound table.
            if (GetGrantCodeForRow != null)
            {
                GetGrantCodeForRow(grid, rowIndex, columnIndex, ref grantCode, row);
            }

            return grantCode;
        }


        #region Event Handlers

        /// <summary>
        /// Assigned directly like the other delegate fields and copied by Clone.
        /// </summary>
        public GetGrantCodeEvent GetGrantCodeForRow;

        /// <summary>
        /// One tooltip helper per column instance. Clone does not copy it, so each clone creates
        /// its own through this initializer.
        /// </summary>
        GLNumberToolTip glToolTip = new GLNumberToolTip();
        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();

            if (DataGridView != null)
            {
                // Removing before adding keeps one subscription per grid even if this method runs
                // again for the same grid. Handlers on a previously attached grid are not removed
                // here.
                DataGridView.CellToolTipTextNeeded -= DataGridView_CellToolTipTextNeeded;
                DataGridView.CellToolTipTextNeeded += DataGridView_CellToolTipTextNeeded;

                // Dissapear the balloon tooltip with the GL Comments if moved to another column or row.
                DataGridView.CellMouseLeave -= DataGridView_CellLeave;
                DataGridView.CellMouseLeave += DataGridView_CellLeave;
            }
        }

        /// <summary>
        /// Wired to CellMouseLeave, which fires for any cell of the grid, not only cells in this
        /// column.
        /// </summary>
        public void DataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // The balloon tip is obtained from a static accessor. It is hidden only when showing
            // with exactly this background color value, so balloons with any other color stay up.
            BalloonTip tip = BalloonTip.GetBallonTip();

            if (tip.IsShowing && tip.ToolTip.BackgroundColor == "#5F9EA0")
            {
                // If you move the mouse off the cell, then disappear the balloon tooltip
                tip.Hide();
            }
        }

        public void DataGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Passes this column's own Index, so the shared handler answers only for cells in this
            // column.
            CellToolTipTextNeeded(sender, e, Index);
        }

        /// <summary>
        /// columnIndex names the column whose cells this call should answer; requests for any other
        /// column return at once.
        /// </summary>
        public void CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e, int columnIndex)
        {
            // When Index is negative, the Visible test is bypassed and only the column-index match
            // decides.
            if (e.ColumnIndex != columnIndex || (!Visible && Index >= 0))
            {
                // Only show the tool tip if it is for the right column. This allows for both the GL column and the Description Column to 
                // re-use the same DataGridViewGLNumberCell. We also don't need to run this code if the column is invisible.
                // 
                // *** I have seen this event called with a columnIndex of -1 when resizing a grid sometimes.   Weird. ***
                return;
            }

            BDoubleBufferDataGridView grid = sender as BDoubleBufferDataGridView;

            // GetGrantCode runs its own row and grid checks, so it is safe to call before the
            // checks below; it returns an empty string for rows they would reject.
            string grantCode = GetGrantCode(grid, e.RowIndex, e.ColumnIndex);

            bool tryToolTip = false;

            // tryToolTip becomes true if the user setting enables GL description tooltips or a
            // grant code was found.
            if (ApplicationGlobal.UserApplicationSettings != null && ApplicationGlobal.UserApplicationSettings.ShowGLDescriptionToolTips)
            {
                tryToolTip = true;
            }

            if (!string.IsNullOrEmpty(grantCode))
            {
                tryToolTip = true;
            }

            // Rows at or past the new row are skipped. When the grid has no new row, NewRowIndex
            // is -1 and only the negative-row test applies.
            if (grid == null || e.RowIndex < 0 || (grid.NewRowIndex >= 0 && e.RowIndex >= grid.NewRowIndex))
            {
                return;
            }

            // For any column after the first, the request is dropped unless that column is a GL
            // number column or a multi-control column.
            if (e.ColumnIndex > 0 && 
                e.ColumnIndex < grid.Columns.Count &&
                !(grid.Columns[e.ColumnIndex] is DataGridViewGLNumberColumn) &&
                !(grid.Columns[e.ColumnIndex] is DataGridViewBMultiControlColumn))
            {
                return;
            }

            // No tooltip is shown while any cell of the grid is being edited.
            if (grid.EditingControl != null)
            {
                return;
            }

            string glNumber = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToType<string>();
            
            // The project segment is parsed from the cell's GL number using the database's
            // configured GL format.
            string project = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseProject(glNumber);

            // tryToolTip can only be false when grantCode is empty. So this returns only when the
            // setting is off, no grant code was found and the GL number has no project segment.
            if (!tryToolTip && string.IsNullOrEmpty(grantCode) && string.IsNullOrEmpty(project))
            {
                return;
            }

            // cutOverflow is true, so the rectangle covers only the visible part of the cell.
            Rectangle rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

            // Get the cell display rectangle, converted from the DataGridView-relative coordinates
            // to desktop (Screen) coordinates.
            rect = grid.RectangleToScreen(rect);

            // An empty ToolTipText stops the grid from showing its standard tooltip next to the
            // custom one.
            e.ToolTipText = string.Empty;
            string tip;

            // Both the Grant and Project fields are checked before showing the grant tool tip.
            if (!string.IsNullOrEmpty(grantCode) || !string.IsNullOrEmpty(project))
            {
                // The grant tooltip is used even when grantCode is empty, as long as a project
                // segment was parsed; for example, a GL number with a project and no grant code
                // still takes this branch.
                tip = glToolTip.GetGrantToolTipText(glNumber, grantCode);

                glToolTip.ShowGrantToolTip(tip, rect);
            }
            else
            {
                // Getting GL Comments for Balloon
                tip = glToolTip.GetGLDescriptionToolTip(glNumber);

                glToolTip.ShowGLDescriptionToolTip(tip, rect);
            }
        }

        #endregion Event Handlers
    }
}
