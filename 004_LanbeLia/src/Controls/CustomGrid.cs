using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Timers;
using System.Windows.Forms;

using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Data.SqlClient;

using MelveTor;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;

namespace LanbeLia.Controls
{
	/// <summary>
    /// This class represents a custom grid.  It can be used in two different modes.
    /// 
    /// Mode 1:
    /// 
    /// The first mode is a basic grid that displays as many rows as there is room for.
    /// All the deleting and adding of new rows is up to the developer.  Filling this
    /// grid and saving the changes is done through the BindingSource which can be 
    /// bound to either an ADO.NET data source or an object list.
    /// 
    /// Mode 2:
    /// 
    /// The second mode locks the developer into this grid as a 'fetch profile'.
    /// This mode calls the database directly and can populate the entire grid by
    /// passing a dataset to the FillDataSet method.  From then on, saving and 
    /// deletion is managed by the grid itself.
    /// 
    /// As a general rule, you will want to use Mode 1 when you are storing objects
    /// inside your grid, and you will want to use Mode 2 when you are wanting to
    /// display a grid of data directly from the database.
    /// 
    /// This grid can display an unspecified amount of rows, and it will automatically
    /// create itself as rows are needed.  This is because we want this grid to display
    /// an entire table with every field for the user to modify.  After all, who wants
    /// to edit one row at a time?
    /// </summary>
    [DefaultEvent("CustomGridRowTypeRequested")]
    public partial class CustomGrid : BRALANORUserControl
	{
		#region Constructors

		/// <summary>
		/// Public constructor which initialized the components of the custom grid.
		/// </summary>
		public CustomGrid()
		{
			InitializeComponent();

			// Hide the panelTop and panelBottom initially. Only make them
			// visible when we know that we have something to put in them.
			this.panelTop.Visible = false;			
			this.panelBottom.Visible = false;
		}

		#endregion

		#region Variable Declarations

		/// <summary>
		/// This is our internal storage type for the property for which our
		/// type of grid row control to use in our grid. Used to create instances
		/// of our custom grid row.
		/// </summary>
		private System.Type _CustomGridRowType;

		/// <summary>
		/// This is our internal storage type for the property for which we may
		/// specify all the parameters for the constructor of our custom grid row.
		/// </summary>
		private object[] _RowConstructorParameters;

		/// <summary>
		/// This is used to store the eventual row height for grid row controls.
		/// </summary>
		private int rowHeight;

		/// <summary>
		/// This variable says whether or not the grid is adding a new row.
		/// </summary>
		private bool addingRow;

		/// <summary>
		/// An internal bool used to determine if the last row was added by 
		/// the user after filling out the second to last row. If so and they
		/// lose focus on the form without putting anything in the last row, this row
		/// will be deleted from the grid.
		/// </summary>
		private bool autoAddedLastRow;

        /// <summary>
        /// This is our internal storage BindingSource for holding row data.
        /// </summary>
        private BindingSource _BindingSource = new BindingSource();

        /// <summary>
        /// This is our internal storage variable for if this grid is enabled.
        /// </summary>
        private bool _Enabled = true;

        /// <summary>
        /// This is our internal storage variable for if a user is allowed to
        /// add a new row to this grid.
        /// </summary>
        private bool _AllowRowAddition = true;

        /// <summary>
        /// This is our internal storage variable for if a user is allowed to
        /// delete a row from this grid.
        /// </summary>
        private bool _AllowRowDeletion = true;

        /// <summary>
        /// This is our internal storage variable for if the grid is implicitly ending
        /// its edit on the selected row.
        /// </summary>
        private bool _ImplicitEndEdit = true;

        /// <summary>
        /// This is our internal storage variable for if the grid is automatically adding
        /// new rows.
        /// </summary>
        private bool _AutoAddNewRows = true;
        
        /// <summary>
        /// This number says how many displayed rows there are currently in
        /// the custom grid.
        /// </summary>
        public int DisplayedRowCount
		{
			get
			{
				int displayedRowCount = 0;

				foreach(Control control in panelRow.Controls)
				{
					// This counts visible row controls, not records. It is never more than the
					// number of rows that fit.
					if(control.Visible)
						displayedRowCount++;
				}
				
				return displayedRowCount;
			}
		}

        /// <summary>
        /// This number says what the total row count in this grid is (in memory).
        /// </summary>
        public int ActualRowCount
        {
            get
            {
                // This counts records in the bound list, and is 0 when no BindingSource is set.
                if (_BindingSource != null)
                    return _BindingSource.List.Count;
                return 0;
            }
        }

        /// <summary>
        /// This property tells us what the BindingSource for this CustomGrid is.
        /// Mode 1 should use off of this property and that alone.  It is implied
        /// that mode 2 will ignore this property and not supply this property
        /// with a BindingSource.  The FillDataSet method will assume a BindingSource
        /// and if it finds it not null, it may not call FillDataSet.  Mode 1 should
        /// always use a BindingSource, and mode 2 should never use a BindingSource.
        /// </summary>
        public BindingSource BindingSource
		{
			get
			{
				return this._BindingSource;
			}
			set
			{
				// Assigning the same instance does nothing. To show changes in the list, call
				// Refresh.
				if(this._BindingSource == value)
					return;

				this._BindingSource = value;
				RefreshRows();
			}
		}

        /// <summary>
        /// This property tells us what type of CustomGridRow custom control to use
        /// inside this custom grid.  The Type must derive from CustomGridRow or
        /// the custom grid won't accept this as a correct type.  The type may be specified
        /// in the constructor of the custom grid, or the custom grid may request this property's
        /// value by firing the OnCustomGridRowTypeRequested event, where the event handlers
        /// would return the proper type.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public System.Type CustomGridRowType
		{
			get
			{
				// The type is resolved lazily from CustomGridRowTypeRequested. If the handlers
				// return null, the event is raised again on every read.
				if(this._CustomGridRowType == null)
					this._CustomGridRowType = OnCustomGridRowTypeRequested(new HandledEventArgs());

				return this._CustomGridRowType;
			}
			set
			{
				if(this._CustomGridRowType == value)
					return;

				this._CustomGridRowType = value;
			}
		}

        /// <summary>
        /// This property gets or sets the value for if this user control is 
        /// enabled.
        /// </summary>
        public new bool Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				if(this._Enabled == value)
					return;

				this._Enabled = value;
				UpdateControlEnabling();
            }
		}

		/// <summary>
		/// This method loops through all the controls this grid holds and 
		/// sets them up to be enabled or not appropriately.
		/// </summary>
		private void UpdateControlEnabling()
		{
			// Before the grid has a parent this does nothing. CreateDestroyControls calls it again
			// once rows exist.
			if (this.Parent == null)
				return;

			FreezePainting(true);
			// The foreach casts every control in panelRow to CustomGridRow. Any other control
			// placed there throws InvalidCastException.
			foreach(CustomGridRow control in this.panelRow.Controls)
			{
				// Both row settings are changed between SuspendControlEnabling(true) and
				// SuspendControlEnabling(false). Keep any new per-row settings inside that pair.
				control.SuspendControlEnabling(true);
				control.Enabled = this.Enabled;
				control.AllowRowDeletion = this.AllowRowDeletion;
				control.SuspendControlEnabling(false);
			}

			this.llAddNewRow.Visible = (this.Enabled && this.AllowRowAddition);
			this.pbAddNewRow.Visible = (this.Enabled && this.AllowRowAddition);

			this.panelHeader.Enabled = this.Enabled;
			this.panelFooter.Enabled = this.Enabled;
			FreezePainting(false);
		}

        /// <summary>
        /// This property gets or sets the value for if this grid
        /// can allow the user to add new rows to the grid.
        /// </summary>
        public bool AllowRowAddition
		{
			get
			{
				return this._AllowRowAddition;
			}
			set
			{
				if(this._AllowRowAddition == value)
					return;

				this._AllowRowAddition = value;
				UpdateControlEnabling();
			}
		}

        /// <summary>
        /// This property gets or sets the value for if this grid
        /// can allow the user to delete rows from the grid.
        /// </summary>
        public bool AllowRowDeletion
		{
			get
			{
				return this._AllowRowDeletion;
			}
			set
			{
				if(this._AllowRowDeletion == value)
					return;

				this._AllowRowDeletion = value;
				UpdateControlEnabling();
			}
		}

        /// <summary>
        /// This property tells the grid what the header text should be for this Custom
        /// Grid.  The header will display above the grid just a few pixels.
        /// </summary>
        public string HeaderText
		{
			get
			{
				return this.groupPanelMain.HeaderText;
			}
			set
			{
				if(this.groupPanelMain.HeaderText == value)
					return;

				// panelMain moves only on a switch between empty and non-empty text, by one
				// FontHeight. Changing one non-empty text to another does not move it. A null
				// value counts as non-empty here.
				if(this.HeaderText != string.Empty && value == string.Empty)
				{
					this.panelMain.Location = new Point(this.panelMain.Location.X, this.panelMain.Location.Y - this.FontHeight);
					this.panelMain.Height = this.panelMain.Height + this.FontHeight;
					this.groupPanelMain.ShowHeader = false;
				}
				else if(this.HeaderText == string.Empty && value != string.Empty)
				{
					this.panelMain.Location = new Point(this.panelMain.Location.X, this.panelMain.Location.Y + this.FontHeight);
					this.panelMain.Height = this.panelMain.Height - this.FontHeight;
					this.groupPanelMain.ShowHeader = true;
				}

				this.groupPanelMain.HeaderText = value;
			}
		}

        /// <summary>
        /// This property will set the row constructor parameters if set to something
        /// other than null.  With variable parameters set, the row constructor will be
        /// constructing the row control with the parameter settings set in this property.
        /// </summary>
        public object[] RowConstructorParameters
		{
			get
			{
				return this._RowConstructorParameters;
			}
			set
			{
				if(this._RowConstructorParameters == value)
					return;

				this._RowConstructorParameters = value;
			}
		}

        /// <summary>
        /// This property returns the value for if the status bar panel is visible or not.
        /// </summary>
        public bool StatusPanelVisible
        {
            get
            {
                return this.panelStatus.Visible;
            }
            set
            {
                if (this.panelStatus.Visible == value)
                    return;

                this.panelStatus.Visible = value;

                // The main panel takes or gives back the status panel's height. The early return
                // above stops repeated sets from changing the height twice.
                if (!value)
                    this.panelMain.Height += this.panelStatus.Height;
                else
                    this.panelMain.Height -= this.panelStatus.Height;
            }
        }

        /// <summary>
        /// This bool returns the result for if we are either implicitly calling EndEdit
        /// when we lose focus of the current item in the object list, or if we trust that
        /// the developer who has bound this grid to a list that will implicitly call EndEdit
        /// upon losing focus of an item in the list.
        /// </summary>
        public bool ImplicitEndEdit
        {
            get
            {
                return this._ImplicitEndEdit;
            }
            set
            {
                if (this._ImplicitEndEdit == value)
                    return;

                this._ImplicitEndEdit = value;
            }
        }

        /// <summary>
        /// This bool returns the result for if we are either implicility adding new
        /// rows when the user does certain operations on the grid.  We may want to expose
        /// the functionality from starting on our own.
        /// </summary>
        public bool AutoAddNewRows
        {
            get
            {
                return this._AutoAddNewRows;
            }
            set
            {
                if (this._AutoAddNewRows == value)
                    return;

                this._AutoAddNewRows = value;
            }
        }

        #endregion

		#region Events and Event Handlers

		/// <summary>
		/// This event can be used by users of the class to create their own
		/// new grid row for the custom grid.  This gives you exhaustive control
		/// over the row being completely dynamic in nature.
		/// </summary>
		public event GenerateNewRowEvent GridRowRequested;

        /// <summary>
        /// This event is fired when this custom grid needs a new CustomGridRow type
        /// to business with.  The CustomGridRow type is generally known at design time.
        /// </summary>
        public event TypeRequestEventHandler CustomGridRowTypeRequested;

        /// <summary>
        /// This method is called when the grid is about to delete a row from the list
        /// of objects that the grid is bound to.
        /// </summary>
        public event CancelEventHandler ItemDeleting;

        /// <summary>
        /// This event is fired when the grid has finished deleting a row
        /// from the list of objects the grid is bound to.
        /// </summary>
        public event EventHandler ItemDeleted;

        /// <summary>
        /// This event is fired when the grid is about to add a new row to the list
        /// of objects that the grid is bound to.
        /// </summary>
        public event CancelEventHandler ItemAdding;

        /// <summary>
        /// This event is fired when a new row has been added to the grid and to the
        /// collection of objects that the grid is bound to.
        /// </summary>
        public event EventHandler ItemAdded;

        /// <summary>
        /// This event is fired when the vertical scrollbar on this grid is
        /// adjusted by the user.
        /// </summary>
        public event EventHandler ScrollValueChanged;

        /// <summary>
        /// This event is fired when the grid finishes binding its visible rows
        /// to the BindingSource.
        /// </summary>
        public event EventHandler BindingUpdated;

        /// <summary>
        /// This event is called when CustomGridRowType is set inside the grid.
        /// The event handler will be required to set the CustomGridRowType property
        /// of the CustomGrid to a type that responds to a CustomGridRow-derived object.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected Type OnCustomGridRowTypeRequested(HandledEventArgs e)
        {
            Type ret = null;
            if (this.CustomGridRowTypeRequested != null)
                foreach (TypeRequestEventHandler handler in this.CustomGridRowTypeRequested.GetInvocationList())
                {
                    ret = handler(this, e);
                    if (e.Handled) break;
                }
            return ret;
        }

        /// <summary>
        /// This method is called when the grid is about to delete a row from the list
        /// of objects that the grid is bound to.
        /// </summary>
        protected virtual void OnItemDeleting(object sender, CancelEventArgs e)
        {
            if (this.ItemDeleting != null)
                foreach (CancelEventHandler handler in this.ItemDeleting.GetInvocationList())
                {
                    handler(sender, e);
                    if (e.Cancel) break;
                }
        }

        /// <summary>
        /// This event is fired when the grid has finished deleting a row
        /// from the list of objects the grid is bound to.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemDeleted(object sender, EventArgs e)
        {
            if (this.ItemDeleted != null) this.ItemDeleted(sender, e);
        }

        /// <summary>
        /// This event is fired when the grid is about to add a new row to the 
        /// collection the grid is bound to.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemAdding(object sender, CancelEventArgs e)
        {
            if (this.ItemAdding != null)
                foreach (CancelEventHandler handler in this.ItemAdding.GetInvocationList())
                {
                    handler(sender, e);
                    if (e.Cancel) break;
                }
        }

        /// <summary>
        /// This event is fired when a new row has been added to the grid and to the
        /// collection of objects that the grid is bound to.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemAdded(object sender, EventArgs e)
        {
            if (this.ItemAdded != null) this.ItemAdded(sender, e);
        }

        /// <summary>
        /// This event is fired when the vertical scrollbar on this grid is
        /// adjusted by the user.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnScrollValueChanged(object sender, EventArgs e)
        {
            if (this.ScrollValueChanged != null) this.ScrollValueChanged(sender, e);
        }

        /// <summary>
        /// This event is raised when the BindingSource of this grid has been updated
        /// and changed to the new visible rows.
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnBindingUpdated(object sender, EventArgs e)
        {
            if (this.BindingUpdated != null) this.BindingUpdated(sender, e);
        }

		#endregion

		#region Overrides

		/// <summary>
		/// This method overrides the OnLoad method to be sure that proper methods
		/// get tied to the necessary events.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.EditModeChanged += new EditModeChangedEvent(CustomGrid_EditModeChanged);
			// This is the magic!  If it weren't for this line, the 
			// MouseWheel event for a grid wouldn't ever get called and
			// the user wouldn't be able to scroll.
			Application.AddMessageFilter(new ScrollWheelMessageFilter(this));
			
			// No matter what we do, since Row Type and Header Type are exposed to the forms
			// as properties, we want to be sure we execute these brackets first.  When we do,
			// these lines run those event handlers.
			if (!this.DesignMode)
			{
				Type requestedRowType = this.OnCustomGridRowTypeRequested(new HandledEventArgs());
				if (requestedRowType != null)
					this.CustomGridRowType = requestedRowType;

				// this line ensures the custom header/footer type is called, but we don't need to
				// do anything with it.				
				Form dummy = this.TopLevelBRALANORForm;
			}
		}

        /// <summary>
        /// This event is raised when EditMode changes for a grid.  If EditMode
        /// is set to false, if the user is not editing a row, but has clicked a row
        /// in the grid, that means that row that was selected needs to have EndEdit called
        /// so that if they just want to cancel their edit to a row, their changes persist.
        /// </summary>
        /// <param name="editMode"></param>
        private void CustomGrid_EditModeChanged(bool editMode)
        {
            if (!this._ImplicitEndEdit) return;

            if (editMode == false && this.BindingSource != null)
            {
                Control focused = ControlManager.GetFocusedControl();
                if (focused == null) return;
                int rowIndex = GetRowIndex(focused);
                // The focused control is mapped to its record by adding the scroll value to its
                // display index.
                rowIndex += this.vScrollBar.Value;

                if (rowIndex < 0 || rowIndex > this.BindingSource.List.Count - 1) return;

                object obj = this.BindingSource.List[rowIndex];
                if (obj == null) return;

                // EndEdit is called only on items implementing IEditableObject. Other items are
                // left as they are.
                if (obj.GetType().GetInterface("IEditableObject") != null) (obj as IEditableObject).EndEdit();
            }
        }

		/// <summary>
		/// This is the method that will do all the refreshing for the grid.
		/// </summary>
		public override void Refresh()
		{
			this.RefreshRows();
			base.Refresh();
		}

        /// <summary>
        /// This method is called when the mouse wheel is used on this grid, and will
        /// scroll the grid up or down.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // The wheel does nothing when every record already fits.
            if (!this.vScrollBar.Visible) return;
            if (!this.ParentForm.CanFocus) return;

            Rectangle bounds = this.RectangleToScreen(this.ClientRectangle);

            Point point;
            point = new Point();
            WindowsAPI.GetCursorPos(ref point);

            // The cursor must be strictly inside the grid's screen bounds. A cursor on the edge
            // pixels is ignored.
            if (point.X > bounds.X && point.X < bounds.X + bounds.Width
                && point.Y > bounds.Y && point.Y < bounds.Y + bounds.Height)
            {
                // Each wheel message moves one record whatever the size of Delta. A negative Delta
                // scrolls down.
                int newScrollValue = this.vScrollBar.Value + ((e.Delta < 0) ? 1 : -1);
                newScrollValue = Math.Max(0, newScrollValue);
                // The value is clamped to the same highest value that UpdateScrollBar uses.
                newScrollValue = Math.Min(newScrollValue, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1);

                this.vScrollBar.Value = newScrollValue;
            }
        }

        /// <summary>
        /// This event is fired when the panel is resized.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.Parent == null)
				return;

			FreezePainting(true);
			this.RefreshRows();
			FreezePainting(false);
		}

        /// <summary>
        /// This method will allow the grid to react to Ctrl+N being pushed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.N && e.Control == true)
                BMessageBox.Show("Message", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

            base.OnKeyDown(e);
        }

		#endregion

		#region Methods

        /// <summary>
        /// This method will loop through every CustomGridRow that this grid
        /// contains in its panelRow list of controls and will refresh those
        /// controls in the row with the data from the BindingSource record.
        /// </summary>
        private void RefreshRows()
        {
            // In the designer no rows are built.
            if (this.DesignMode) return;

            int totalRowCount = this.panelRow.Controls.Count;

            // The order matters. UpdateScrollBar sizes its page from the number of row controls,
            // so rows must be created or removed first. UpdateBindings reads the scroll value, so
            // it runs last.
            this.CreateDestroyControls();
            this.UpdateScrollBar();
            this.UpdateBindings();

            if (this._BindingSource != null && this._BindingSource.List != null)
            {
                this.labelRowCount.Text = "Row Count: " + this._BindingSource.List.Count.ToString();
                this.labelRowCount.Refresh();
            }

            this.RefreshHeaderAndFooter();
        }

        /// <summary>
        /// This method creates or removes row controls so that the grid holds as many
        /// rows as there is room for in the row panel.
        /// </summary>
        private void CreateDestroyControls()
        {
            int panelHeight = this.panelRow.Height;

            // The height is measured once and cached. Nothing shown here resets rowHeight, so a
            // later change of row type keeps the first height.
            if (this.rowHeight == 0)
                this.rowHeight = GetRowHeight();

            // Without a row type no row controls are created, and the grid stays empty.
            if (this.rowHeight == 0)
                return;

            if (this._BindingSource == null || this._BindingSource.List == null)
                return;

            // Integer division, so a partial row at the bottom is never created. Example: a 188
            // pixel panel with 25 pixel rows gives 7 rows.
            int neededRowCount = panelHeight / this.rowHeight;
            int currentRowCount = this.panelRow.Controls.Count;

            if (neededRowCount > currentRowCount)
            {
                FreezePainting(true);
                for (int i = currentRowCount; i < neededRowCount; i++)
                {
                    CustomGridRow row = this.CreateNewRow();
                    row.Visible = false;
                    row.Width = this.panelRow.Width;
                    // Rows are positioned absolutely at i times their own height, not docked. This
                    // assumes every row is as tall as the measured rowHeight.
                    row.Location = new Point(0, i * row.Height);
                    row.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    row.DeleteClick += new EventHandler(row_DeleteClick);
                    this.panelRow.Controls.Add(row);
                }
                FreezePainting(false);
            }
            else if (neededRowCount < currentRowCount)
            {
                FreezePainting(true);
                // Rows are removed from the end, so the rows that remain keep display indexes 0 to
                // n-1 and their matching Names.
                for (int i = currentRowCount - 1; i >= neededRowCount; i--)
                {
                    this.panelRow.Controls.RemoveAt(i);
                }
                FreezePainting(false);
            }

            UpdateControlEnabling();
            ControlManager.SetDefaultUpdateMethod(this);
            ShowHideControls();
        }

        /// <summary>
        /// This method names every row control after its display index and shows only
        /// as many rows as there are records to display.
        /// </summary>
        private void ShowHideControls()
        {
            int rowControlCount = this.panelRow.Controls.Count;
            int shownRowCount = 0;

            if (this._BindingSource != null && this._BindingSource.List != null)
                shownRowCount = Math.Min(rowControlCount, this._BindingSource.List.Count);

            // The first min(row controls, records) rows are shown and the rest are hidden. Refresh
            // is called only when visibility actually changes.
            for (int i = 0; i < shownRowCount; i++)
            {
                // Each row control's Name is set to its display index as a string, and GetRowIndex
                // and GetActualRowIndex parse that Name back with int.TryParse. Renaming rows in
                // any other way breaks focus tracking, deletion and auto-add.
                this.panelRow.Controls[i].Name = i.ToString();
                this.panelRow.Controls[i].TabIndex = i;
                if (!this.panelRow.Controls[i].Visible)
                {
                    this.panelRow.Controls[i].Visible = true;
                    this.panelRow.Controls[i].Refresh();
                }
            }

            for (int i = shownRowCount; i < rowControlCount; i++)
            {
                this.panelRow.Controls[i].Name = i.ToString();
                this.panelRow.Controls[i].TabIndex = i;
                if (this.panelRow.Controls[i].Visible)
                {
                    this.panelRow.Controls[i].Visible = false;
                    this.panelRow.Controls[i].Refresh();
                }
            }
        }

        /// <summary>
        /// This method measures the height of a row control by creating a temporary
        /// row inside the row panel.
        /// </summary>
        /// <returns></returns>
        private int GetRowHeight()
        {
            if (this.CustomGridRowType == null) return 0;

            CustomGridRow row = this.CreateNewRow();
            row.Dock = DockStyle.Top;

            FreezePainting(true);
            // The row is measured while it sits in panelRow, as the real rows will.
            this.panelRow.Controls.Add(row);
            int height = row.Height;
            // Clear removes everything in panelRow. This is reached only while panelRow holds no
            // rows, because rows are created only after a nonzero height is cached.
            this.panelRow.Controls.Clear();
            FreezePainting(false);

            return height;
        }

        /// <summary>
        /// This method creates a new row control, either through the GridRowRequested
        /// event or from the CustomGridRowType.
        /// </summary>
        /// <returns></returns>
        private CustomGridRow CreateNewRow()
        {
            CustomGridRow row = null;
            row = OnCreateNewRowRequested(row);

            if (row == null)
                return CreateNewRowControl();

            return row;
        }

        /// <summary>
        /// This method fires the GridRowRequested event so that users of the class
        /// may supply their own row control.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private CustomGridRow OnCreateNewRowRequested(CustomGridRow row)
        {
            if (this.GridRowRequested != null)
                row = this.GridRowRequested();

            return row;
        }

        /// <summary>
        /// This method creates an instance of the CustomGridRowType, using the
        /// RowConstructorParameters if they were set.
        /// </summary>
        /// <returns></returns>
        private CustomGridRow CreateNewRowControl()
        {
            if (this.CustomGridRowType == null) return null;

            CustomGridRow row;
            if (this._RowConstructorParameters != null)
                row = Activator.CreateInstance(this.CustomGridRowType, this._RowConstructorParameters) as CustomGridRow;
            else
                row = Activator.CreateInstance(this.CustomGridRowType) as CustomGridRow;

            row.ParentGrid = this;
            return row;
        }

        /// <summary>
        /// This method binds every visible row control to its record in the BindingSource
        /// and updates the row range label.
        /// </summary>
        private void UpdateBindings()
        {
            if (this.DesignMode) return;

            bool bindingUpdated = false;
            int shownRowCount = 0;
            string rangeFormat;

            for (int i = 0; i < this.panelRow.Controls.Count; i++)
            {
                CustomGridRow row = this.panelRow.Controls[i] as CustomGridRow;
                if (row.Visible)
                {
                    shownRowCount++;
                    try
                    {
                        row.BindingSource.DataSource = this._BindingSource.List;
                        // Every row has its own BindingSource over the shared list. Its Position
                        // is the display index plus the scroll offset. Example: scroll value 13
                        // and display index 2 bind record 15.
                        row.BindingSource.Position = i + ((this.vScrollBar.Visible) ? this.vScrollBar.Value : 0);
                        row.BindingSource.ResetBindings(false);
                        row.RefreshControls();
                        bindingUpdated = true;
                    }
                    catch
                    {
                        // Any exception while binding ends the update. The range label is then
                        // left as it was, and BindingUpdated is not raised.
                        return;
                    }
                }
            }

            rangeFormat = "Rows from {0} to {1}";
            shownRowCount += this.vScrollBar.Value;
            // The first number is the scroll value plus one, and the last is the visible row count
            // plus the scroll value. Example: 7 visible rows at value 13 give "Rows from 14 to
            // 20". An empty list gives "Rows from 0 to 0".
            this.labelRowRange.Text = string.Format(rangeFormat, (shownRowCount > 0) ? this.vScrollBar.Value + 1 : 0, shownRowCount);
            this.labelRowRange.Refresh();

            if (bindingUpdated)
                this.OnBindingUpdated(this, EventArgs.Empty);
        }

        /// <summary>
        /// This method shows the scrollbar when there are more records than row controls,
        /// and sets its range accordingly.
        /// </summary>
        private void UpdateScrollBar()
        {
            if (this.DesignMode) return;

            if (this._BindingSource == null || this._BindingSource.List == null)
            {
                this.vScrollBar.Visible = false;
                return;
            }

            if (this._BindingSource.List.Count > this.panelRow.Controls.Count)
            {
                // A page is one row control per record, so the thumb spans all the row controls.
                // Example: 20 records and 7 row controls give LargeChange 7 and Maximum 19. The
                // highest value a user can reach is then 19 - 7 + 1 = 13, which shows records 13
                // to 19.
                this.vScrollBar.LargeChange = this.panelRow.Controls.Count;
                this.vScrollBar.Maximum = this._BindingSource.List.Count - 1;
                // This clamps the current value to that highest value, so after records are
                // deleted the last page stays full instead of showing empty rows. With 20 records
                // on 7 rows, a value of 13 stays 13; after dropping to 15 records it becomes 15 -
                // 1 - 7 + 1 = 8.
                this.vScrollBar.Value = Math.Min(this.vScrollBar.Value, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1);
                this.vScrollBar.Visible = true;
                return;
            }

            this.vScrollBar.Visible = false;
            // Value is reset to 0 whenever the bar is hidden. DeleteRow and
            // CustomGrid_EditModeChanged add vScrollBar.Value to a display index without checking
            // Visible, so this reset keeps their record index equal to the display index.
            this.vScrollBar.Value = 0;
        }

        /// <summary>
        /// This method returns the control for the row with the specified row index.  If the row index given
        /// is greater than the number of displayed rows, then null is returned.
        /// </summary>
        /// <param name="displayIndex"></param>
        /// <returns></returns>
        public CustomGridRow GetRowControl(int displayIndex)
        {
            // The bound is all row controls, hidden ones included. A negative index throws from
            // the collection indexer.
            if (displayIndex >= this.panelRow.Controls.Count) return null;

            return this.panelRow.Controls[displayIndex] as CustomGridRow;
        }

        /// <summary>
        /// This method returns the CustomGridRow controls being displayed to the user.
        /// </summary>
        /// <returns></returns>
        public CustomGridRow[] GetRowControls()
        {
            List<CustomGridRow> rows = new List<CustomGridRow>();

            for (int i = 0; i < this.panelRow.Controls.Count; i++)
            {
                rows.Add(this.panelRow.Controls[i] as CustomGridRow);
            }
            return rows.ToArray();
        }

        /// <summary>
        /// This method clears all rows from the grid and the underlying collection that the grid
        /// is bound to.
        /// </summary>
        public void ClearAllRows()
        {
            // Records are removed from the end, so RemoveAt never shifts a record not yet visited.
            // A cancel returns at once. Records already removed stay removed, and RefreshRows is
            // skipped.
            for (int i = this.BindingSource.List.Count - 1; i >= 0; i--)
            {
                object obj = this.BindingSource.List[i];

                CancelEventArgs cEvent = new CancelEventArgs();
                this.OnItemDeleting(obj, cEvent);
                if (cEvent.Cancel) return;

                this.BindingSource.RemoveAt(i);

                this.OnItemDeleted(obj, new EventArgs());
            }
            this.RefreshRows();
        }

        /// <summary>
        /// This method will add a new row to this grid after firing the 
        /// ItemAdding event.  The user can cancel the adding of the row inside
        /// an event handler of the ItemAdding event.
        /// </summary>
        public void AddNewRow()
        {
            // If we are not allowed to add rows, don't let this method be called.
            if (!this.AllowRowAddition) return;

            if (this.CustomGridRowType == null) return;

            // Before adding a new row, set the parent RecordControl object to edit mode if it
            // isn't already.  The method available in the Parent will deal with if this is a
            // record control with its corresponding RecordControl record.
            Control parentControl = this;
            Type controlType = parentControl.GetType();
            // An ancestor that is a RecordControl or derives from it matches.
            while (!typeof(RecordControl).IsAssignableFrom(controlType))
            {
                if (parentControl.Parent != null)
                {
                    parentControl = parentControl.Parent;
                    controlType = parentControl.GetType();
                }
                else
                    break;
            }

            if (typeof(RecordControl).IsAssignableFrom(controlType) && parentControl != null)
                (parentControl as RecordControl).RecordEditMode = RecordEditMode.Edit;

            // Here's the real auto-magic.  By adding this item
            // to the List of items, it automatically gets shown
            // on the screen.
            this.addingRow = true;
            // addingRow is set before AddNew so the focus handler ignores the focus changes caused
            // by adding. AddNew runs before ItemAdding, so handlers already see the new item in
            // the list.
            object newItem = this._BindingSource.AddNew();

            // Fire the ItemAdding event for the collection.
            CancelEventArgs cEvent = new CancelEventArgs();
            this.OnItemAdding(newItem, cEvent);

            if (cEvent.Cancel)
            {
                // On cancel the new item is removed and addingRow is cleared, leaving the list as
                // it was before the call.
                this._BindingSource.Remove(newItem);
                this.addingRow = false;
                return;
            }

            // Now we have to refresh all the rows so that
            // controls can be created if necessary and the values bound.
            this.FreezePainting(true);
            this.RefreshRows();
            this.FreezePainting(false);

            // Now, scroll to the last row and focus it.
            this.ScrollToItem(newItem,true);

            this.OnItemAdded(newItem, new EventArgs());
            this.addingRow = false;
        }

        public void RefreshHeaderAndFooter()
        {
            // Refresh the header and footer controls if there are any.
            if (this.panelHeader.Controls.Count > 0)
            {
                this.panelHeader.Controls[0].Refresh();
            }
            if (this.panelFooter.Controls.Count > 0)
            {
                this.panelFooter.Controls[0].Refresh();
            }
        }

        /// <summary>
        /// This method sets the header control to the specified control, and resizes the grid control
        /// so that the panelHeader is big enough to show the control with the Dock property
        /// set to Fill.
        /// </summary>
        /// <param name="control"></param>
        public void SetHeaderControl(Control control)
        {
            this.panelHeader.Controls.Clear();
            // The panel height is taken from the control before it is set to Dock.Fill. After that
            // its height follows the panel.
            this.panelTop.Height = control.Height;
            control.Dock = DockStyle.Fill;
            this.panelHeader.Controls.Add(control);
            control.BackColor = Color.Transparent;
            this.panelTop.Visible = true;

            // Rows are refreshed only when something is already shown or bound.
            if (this.panelRow.Controls.Count > 0 || this._BindingSource.List.Count > 0)
                this.RefreshRows();
        }

        /// <summary>
        /// This method clears control passed in from the panelHeader control,
        /// and hides the panel.
        /// </summary>
        /// <param name="control"></param>
        public void ClearHeaderControl(Control control)
        {
            this.panelHeader.Controls.Clear();
            this.panelTop.Visible = false;

            this.RefreshRows();
        }

        /// <summary>
        /// This method sets the header control and footer control to the specified controls,
        /// and resizes the grid control so that the panelHeader and panelFooter controls are
        /// both big enough to show the controls with the Dock property set to Fill.
        /// </summary>
        /// <param name="headerControl"></param>
        /// <param name="footerControl"></param>
        public void SetHeaderAndFooterControl(Control headerControl, Control footerControl)
        {
            this.panelHeader.Controls.Clear();
            this.panelFooter.Controls.Clear();

            // Same sizing rule as SetHeaderControl, applied to the footer first and then the
            // header.
            this.panelBottom.Height = footerControl.Height;
            footerControl.Dock = DockStyle.Fill;
            this.panelFooter.Controls.Add(footerControl);
            footerControl.BackColor = Color.Transparent;
            this.panelBottom.Visible = true;

            this.panelTop.Height = headerControl.Height;
            headerControl.Dock = DockStyle.Fill;
            this.panelHeader.Controls.Add(headerControl);
            headerControl.BackColor = Color.Transparent;
            this.panelTop.Visible = true;

            this.RefreshRows();
        }

        /// <summary>
        /// This method sets the footer control to the specified control, and resizes the grid control,
        /// so that the panelFooter is big enough to show the control with the Dock property
        /// set to Fill.
        /// </summary>
        /// <param name="control"></param>
        public void SetFooterControl(Control control)
        {
            this.panelFooter.Controls.Clear();

            this.panelBottom.Height = control.Height;
            control.Dock = DockStyle.Fill;
            this.panelFooter.Controls.Add(control);
            control.BackColor = Color.Transparent;
            this.panelBottom.Visible = true;

            this.RefreshRows();
        }

        /// <summary>
        /// This method clears control passed in from the panelFooter control,
        /// and hides the panel.
        /// </summary>
        /// <param name="control"></param>
        public void ClearFooterControl(Control control)
        {
            this.panelFooter.Controls.Clear();
            this.panelBottom.Visible = false;

            this.RefreshRows();
        }

        /// <summary>
        /// This method determines if this sub-control is being used inside a record control.
        /// If so, it returns false only when that parent control is set to view mode.  If this
        /// control was not used inside a record control, it will return true.
        /// </summary>
        /// <returns></returns>
        private bool ParentSetToEditMode()
        {
            // Find the parent RecordControl object, if there is one.
            Control parentControl = this;
            Type controlType = parentControl.GetType();
            // The same walk as AddNewRow. Without a RecordControl ancestor the grid
            // counts as editable.
            while (!typeof(RecordControl).IsAssignableFrom(controlType))
            {
                if (parentControl.Parent != null)
                {
                    parentControl = parentControl.Parent;
                    controlType = parentControl.GetType();
                }
                else
                    break;
            }

            if (typeof(RecordControl).IsAssignableFrom(controlType) && parentControl != null && ((parentControl as RecordControl).RecordEditMode == RecordEditMode.View)) return false;
            return true;
        }

        /// <summary>
        /// This method scrolls to an item inside the underlying BindingSource in this grid.
        /// If the item being scrolled to is the last item in the list, as in 'the row is being added', don't focus
        /// it.  This will ensure that the AddNewRow method will focus the correct part of the grid.  Otherwise
        /// the row will be scrolled to and it will be focused.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="focus"></param>
        /// <returns></returns>
        public Control ScrollToItem(object item, bool focus)
        {
            // With duplicate entries IndexOf finds the first one, so the grid scrolls to that
            // occurrence.
            if (!this._BindingSource.List.Contains(item))
                throw new ArgumentException("Item does not exist in the collection");

            // Get the index of the item in the list.
            int index = this._BindingSource.List.IndexOf(item);

            // Get the index of the row they are trying to index that we have in the BindingSource control collection, so that
            // we can get the control we need back and then return it.
            return this.ScrollToRow(index, focus);
        }

        /// <summary>
        /// This method scrolls to row in the grid, and focuses it if the user requests it.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="focus"></param>
        /// <returns></returns>
        public Control ScrollToRow(int rowIndex, bool focus)
        {
            // An empty list always throws here.
            if (rowIndex < 0 || rowIndex > this._BindingSource.List.Count - 1)
                throw new ArgumentOutOfRangeException("Row at rowIndex " + rowIndex.ToString() + " does not exist.");

            // Now, we certainly need to SCROLL to this location in the UI.  
            // Make sure we don't AV for not having a scrollbar.
            int scrollbarValue = 0;
            if (this.vScrollBar.Visible)
                scrollbarValue = Math.Max(0, Math.Min(rowIndex, rowIndex - (this.vScrollBar.LargeChange - 1)));
            
            // Set the new scroll-bar value.  
            this.vScrollBar.Value = scrollbarValue;

            // rIndex is the display position of the record. When the bar is hidden it equals
            // rowIndex, because scrollbarValue stays 0.
            int rIndex = rowIndex - scrollbarValue;
            
            // Focus the node
            if (focus && rIndex < this.panelRow.Controls.Count)
                this.panelRow.Controls[rIndex].Focus();

            if (rIndex < this.panelRow.Controls.Count)
                return this.panelRow.Controls[rIndex];

            return null;
        }

        /// <summary>
        /// Internal usage method to get the absolute row index from a SubControl reference to 
        /// a row in a CustomGridRow.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        internal int GetActualRowIndex(Control control)
        {
            // With no row type this returns 0, which cannot be told apart from the first row.
            if (this.CustomGridRowType == null) return 0;

            Control c = control;
            int rowIndex;
            // The loop climbs to the nearest ancestor whose exact type is CustomGridRowType. If
            // there is none, it stops at the top control, whose Name usually fails to parse, and
            // -1 is returned.
            while (c.GetType() != this.CustomGridRowType && c.Parent != null)
            {
                c = c.Parent;
            }

            if (int.TryParse(c.Name, out rowIndex))
            {
                // The offset is added only while the scroll bar is visible, unlike DeleteRow,
                // which always adds it.
                return rowIndex + ((this.vScrollBar.Visible) ? this.vScrollBar.Value : 0);
            }
            else
                return -1;
        }

        /// <summary>
        /// Internal usage method to get the row index from a SubControl reference to 
        /// a row in a CustomGridRow.  This row index will be 0 based, meaning that if this 
        /// sub control (Control) is in the first row of visible rows, it will have a row index of 0.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        internal int GetRowIndex(Control control)
        {
            if (this.CustomGridRowType == null) return 0;

            Control c = control;
            int rowIndex;
            while (c.GetType() != this.CustomGridRowType && c.Parent != null)
            {
                c = c.Parent;
            }

            if (int.TryParse(c.Name, out rowIndex))
            {
                return rowIndex;
            }
            else
                return -1;
        }

        #endregion

        #region Generic Event Handling

        /// <summary>
        /// This method updates the binding sources to make sure they respond to a new
        /// visible row area in the grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling only rebinds the existing row controls to new positions. No controls are
            // created or removed.
            UpdateBindings();
            this.OnScrollValueChanged(this, e);
        }

        /// <summary>
        /// This method clicks the AddNewRow method in this service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llAddNewRow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.AddNewRow();
            // A row added by the link must not be removed automatically when it is left empty.
            this.autoAddedLastRow = false;
        }

        /// <summary>
        /// Deletes a row from the grid given the row to delete or its row index.
        /// </summary>
        private void DeleteRow(CustomGridRow row)
        {
            // Get the object from the row.
            object obj = row.BindingSource.Current;

            CancelEventArgs cEvent = new CancelEventArgs();
            this.OnItemDeleting(obj, cEvent);
            if (cEvent.Cancel) return;

            // Before we refresh the rows, we need to find the record in the BindingSource to delete.
            int rowIndex = GetRowIndex(row);
            // This relies on Value being 0 whenever the bar is hidden.
            rowIndex += this.vScrollBar.Value;

            // This bit of logic is because we may have added a new row which may have shifted the 
            // corresponding index in the List which is one off from what the index is in the row list.
            if (rowIndex < this._BindingSource.List.Count)
            {
                this._BindingSource.RemoveAt(rowIndex);

                this.RefreshRows();

                this.OnItemDeleted(obj, new EventArgs());
            }
        }

        /// <summary>
        /// This method will delete the row from the grid and the underlying BindingSource collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void row_DeleteClick(object sender, EventArgs e)
        {
            CustomGridRow row = sender as CustomGridRow;
            this.DeleteRow(row);
        }

        private bool CheckRowControlsEqualHelper(Control left, Control right)
        {
            // Two BLabels always count as equal whatever their text, so labels never mark a row as
            // changed.
            if (left.GetType() == typeof(BLabel) && right.GetType() == typeof(BLabel))
                return true;

            // Children are compared by index, so both rows must build their controls in the same
            // order. A different child count means not equal.
            if (left.Controls.Count != right.Controls.Count)
                return false;

            // Leaf controls are compared by Text only.
            if (left.Controls == null || left.Controls.Count == 0)
                return left.Text == right.Text;

            bool ret = false;
            for (int i = 0; i < left.Controls.Count; i++)
            {
                ret = CheckRowControlsEqualHelper(left.Controls[i], right.Controls[i]);
                if (!ret) return false;
            }
            return true;
        }

        private bool CheckRowControlsEqual(Control left, Control right)
        {
            // Both sides climb to the row control. A template row passed in directly is already at
            // that level. Without a row type the rows never count as equal.
            if (this.CustomGridRowType != null)
            {
                while (left.GetType() != this.CustomGridRowType && left.Parent != null) left = left.Parent;
                while (right.GetType() != this.CustomGridRowType && right.Parent != null) right = right.Parent;

                return CheckRowControlsEqualHelper(left, right);
            }
            else
                return false;
        }

        #endregion

        #region Grid Focus Event Handling

        /// <summary>
        /// This method observes when the focus changes in the grid.
        /// </summary>
        /// <param name="gainedFocus"></param>
        /// <param name="lostFocus"></param>
        private void CustomGrid_BRALANORGridFocusEvent(Control gainedFocus, Control lostFocus)
        {
            // Don't even bother if we are in the middle of adding
            // a new row.
            if (this.addingRow) return;
            if (!this.AutoAddNewRows) return;

            int lastIndex = GetActualRowIndex(lostFocus);
            int currentIndex = GetActualRowIndex(gainedFocus);
            // If they are on the same row, don't bother.
            if (currentIndex == lastIndex) return;

            // Focus moving onto buttonNewRowShortcut triggers the check. A fresh row from
            // CreateNewRow is compared with the row just left, and a new row is added only if the
            // left row differs and the parent record is not in view mode.
            if (gainedFocus.Name == "buttonNewRowShortcut")
            {
                CustomGridRow row = this.CreateNewRow();
                // The template row is used only for comparison, so it is detached from the grid.
                row.ParentGrid = null;

                // Determine if the row being lost differs from a new empty row.
                // If so, add a new row after it.
                bool equal = CheckRowControlsEqual(lostFocus, row);
                if (!equal && ParentSetToEditMode())
                {
                    this.AddNewRow();
                    this.autoAddedLastRow = true;
                }
            }
            else
            {
                // Don't do anything if the grid only holds one row.
                if (this.ActualRowCount == 1) return;

                // We can't touch anything else unless
                // we set autoAddedLastRow to true.
                if (!this.autoAddedLastRow) return;

                // Only act if the row losing focus is the last row.
                if ((lastIndex + 1) == this.ActualRowCount)
                {
                    CustomGridRow row = this.CreateNewRow();
                    row.ParentGrid = null;

                    bool equal = CheckRowControlsEqual(lostFocus, row);

                    if (equal)
                    {
                        // Delete the row.
                        int lastRowIndex = GetRowIndex(lostFocus);
                        CustomGridRow lastRow = this.panelRow.Controls[lastRowIndex] as CustomGridRow;

                        Type rowType = lastRow.GetType();

                        this.DeleteRow(lastRow);

                        // Focus is restored only when gainedFocus maps to a record index above 0.
                        // GetActualRowIndex gives -1 outside any row.
                        if (currentIndex > 0)
                            gainedFocus.Focus();
                    }
                }
            }
        }

        #endregion

        #region Arrow Key Event Handling

        /// <summary>
        /// This method observes when an arrow key is down and then checks to see if scrolling needs to happen, or if
        /// a row needs to be added to the grid automatically.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="keyCode"></param>
        private void CustomGrid_BRALANORGridArrowKeyPress(Control control, Keys keyCode, ref bool Handled)
        {
            int rowCount = this.panelRow.Controls.Count;
            int rowIndex = GetRowIndex(control);
            int actualRowIndex = GetActualRowIndex(control);

            // Down on the bottom visible row scrolls by one record. At the end of the list the
            // value cannot grow, so Handled stays false and the auto-add check below can still
            // run.
            if ((keyCode == Keys.Down) && this.vScrollBar.Visible && rowIndex == (rowCount - 1))
            {
                int newScrollValue = this.vScrollBar.Value + 1;
                newScrollValue = Math.Max(0, newScrollValue);
                newScrollValue = Math.Min(newScrollValue, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1);
                if (newScrollValue > this.vScrollBar.Value)
                {
                    this.vScrollBar.Value = newScrollValue;
                    Handled = true;
                }
            }

            if ((keyCode == Keys.Down) || (keyCode == Keys.Return))
            {
                if (!this.AutoAddNewRows) return;

                bool executeKeyHandler = (keyCode == Keys.Down);

                // Return counts only on the control whose name matches LastControl, compared
                // case-insensitively. LastControl is read from the first row, so every row is
                // taken to report the same name.
                if ((keyCode == Keys.Return) && (this.panelRow.Controls.Count > 0))
                {
                    CustomGridRow row = this.panelRow.Controls[0] as CustomGridRow;
                    if (row.LastControl.ToLower() == control.Name.ToLower())
                    {
                        executeKeyHandler = true;
                    }
                }

                // Auto-add happens only from the row holding the last record. That row must differ
                // from a fresh row, and the parent must not be in view mode.
                if (executeKeyHandler && (actualRowIndex + 1) ==this.ActualRowCount)
                {
                    CustomGridRow row = this.CreateNewRow();
                    row.ParentGrid = null;

                    bool equal = CheckRowControlsEqual(control, row);

                    if (!equal && this.ParentSetToEditMode())
                    {
                        this.AddNewRow();
                        this.autoAddedLastRow = true;
                        Handled = true;
                        return;
                    }
                }
            }
            else if (keyCode == Keys.Up && rowIndex == 0 && this.vScrollBar.Visible)
            {
                // Up on the top visible row scrolls back by one record, and not past 0.
                int newScrollValue = this.vScrollBar.Value - 1;
                newScrollValue = Math.Max(0, newScrollValue);
                newScrollValue = Math.Min(newScrollValue, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1);
                if (newScrollValue < this.vScrollBar.Value)
                {
                    this.vScrollBar.Value = newScrollValue;
                    Handled = true;
                }
            }

        }

        #endregion

        #region Grid Counting

        private void FindTotalCustomGridsDisplayed(Control control, ref int numberOfGrids)
        {
            foreach (Control subcontrol in control.Controls)
            {
                // Counting stops once more than one grid is found, because only "exactly one"
                // matters. The search does not descend into a CustomGrid.
                if (numberOfGrids > 1) return;

                if (subcontrol is CustomGrid)
                    numberOfGrids++;
                else if (subcontrol.Controls.Count > 0)
                    FindTotalCustomGridsDisplayed(subcontrol, ref numberOfGrids);
            }
        }

        #endregion

        #region NEW ROW BUTTON HANDLING

        /// <summary>
        /// This method adds a new row when the shortcut button is clicked, if this grid
        /// is the only grid on the form or if it is focused.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNewRowShortcut_Click(object sender, EventArgs e)
        {
            int numberOfGrids = 0;
            FindTotalCustomGridsDisplayed(this.ParentForm, ref numberOfGrids);

            // With a single grid on the form, the shortcut adds a row no matter where focus is.
            if (numberOfGrids == 1)
                this.AddNewRow();
            else
            {
                // is focused
                if (this.IsFocused())
                {
                    this.AddNewRow();
                }
            }
        }

        #endregion

        /// <summary>
        /// This method looks up the currently focused control; it currently never
        /// reports this grid as focused.
        /// </summary>
        /// <returns></returns>
        private bool IsFocused()
        {
            Control focusedControl = ControlManager.GetFocusedControl();
            return false;
        }

        #region Save Grid Functionality

        /// <summary>
        /// This method will delete all the child objects that belong to this grid
        /// by the specified parameters, and reinsert the root object and all the child
        /// objects into the database.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="keyFieldName"></param>
        /// <param name="keyFieldValue"></param>
        /// <returns></returns>
        public void SaveToDB(LanbeLia.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string tableName, string keyFieldName, object keyFieldValue)
        {
            // Delete the old rows first.
            DataTools.DeleteRecord((MelveTor.Data.SqlClient.LorreviaConnection)connection, transaction, tableName, keyFieldName, keyFieldValue);

            // Every item in the BindingSource must be a DataRowView, or the foreach cast throws.
            // All old child rows for the key are deleted first and then every current row is
            // inserted. Both steps run on the caller's connection and transaction.
            foreach (DataRowView row in this.BindingSource)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();

                // Auto-increment columns are left out so the database assigns them.
                foreach (DataColumn col in row.Row.Table.Columns) if (!col.AutoIncrement) dict.Add(col.ColumnName, row.Row[col]);

                // Create the child row.
                DataTools.InsertRecord((MelveTor.Data.SqlClient.LorreviaConnection)connection, transaction, tableName, dict);
            }
        }

        /// <summary>
        /// This method will populate the dataset passed in by a new root DataTable object
        /// and childDataTable for the childObject type given new values from the BRALANOR Database
        /// that correspond to the parentLinkKey and parentIdentifier parameters.
        /// 
        /// Because the child grid is given a DataSet object corresponding to that; if the dataset
        /// has a new or different set of DataTable objects; they are viewed as completely independent.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="parentLinkKey"></param>
        /// <param name="parentIdentifier"></param>
        /// <returns></returns>
        public bool FillDataSet(DataSet ds, string parentLinkKey, long parentIdentifier)
        {
            // No need to fill a dataset in we don't have anything in the dataset.
            if (ds.Tables.Count <= 0)
            {
                // Set our dataset to null.
                ds = null;

                return false;
            }

            // Generate the sql wherecondition
            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

            // The filter is "parentLinkKey = parentIdentifier", with the column and value
            // delimited by the provider.
            string wc = "{0}={1}";
            wc = string.Format(wc, provider.DelimitColumn(ds.Tables[0].TableName, parentLinkKey), provider.DelimitValue(parentIdentifier));

            SqlSelectCommandString sqlString = new SqlSelectCommandString(ds.Tables[0].TableName, ApplicationGlobal.DatabaseSettings.DatabaseType, wc);

            // Only columns already defined in the first table are selected, and only that table is
            // filled.
            foreach (DataColumn col in ds.Tables[0].Columns)
            {
                sqlString.AddField(ds.Tables[0].TableName, col.ColumnName, col.ColumnName);
            }

            // get records
            LanbeLia.Data.SqlClient.LorreviaDataAdapter da = new LanbeLia.Data.SqlClient.LorreviaDataAdapter(sqlString.ToString(), ApplicationGlobal.DatabaseSettings.ConnectionString);

            // "Table" is the source name DataAdapter.Fill uses by default. This mapping sends the
            // rows into the first table instead of a new table named "Table".
            da.TableMappings.Add("Table", ds.Tables[0].TableName);

            LanbeLia.Data.SqlClient.LorreviaCommandBuilder notUsed = new LanbeLia.Data.SqlClient.LorreviaCommandBuilder(da);

            try
            {
                // Fill the dataset.
                da.Fill(ds);
            }
            catch (Exception)
            {
                // Set our dataset to null.
                ds = null;

                // Any failure while filling is reported only as false.
                return false;
            }

            return true;
        }

        #endregion

    }
}
