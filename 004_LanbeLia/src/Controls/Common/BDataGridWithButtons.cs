using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using System.Data;

using LanbeLia.Security;
using LanbeLia.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Carries a single cell's proposed value through validation. Handlers set cancel or abortEdit
    /// and may supply the message and the control to focus.
    /// </summary>
    public class ValidateInputArgs
    {
        public string columnName = string.Empty;
        public System.Data.DataRow row;
        public object proposedValue;
        public int gridRowIndex;
        public bool cancel;
        public bool displayErrorMessage = true;
        public bool suppressErrorBalloonTip;
        public bool abortEdit;
        public string errorMessage = string.Empty;
        public Control controlToFocusOnAbort;
    }
}
namespace LanbeLia.Controls.Common
{
    public partial class BDataGridWithButtons : BDataGridViewReadOnly
    {
        private bool _InstantDelete = true;

        private int originalAddEditXDifference;

        /// <summary>
        /// When set to true (default) it will actually remove items from the database on delete.
        /// </summary>
        [Description("When set to true (default) it will actually remove items from the database on delete.")]
        public bool InstantDelete
        {
            get { return _InstantDelete; }
            set
            {
                if (this._InstantDelete == value)
                    return;

                this._InstantDelete = value;
            }
        }

        private bool _AddEnabled = true;
        /// <summary>
        /// Indicates if the Add button is visible and the user is allowed to add rows
        /// </summary>
        [Description("Indicates if the Add button is visible and the user is allowed to add rows")]
        [DefaultValue(true)]
        public bool AddEnabled
        {
            get { return _AddEnabled; }
            set
            {
                if (this._AddEnabled == value)
                    return;

                _AddEnabled = value;
                this.btnAdd.Visible = value;
                MoveButtons();
            }
        }

        private bool _EditOnEnterAndDoubleClick = true;
        /// <summary>
        /// Determines if the Enter key and DoubleClick trigger Editing of a row
        /// </summary>
        [Description("Determines if the Enter key and DoubleClick trigger Editing of a row")]
        [DefaultValue(true)]
        public bool EditOnEnterAndDoubleClick
        {
            get { return _EditOnEnterAndDoubleClick; }
            set
            {
                if (this._EditOnEnterAndDoubleClick == value)
                    return;

                this._EditOnEnterAndDoubleClick = value;
            }
        }

        /// <summary>
        /// Fired when the Edit button is clicked or the selected row is doubleclicked or the Enter key is pressed
        /// </summary>
        public event EditClickEvent EditClick;
        /// <summary>
        /// Fired when the Add button is clicked
        /// </summary>
        public event AddClickEvent AddClick;
        /// <summary>
        /// Fired when the Delete button is clicked
        /// </summary>
        public event DeleteClickEvent DeleteClick;
        /// <summary>
        /// Fired when an actual row is being deleted.
        /// </summary>
        public event DeletingRowEvent DeletingRow;
        /// <summary>
        /// Fired when a row is committed as deleted
        /// </summary>
        public event DeleteRowCommittedEvent DeleteRowCommitted;
        /// <summary>
        /// Fired when the commands button is about to be enabled.  If the control wishes the forcibly disable it,
        /// unexpected behavior is likely to occur.  The primary reason to use this event is to enable a button if 
        /// it would otherwise be disabled (and you understand the unxpected behavior that will occur.)
        /// </summary>
        public event ButtonEnabledChangingEvent ButtonEnableChanging;

        public BDataGridWithButtons()
            : base()
        {
            InitializeComponent();
            this.btnEdit.Enabled = false;
            this.btnDelete.Enabled = false;
            this.originalAddEditXDifference = this.btnEdit.Location.X - this.btnAdd.Location.X;
        }
        /// <summary>
        /// Updates the Add, Edit, and Delete buttons to be enabled if the grid is eligible for editing.  Note: It's called automatically, but you may call it manually to update the states of the button when you 
        /// don't want to wait for the next (or any) event to occur.
        /// </summary>
        public void UpdateButtonEnabledStates()
        {
            bool haveSelectedRow = this.SelectedCells.Count != 0 || this.SelectedRows.Count != 0;
            bool addEnabled = !btnAdd.ReadOnly && this.Enabled;
            bool editEnabled = haveSelectedRow && !btnEdit.ReadOnly && this.Enabled;
            bool deleteEnabled = haveSelectedRow && !btnDelete.ReadOnly && this.Enabled;

            if (this.ButtonEnableChanging != null)
            {
                ButtonEnableChanging(btnAdd.Name, ref addEnabled);
                ButtonEnableChanging(btnEdit.Name, ref editEnabled);
                ButtonEnableChanging(btnDelete.Name, ref deleteEnabled);
            }

            if (this.btnAdd.Enabled != addEnabled)
                this.btnAdd.Enabled = addEnabled;

            if (this.btnEdit.Enabled != editEnabled)
                this.btnEdit.Enabled = editEnabled;

            if (this.btnDelete.Enabled != deleteEnabled)
                this.btnDelete.Enabled = deleteEnabled;
        }
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            // Skipped while the binding source has list-change notifications turned off, because
            // the selection is in flux during bulk updates.
            if (this.BindingSource.RaiseListChangedEvents == false)
                return;
            UpdateButtonEnabledStates();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.UpdateButtonEnabledStates();
        }

        /// <summary>
        /// With editing on Enter turned on, Return is consumed here so the grid doesn't also move
        /// to the next row.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.EditOnEnterAndDoubleClick && e.KeyCode == Keys.Return)
            {
                this.OnEditClick();
                e.Handled = true;
            }
            else
                base.OnKeyDown(e);
        }

        /// <summary>
        /// Only a double click on a real cell edits. Clicks on headers or empty space give a
        /// negative index and are ignored.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (this.EditOnEnterAndDoubleClick && this.SelectedRows.Count == 1)
            {
                System.Drawing.Point pt = Cursor.Position;
                pt = this.PointToClient(pt);

                DataGridView.HitTestInfo hti = this.HitTest(pt.X, pt.Y);
                if (hti.ColumnIndex >= 0 && hti.RowIndex >= 0)
                    this.OnEditClick();
            }

            base.OnDoubleClick(e);
        }

        #region Button Moving/Parenting
        /// <summary>
        /// The buttons are moved out of the grid into a surrounding container so they can sit above
        /// it. A TableLayoutPanel would treat them as cells of its own, so the buttons go to the
        /// first ancestor that is not one. If that ancestor doesn't exist yet, this waits for the
        /// panel to be parented.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.Parent != null)
            {
                if (this.Parent.GetType() == typeof(TableLayoutPanel) || this.Parent.GetType().IsSubclassOf(typeof(TableLayoutPanel)))
                {
                    Control p = this.Parent;
                    while (p != null)
                    {
                        // Walk up the parents until a control is reached that is not a TableLayoutPanel.
                        if (p.GetType() != typeof(TableLayoutPanel) && p.GetType().IsSubclassOf(typeof(TableLayoutPanel)) == false)
                            break;
                        p = p.Parent;
                    }

                    if (p == null)
                        // We want to wait until this DataGridView has been added to its parent TableLayoutPanel 
                        // and then the button's parent to the TLP's parent.
                        // otherwise, there will be a problem since we're parented to a TableLayoutPanel.
                        this.Parent.ParentChanged += new EventHandler(Parent_ParentChanged);
                }
                else
                    this.AddButtonsToParent(this.Parent);
            }
        }

        /// <summary>
        /// Unhooks itself first, then re-hooks on the topmost panel if that panel still has no
        /// parent, so each wait holds exactly one subscription.
        /// </summary>
        private void Parent_ParentChanged(object sender, EventArgs e)
        {
            (sender as Control).ParentChanged -= this.Parent_ParentChanged;
            Control p = this.Parent;

            if (p.GetType() == typeof(TableLayoutPanel) || p.GetType().IsSubclassOf(typeof(TableLayoutPanel)))
            {
                // See if this control is inside of multiple TableLayoutPanels.
                // Add them to the topmost TableLayoutPanel
                while (p != null)
                {
                    if (p.GetType() == typeof(TableLayoutPanel) || p.GetType().IsSubclassOf(typeof(TableLayoutPanel)))
                    {
                        if (p.Parent != null)
                            p = p.Parent;
                        else
                        {
                            // The current control has no parent, add an event handler until it does so we can add all the controls
                            // to their parent.
                            p.ParentChanged += new EventHandler(Parent_ParentChanged);
                            return;
                        }
                    }
                    else
                        break;
                }
            }

            this.AddButtonsToParent(p);
        }

        private void Buttons_Parent_Move(object sender, EventArgs e)
        {
            this.MoveButtons();
        }
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            MoveButtons();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.MoveButtons();
        }
        /// <summary>
        /// The buttons belong to another parent, so they don't inherit the grid's visibility and
        /// have to be synced by hand.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            this.btnAdd.Visible = this.btnEdit.Visible = this.btnDelete.Visible = base.Visible; ;

            base.OnVisibleChanged(e);
            if (this.Visible)
                this.MoveButtons();
        }

        /// <summary>
        /// Same TableLayoutPanel walk as OnParentChanged, but done at once. If the chain ends
        /// without a non-panel ancestor, the buttons stay where they are.
        /// </summary>
        protected void UpdateButtonsParent()
        {
            if (this.Parent != null)
            {
                // If this control's parent is a TableLayoutPanel we want to put the buttons in the parent
                // of the highest TLP.
                Control tlpParent = this.Parent;
                if (this.Parent.GetType() == typeof(TableLayoutPanel) || this.Parent.GetType().IsSubclassOf(typeof(TableLayoutPanel)))
                {
                    while (tlpParent != null)
                    {
                        if (tlpParent.GetType() != typeof(TableLayoutPanel) && tlpParent.GetType().IsSubclassOf(typeof(TableLayoutPanel)) == false)
                            // If we reach a control that is not a TableLayoutPanel, then
                            // consider tlpParent to be at the TableLayoutPanel that's the highest level that contains this grid.
                            break;
                        else
                            // We're still at a TableLayoutPanel, check to see if this TableLayoutPanel is inside of another one.
                            tlpParent = tlpParent.Parent;
                    }
                }
                if (tlpParent != null)
                    this.AddButtonsToParent(tlpParent);
            }
        }
        /// <summary>
        /// Positions the buttons just above the grid's top edge, 3 pixels clear of it. The
        /// positions are worked out in screen coordinates and converted into whatever control is
        /// the buttons' parent, because that parent may be several levels above the grid. For a
        /// grid at screen (100, 200) with 23-pixel buttons, Add sits at (100, 174), Edit at (147,
        /// 174), and Delete is right-aligned to the grid's width.
        /// </summary>
        protected virtual void MoveButtons()
        {
            int buttonOffset = 3;

            // Buttons with no parent yet, or still inside the grid while the grid sits in a
            // BTableLayoutPanel, get re-parented before they are placed.
            if (this.btnAdd.Parent == null)
                this.UpdateButtonsParent();
            // Force the parent of the buttons to be updated to the RootParent
            // when the buttons are still parented to this control (and not the root parent of this control)
            if (this.btnAdd.Parent == this && this.Parent != null && this.Parent is BTableLayoutPanel)
                this.UpdateButtonsParent();

            if (this.btnAdd.Parent != null)
            {
                System.Drawing.Point screenLocation = this.PointToScreen(new System.Drawing.Point(this.ClientRectangle.X, this.ClientRectangle.Y));

                System.Drawing.Point btnAddPoint = new System.Drawing.Point(screenLocation.X, screenLocation.Y - (buttonOffset + this.btnAdd.Height));
                System.Drawing.Point btnEditPoint = btnAddPoint;
                // When Add is hidden, Edit takes Add's spot instead of leaving a gap.
                if (this.AddEnabled)
                    btnEditPoint = new System.Drawing.Point(screenLocation.X + (this.btnAdd.Width + buttonOffset), screenLocation.Y - (buttonOffset + this.btnEdit.Height));
                System.Drawing.Point btnDeletePoint = new System.Drawing.Point(screenLocation.X + this.Size.Width - this.btnDelete.Width, screenLocation.Y - (buttonOffset + this.btnDelete.Height));

                // Convert from screen coords to the Parent's coordinates
                btnAddPoint = this.btnAdd.Parent.PointToClient(btnAddPoint);
                btnEditPoint = this.btnEdit.Parent.PointToClient(btnEditPoint);
                btnDeletePoint = this.btnDelete.Parent.PointToClient(btnDeletePoint);

                this.btnAdd.Location = btnAddPoint;
                this.btnEdit.Location = btnEditPoint;
                this.btnDelete.Location = btnDeletePoint;
                this.btnAdd.BringToFront();
                this.btnEdit.BringToFront();
                this.btnDelete.BringToFront();
            }
        }

        protected virtual void AddButtonsToParent(Control parent)
        {
            // Adds the buttons of this control to the parent passed in.
            parent.Controls.Add(btnAdd);
            parent.Controls.Add(btnEdit);
            parent.Controls.Add(btnDelete);
            btnAdd.BringToFront();
            btnEdit.BringToFront();
            btnDelete.BringToFront();
            parent.Move += new EventHandler(parent_Move);
        }
        #endregion Button Moving/Parenting

        /// <summary>
        /// Returns early when Add is hidden or access is denied. A subscriber can set Cancel, but
        /// nothing follows the event either way.
        /// </summary>
        protected virtual void OnAddClick()
        {
            if (this.AddEnabled == false)
                return;

            if (this.btnAdd.SecurityItem != null)
                if (SecurityManager.HasAccess(this.btnAdd.SecurityItem, true) == false)
                    return;


            if (this.AddClick != null)
            {
                CancelEventArgs e = new CancelEventArgs(false);
                this.AddClick(this, e);
                if (e.Cancel)
                     return;
            }
        }

        /// <summary>
        /// Does nothing without a subscriber or while Edit is disabled. Since the context menu and
        /// keyboard also reach this method, the button's state is the single gate.
        /// </summary>
        protected virtual void OnEditClick()
        {
            if (this.EditClick == null)
                return;

            if (!this.btnEdit.Enabled)
                return;

            if (this.btnEdit.SecurityItem != null)
                if (SecurityManager.HasAccess(this.btnEdit.SecurityItem, true) == false)
                    return;

            int rowIndex = SelectedGridRowIndex;
            DataRow dr = SelectedDataRow;

            this.EditClick(this, dr, rowIndex);
        }

        /// <summary>
        /// The order is access check, then the DeleteClick event (which can cancel), then the
        /// optional Yes/No prompt, then the transactional delete.
        /// </summary>
        protected virtual void OnDeleteClick()
        {
            if (this.btnDelete.SecurityItem != null)
                if (SecurityManager.HasAccess(this.btnDelete.SecurityItem, true) == false)
                    return;

            CancelEventArgs e = new CancelEventArgs();

            // This is the row we currently have focus on
            int selectedRowIndex = this.SelectedGridRowIndex;

            DataRow dr;
            // Without a bound table the row comes from the grid row's DataRowView. For any other
            // bound item it stays null.
            if (this.BoundDataTable != null)
                dr = SelectedDataRow;
            else if ((this.Rows[selectedRowIndex].DataBoundItem is DataRowView))
                dr = (this.Rows[selectedRowIndex].DataBoundItem as DataRowView).Row;
            else
                dr = null;

            if (this.DeleteClick != null)
            {
                this.DeleteClick(this, dr, selectedRowIndex, e);
                if (e.Cancel)
                    return;
            }

            if (this.DeletionPrompt)
            {
                DialogResult ans = UserInterface.BMessageBox.Show(DeletionDefaultText, DeletionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ans != DialogResult.Yes)
                    return;
            }

            this.OnDeletingRow(dr);
        }

        /// <summary>
        /// Runs the DeletingRow handlers and the database delete on one connection and one
        /// transaction, so a handler's own statements commit or roll back together with the record
        /// delete. A false return from a handler, or any exception, rolls back and nothing more
        /// happens.
        /// </summary>
        private void OnDeletingRow(DataRow row)
        {
            using (LorreviaConnection cn = new LorreviaConnection())
            {
                cn.Open();
                IDbTransaction trans = cn.BeginTransaction();
                try
                {
                    if (DeletingRow != null)
                        if (DeletingRow(this, row, cn, trans) == false)
                        {
                            trans.Rollback();
                            return;
                        }

                    if (this.InstantDelete)
                    {
                        if (this.BindingSet)
                        {
                            // The delete is keyed only by the bound table's primary key columns.
                            // Each column name maps to the row's current value; for a key of
                            // OrderId and LineNo the dictionary holds two entries, and a table
                            // with no primary key yields an empty dictionary.
                            DataTable dt = this.BoundDataTable;
                            Dictionary<string, object> columns = new Dictionary<string, object>();
                            foreach (DataColumn dc in dt.PrimaryKey)
                                columns.Add(dc.ColumnName, row[dc]);

                            // The database record is removed before row.Delete() marks the
                            // in-memory row. If DeleteRecord throws, the row stays undeleted in
                            // the grid and the transaction is rolled back.
                            DataTools.DeleteRecord(cn, trans, dt.TableName, columns);
                            row.Delete();
                        }
                    }
                    else
                        row.Delete();

                    trans.Commit();

                    // Raised only after a successful path, never after a rollback, so handlers can
                    // treat the row as gone.
                    if (DeleteRowCommitted != null)
                        DeleteRowCommitted(this, row);
                }
                catch (Exception e)
                {
                    trans.Rollback();
                    UserInterface.BMessageBoxWithDetails.Show("Error deleting record.", e);
                }
            }
        }

        /// <summary>
        /// Handler is removed on its first call, so only one parent move is followed.
        /// </summary>
        private void parent_Move(object sender, EventArgs e)
        {
            (sender as Control).Move -= new EventHandler(parent_Move);
            this.MoveButtons();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.OnDeleteClick();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.OnEditClick();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.OnAddClick();
        }


        /// <summary>
        /// A right click first moves the current cell under the cursor, so the menu acts on the row
        /// that was clicked. The menu items then copy the button states, which already include the
        /// security and selection checks.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Do a hit test on this grid and change the current cell if we've right-clicked on a cell.
            System.Drawing.Point pt = Cursor.Position;
            pt = this.PointToClient(pt);

            DataGridView.HitTestInfo hti = this.HitTest(pt.X, pt.Y);
            if (hti.ColumnIndex >= 0 && hti.RowIndex >= 0)
                this.CurrentCell = this.Rows[hti.RowIndex].Cells[hti.ColumnIndex];

            if (this.menuItemDelete.Enabled != this.btnDelete.Enabled)
                this.menuItemDelete.Enabled = this.btnDelete.Enabled;

            if (this.menuItemAdd.Enabled != this.btnAdd.Enabled)
                menuItemAdd.Enabled = this.btnAdd.Enabled;

            if (menuItemEdit.Enabled != this.btnEdit.Enabled)
                menuItemEdit.Enabled = this.btnEdit.Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches this control from the system preference-changed hook so the static
                // event does not keep it alive.
                MelveTor.Tools.UnhookSystemEventUserPreferenceChangedEvent.UnhookObjects(this);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
