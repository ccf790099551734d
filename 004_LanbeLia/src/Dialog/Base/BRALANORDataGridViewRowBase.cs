using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Base
{
  public delegate void RowCreatedEvent(DataRow row);

  /// <summary>
  /// Borderless form opened over one row of a BDataGridViewEdit to edit it in place. Controls are
  /// tied to the row's fields either by WinForms data binding or, when UseDataBinding is false, by
  /// copying values through DataControlLinks.
  /// </summary>
  public class BRALANORDataGridViewRowBase : BRALANORForm
  {
    /// <summary>
    /// identify an optional event to subscribe to
    /// </summary>
    public event RowCreatedEvent RowCreated;

    /// <summary>
    /// define the update control event
    /// </summary>
    public event UpdateControlEvent UpdateControl;

    private long numOpenForms = 0;
    private bool recordChanged;
    private string _columnWithFocus;
    private char? _entryChar;
    private bool _lastCommitWasLastControl;
    private object[] originalDataItems;
    private BDataGridViewEdit parentGrid;
    private int originalHeight;
    private bool _IsNew;
    private int _SelectedRow;
    private DataRow _currRow;
    private bool _ClosedOnKeyDown;
    private bool _ClosedOnKeyUp;
    private int _LastColumnSelected;
    private bool _ClosedOnLastControl;
    private System.ComponentModel.IContainer components;
    private List<DataControlLink> _DataControlLinks = new List<DataControlLink>();
    private string _LastControl = string.Empty;

    /// <summary>
    /// See if the record being edited is new or just being updated
    /// </summary>
    public bool IsNew
    {
      get { return _IsNew; }
    }

    /// <summary>
    /// List the row in the current data grid that was selected
    /// </summary>
    public int SelectedRow
    {
      get { return _SelectedRow; }
    }

    /// <summary>
    /// Get the dataRow that we are working on or null if not defined
    /// </summary>
    public DataRow CurrentRow
    {
      get { return _currRow; }
    }

    /// <summary>
    /// Returns a list of all db links associated with the form
    /// </summary>
    List<DataControlLink> DataControlLinks { get { return _DataControlLinks; } }

    /// <summary>
    /// Defines the last control on the form, which can be null if using the
    /// standard data linking
    /// </summary>
    public string LastControl
    {
      get { return _LastControl; }
      set
      {
        if (_LastControl == value) { return; }
        _LastControl = value;
      }
    }

    /// <summary>
    /// determine if the form was closed because the user hit the DOWN arrow key
    /// in the last DataGridView control
    /// </summary>
    public bool ClosedOnKeyDown
    {
      get { return _ClosedOnKeyDown; }
    }

    /// <summary>
    /// determine if teh form was closed because the user hit the UP arrow key
    /// in the first DataGridView control
    /// </summary>
    public bool ClosedOnKeyUp
    {
      get { return _ClosedOnKeyUp; }
    }

    /// <summary>
    /// determine what the last column was sent if either the UP arrow or DOWN
    /// arrow was pressed
    /// </summary>
    public int LastColumnSelected
    {
      // MapControlToColumn returns -1 by default, and that is reported as column 0.
      get { return _LastColumnSelected < 0 ? 0 : _LastColumnSelected; }
    }

    /// <summary>
    /// determine if the form was closed as the user was working through the last
    /// control, which in and of itself, does not necessarily mean they've committed
    /// the form to the database
    /// </summary>
    public bool ClosedOnLastControl
    {
      get { return _ClosedOnLastControl; }
    }

    bool _setFocusOnEntry = true;

    /// <summary>
    /// Determines whether or not the record has any fields that have changed
    /// </summary>
    public bool IsDirty
    {
      get
      {
        if (UseDataBinding)
        {
          // Values are compared as text against the snapshot taken when the form was built. A
          // change in column count counts as dirty.
          if (this.originalDataItems == null || this._currRow == null) { return false; }
          if (this.originalDataItems.GetLength(0) == this._currRow.ItemArray.GetLength(0))
          {
            for (int loop = 0; loop < this.originalDataItems.GetLength(0); loop++)
            {
              if (this.originalDataItems[loop].ToString() != this._currRow.ItemArray[loop].ToString())
              {
                return true;
              }
            }
          }
          else
          {
            return true;
          }
        }
        else
        {
          // Without binding, the record is dirty as soon as any single link reports a change.
          foreach (DataControlLink link in this.DataControlLinks)
          {
            if (link.IsDirty())
            {
              return true;
            }
          }
        }
        return false;
      }
    }

    /// <summary>
    /// True binds controls directly to the row. False copies values in UpdateControls and back out
    /// in UpdateDirtyDataRows.
    /// </summary>
    bool _UseDataBinding = true; // default to the old behavior
    public bool UseDataBinding
    {
      get { return _UseDataBinding; }
      set
      {
        if (_UseDataBinding == value) { return; }
        _UseDataBinding = value;
      }
    }

    bool _RequiresValueEntry = true;
    [System.ComponentModel.DefaultValue(true)]
    public bool RequiresValueEntry
    {
      get { return _RequiresValueEntry; }
      set
      {
        if (_RequiresValueEntry == value) { return; }
        _RequiresValueEntry = value;
      }
    }

    public BRALANORDataGridViewRowBase()
    {
    }

    /// <summary>
    /// this is the overloaded constructor
    /// </summary>
    /// <param name="grid">identify the parent control this form is associated to</param>
    /// <param name="setRow">should look up the associated dataRow</param>
    /// <param name="keyChar">key character entered by the user, or null</param>
    public BRALANORDataGridViewRowBase(BDataGridViewEdit grid, bool setRow, char? keyChar)
    {
      this.InitializeBaseRow(grid, setRow, keyChar);
    }

    /// <summary>
    /// this is the constructor that will set the important fields within the
    /// initializers
    /// </summary>
    protected void InitializeBaseRow(BDataGridViewEdit grid, bool setRow, char? keyChar)
    {
      this.InitializeComponent();

      //check to see if the constructor is running on the designer
      if (this.DesignMode) { return; }

      // Without a grid, no row is picked, no key handler is attached and the controls keep their
      // designer state.
      if (grid == null) { return; } // invalid parent

      parentGrid = grid;

      int dataRowIndex = -1;
      // A "CurrentDataRow" extended property on the bound table gives the row's index in the table
      // itself. When it is present it wins over the grid's row index, which can differ when the
      // grid shows rows in another order.
      if (grid.BoundDataTable != null && grid.BoundDataTable.ExtendedProperties.ContainsKey("CurrentDataRow"))
      {
        dataRowIndex = grid.BoundDataTable.ExtendedProperties["CurrentDataRow"].ToType<int>();
      }

      // With no current cell, the row comes from the first selected row, then the first selected
      // cell, and otherwise row 0.
      if (grid.CurrentCell == null)
      {
        // determine what the current row is
        if (grid.SelectedRows.Count > 0)
        {
          _SelectedRow = grid.SelectedRows[0].Index;
        }
        else if (grid.SelectedCells.Count > 0)
        {
          _SelectedRow = grid.SelectedCells[0].RowIndex;
        }
        else
        {
          _SelectedRow = 0; // default to first row in grid as current row
        }
        // The row counts as new when it is the grid's new-row placeholder.
        _IsNew = grid.NewRowIndex == _SelectedRow;
      }
      else
      {
        _SelectedRow = grid.CurrentCell.RowIndex;
        _IsNew = grid.CurrentCell.RowIndex == grid.NewRowIndex;
      }

      if (setRow)
      {
        // if we're dealing with a DataTable, we want the row to be from the BoundDataTable
        // not the rows that are showing within the grid
        if (dataRowIndex >= 0)
        {
          _currRow = grid.DataRowFromDataIndex(dataRowIndex);
        }
        else
        {
          _currRow = grid.DataRowFromGridIndex(_SelectedRow);
        }
      }
      else
      {
        _currRow = null;
      }

      // On a new row that shows the placeholder text, focus starts in the first visible column.
      // Otherwise it starts in the current cell's column.
      if ((_IsNew && grid.ShowNewRowString) || grid.CurrentCell == null)
      {
        _columnWithFocus = grid.Columns[grid.FirstVisibleCell].Name;
      }
      else
      {
        _columnWithFocus = grid.Columns[grid.CurrentCell.ColumnIndex].Name;
      }
      _entryChar = keyChar;
      // Entry editing is switched on only when the form was opened by a keystroke. SetOpenFocus
      // then puts the control into edit mode with that character.
      if (_entryChar == null)
      {
        _setFocusOnEntry = false;
      }
      else
      {
        _setFocusOnEntry = true;
      }

      // Fires only for new rows when setRow is true, so handlers must be attached before
      // InitializeBaseRow runs, for example by a derived constructor.
      if (this.IsNew && setRow && this.RowCreated != null)
      {
        this.RowCreated(this._currRow);
      }

      if (_currRow != null)
      {
        int row = dataRowIndex >= 0 ? dataRowIndex : SelectedRow;
        // When the binding source holds DataRowViews, the position is recounted in the view's
        // order, because the currency manager works in that order. If the row is third in a sorted
        // view, row becomes 2.
        if ((this.parentGrid.BindingSource[0] is DataRowView))
        {
          DataRowView drv = (DataRowView)parentGrid.BindingSource[0];
          System.Collections.IEnumerator ier = drv.DataView.GetEnumerator();

          row = 0;
          while (ier.MoveNext())
          {
            DataRowView dr = (DataRowView)ier.Current;
            if (ReferenceEquals(dr.Row, this._currRow))
            {
              break;
            }
            row++;
          }
        }

        // Moves the form's binding context on the table so that bound controls show this row.
        this.BindingContext[this._currRow.Table].Position = row; // select row within source

        int currPos = this.BindingContext[this._currRow.Table].Position;

        // save the original data items
        this.originalDataItems = new object[this._currRow.ItemArray.GetLength(0)];
        // Snapshot used by IsDirty in binding mode.
        this._currRow.ItemArray.CopyTo(this.originalDataItems, 0);
      }

      // handle the key press events
      KeyPressManager.KeyPressArrowKeyPress += new KeyPressArrowKeyEvent(this.BRALANORDataGridViewRowBase_KeyPressArrowKeyEvent);

      // disable each of the controls until the form is loaded and ready for display
      this.SetControlsEnabled(false);
    }

    /// <summary>
    /// link the specified form field to the database field name
    /// </summary>
    /// <param name="formControl">identifies the form field to pull the data from, while setting the data result</param>
    /// <param name="dbFieldName">identifies the field name within the database to reference</param>
    protected virtual void AddDBLink(Control formControl, string dbFieldName)
    {
      this.AddDBLink(formControl, dbFieldName, null, null);
      // Only this overload records the height that OnLoad restores. The form has no border, so
      // client height equals Height.
      this.originalHeight = this.ClientSize.Height;
    }

    /// <summary>
    /// link the specified form field to the database field name
    /// </summary>
    /// <param name="formControl">identifies the form field to pull the data from, while setting the data result</param>
    /// <param name="dbFieldName">identifies the field name within the database to reference</param>
    /// <param name="formatHandler">converts the data value to be placed on the form</param>
    /// <param name="parseHandler">converts the form value to be written to the database</param>
    protected virtual void AddDBLink(Control formControl, string dbFieldName, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
    {
      // Direct binding happens only in binding mode with a row. The link is always recorded,
      // because enabling and manual copying both walk DataControlLinks.
      if (this.UseDataBinding && this.CurrentRow != null)
      {
        ControlTools.AddDBLink(formControl, dbFieldName, this.CurrentRow.Table, formatHandler, parseHandler);
      }

      this.DataControlLinks.Add(new DataControlLink(formControl, dbFieldName, null));
    }

    /// <summary>
    /// This commit event is specifically focused on the controls that are linked to
    /// the database field names explicitly by this class
    /// </summary>
    /// <param name="previousValue">identify the value before this point for this field</param>
    /// <param name="control">identify the control that this event has been called from</param>
    /// <param name="e">provide information that allows for a valid value check</param>
    protected internal override void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
    {
      // The name match ignores case and also accepts a control whose parent is named LastControl.
      // The KeyPress handler closes on Enter only after such a commit.
      if (this.LastControl.ToLower() == control.Name.ToLower() || (control.Parent != null && control.Parent.Name.ToLower() == this.LastControl.ToLower()))
      {
        _lastCommitWasLastControl = true;
      }
      else
      {
        _lastCommitWasLastControl = false;
      }
      base.OnCommitControlData(previousValue, control, e);

      // Once a change is recorded, later commits skip the comparison. OnLoad is the only place
      // that resets the flag.
      if (this.recordChanged) { return; }

      // A null previous value counts as a change when the control now holds a value.
      if ((previousValue == null && ControlManager.GetValue(control) != null) ||
          (previousValue != null && !previousValue.Equals(ControlManager.GetValue(control))))
      {
        this.SetRecordChanged();
      }
    }

    /// <summary>
    /// These can only come from a control that cannot be edited, like a DataGridView
    /// control
    /// </summary>
    /// <param name="gainedFocus">identify the control that gained focus</param>
    /// <param name="lostFocus">identify the control that lost focus</param>
    /// <param name="keyCode">identify the key that was pressed</param>
    /// <param name="Handled">set this value to true if the key press has been handled</param>
    private void BRALANORDataGridViewRowBase_KeyPressArrowKeyEvent(Control gainedFocus, Control lostFocus, Keys keyCode, ref bool Handled)
    {
      // don't worry about key press if the control's reference is not null, as an editable
      // field will not send control information to this event handler
      if (gainedFocus != null) { return; }

      // Up closes only when not on the first grid row, while Down always closes. The caller reads
      // ClosedOnKeyUp or ClosedOnKeyDown and LastColumnSelected to move to the neighbouring row.
      if (keyCode == Keys.Up && this.SelectedRow > 0)
      {
        this._ClosedOnKeyUp = true;
        this._LastColumnSelected = this.MapControlToColumn(lostFocus);
        this.Close();
      }

      if (keyCode == Keys.Down)
      {
        this._ClosedOnKeyDown = true;
        this._LastColumnSelected = this.MapControlToColumn(lostFocus);
        this.Close();
      }
    }

    private void BRALANORDataGridViewRowBase_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Character 6 is Ctrl+F, which opens the lookup whatever field was committed last.
      bool ctrlF = e.KeyChar == 6;
      // Enter acts only after the last control committed its value and while the form is not in
      // edit mode.
      if ((!_lastCommitWasLastControl || this.EditMode) && !ctrlF) { return; }

      if (e.KeyChar == '\r' || ctrlF)
      {
        bool lookupOpen = false;
        // loop through the controls looking for a lookup button where the result field is the last control
        // this test case prevents the dialog from closing if the lookup is open for use by the user
        foreach (Control control in this.Controls)
        {
          if (control is BLookupButton)
          {
            BLookupButton btnLookup = control as BLookupButton;
            if (btnLookup.ResultControl.Name.ToLower() == this.LastControl.ToLower())
            {
              // Ctrl+F or an invalid value means the lookup is about to be used. The form then
              // waits for its RecordLoaded or RecordCleared event instead of closing.
              if (ctrlF || !btnLookup.IsValidValue())
              {
                lookupOpen = true;
                btnLookup.RecordLoaded += new RecordLoadedEventHandler(this.btnLookup_RecordLoaded);
                btnLookup.RecordCleared += new EventHandler(this.btnLookup_RecordCleared);
              }
            }
          }
          if (control is BGLNumber)
          {
            BGLNumber btnLookup = control as BGLNumber;
            if (btnLookup.Name.ToLower() == this.LastControl.ToLower())
            {
              DataRow resultRow = null;
              if (ctrlF || !btnLookup.IsValidValue(out resultRow))
              {
                lookupOpen = true;
                btnLookup.RecordLoaded += new RecordLoadedEventHandler(this.btnLookup_RecordLoaded);
                btnLookup.RecordCleared += new EventHandler(this.btnLookup_RecordCleared);
              }
            }
          }
        }

        // Enter with no pending lookup closes the form as finished on the last control.
        if (!lookupOpen && !ctrlF)
        {
          _ClosedOnLastControl = true;
          this.Close();
        }
      }
    }

    /// <summary>
    /// when the record has been cleared, this method is called
    /// </summary>
    /// <param name="sender">identify the control that is sending this event</param>
    /// <param name="e">empty</param>
    private void btnLookup_RecordCleared(object sender, EventArgs e)
    {
      // Clearing the lookup cancels the pending close. Both handlers come off, and Enter will not
      // close again until the last control commits anew.
      this._lastCommitWasLastControl = false;
      if (sender is BLookupButton)
      {
        (sender as BLookupButton).RecordLoaded -= new RecordLoadedEventHandler(this.btnLookup_RecordLoaded);
        (sender as BLookupButton).RecordCleared -= new EventHandler(this.btnLookup_RecordCleared);
      }
      if (sender is BGLNumber)
      {
        (sender as BGLNumber).RecordLoaded -= new RecordLoadedEventHandler(this.btnLookup_RecordLoaded);
        (sender as BGLNumber).RecordCleared -= new EventHandler(this.btnLookup_RecordCleared);
      }
    }

    /// <summary>
    /// when the record has been loaded, this method is called
    /// </summary>
    /// <param name="sender">identify the control that is sending this event</param>
    /// <param name="record">the record that was loaded</param>
    private void btnLookup_RecordLoaded(object sender, DataRow record)
    {
      if (sender is BLookupButton)
      {
        (sender as BLookupButton).RecordLoaded -= new RecordLoadedEventHandler(this.btnLookup_RecordLoaded);
        (sender as BLookupButton).RecordCleared -= new EventHandler(this.btnLookup_RecordCleared);
      }
      if (sender is BGLNumber)
      {
        (sender as BGLNumber).RecordLoaded -= new RecordLoadedEventHandler(this.btnLookup_RecordLoaded);
        (sender as BGLNumber).RecordCleared -= new EventHandler(this.btnLookup_RecordCleared);
      }
      // A chosen lookup record ends entry on the last control.
      this._ClosedOnLastControl = true;

      // place the following on the next cycle so that the other form can detect the current row
      System.Threading.SynchronizationContext.Current.Post((state) =>
        {
          this.Close();
        }, null);
    }

    /// <summary>
    /// this is an overridable method to say how to link the control to a data grid column index
    /// </summary>
    /// <param name="control">identify the control to test</param>
    /// <returns>-1 or a representative value for the 0-based column index</returns>
    protected virtual int MapControlToColumn(Control control)
    {
      // -1 means that no grid column matches the control.
      return -1;
    }

    /// <summary>
    /// this is an overridable method for the user to specify how a data grid column is
    /// linked to a particular control
    /// </summary>
    /// <param name="column">identify the column to convert to a control</param>
    protected virtual Control MapColumnToControl(string column)
    {
      // null means that no control receives the opening focus.
      return null;
    }

    /// <summary>
    /// set the focus to a particular column
    /// </summary>
    /// <param name="column">identify the column to focus on</param>
    protected virtual void SetOpenFocus(string column, char? entryChar)
    {
      Control openControl = this.MapColumnToControl(column);
      // Editable controls get focus and, when the form was opened by a keystroke, start editing
      // with that character so the keystroke is not lost.
      if (openControl != null && openControl is Interfaces.IControlEdit)
      {
        Interfaces.IControlEdit control = (openControl as Interfaces.IControlEdit);
        if (control != null)
        {
          control.Focus();
          if (this._setFocusOnEntry)
          {
            if (entryChar != null)
            {
              control.EnterEditMode(entryChar.Value);
            }
            else
            {
              control.EnterEditMode();
            }
          }
        }
      }
      else if (openControl != null)
      {
        openControl.Focus();
      }
    }

    /// <summary>
    /// set the controls enabled, usually the opposite of the overall form being enabled
    /// </summary>
    /// <param name="enabled">identify whether the form event should be enabled</param>
    protected virtual void SetControlsEnabled(bool enabled)
    {
      foreach (DataControlLink item in this.DataControlLinks)
      {
        // Controls tagged Control_AlwaysDisabled stay disabled even when the form enables its
        // controls.
        if (item.FormControl.Tag != null && StringTools.ContainsSingleTagElement(ControlTagElements.Control_AlwaysDisabled, item.FormControl.Tag.ToString()))
        {
          item.FormControl.Enabled = false;
        }
        else
        {
          item.FormControl.Enabled = enabled;
        }
      }
    }

    /// <summary>
    /// set any changes to the overall record as true
    /// </summary>
    protected virtual void SetRecordChanged()
    {
      this.recordChanged = true;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // check to see if the constructor is running on the designer
      if (this.DesignMode) { return; }

      // Restores the height captured when the links were added.
      if (this.originalHeight > 0)
      {
        this.Height = this.originalHeight;
      }

      // Values are loaded before the controls are enabled, and recordChanged is reset afterwards
      // so that loading does not count as a user change.
      this.UpdateControls(); // load the form's default data

      this.SetControlsEnabled(true);
      this.recordChanged = false;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // check to see if the constructor is running on the designer
      if (this.DesignMode) { return; }

      this.numOpenForms = Application.OpenForms.Count;
      this.SetOpenFocus(this._columnWithFocus, this._entryChar);
    }

    /// <summary>
    /// when the form is non-null, this allows the caller to overwrite controls or
    /// display data within the specified field within the control
    /// </summary>
    private bool OnUpdateControl(DataRow row, Control control, string databaseFieldName)
    {
      bool handled = false;
      // With no subscriber, every link is filled by the default code.
      if (this.UpdateControl == null) { return handled; }

      this.UpdateControl(row, control, databaseFieldName, ref handled);
      return handled;
    }

    /// <summary>
    /// ask each of the RuntimeRowPopups to update themselves as necessary
    /// </summary>
    private void UpdateControls()
    {
      // Used only without binding and with a row, since bound controls fill themselves.
      if (this.CurrentRow == null || this.UseDataBinding) { return; }

      StringBuilder errors = new StringBuilder();
      foreach (DataControlLink link in this.DataControlLinks)
      {
        // A handler that reports handled fills the control itself. Its value still becomes the
        // link's baseline for IsDirty.
        if (this.OnUpdateControl(this.CurrentRow, link.FormControl, link.DatabaseFieldName))
        {
          link.SetCurValueAsOriginal();
          continue;
        }

        // skip the step, if the column can't be found within the table
        if (!this.CurrentRow.Table.Columns.Contains(link.DatabaseFieldName))
        {
          if (errors.Length > 0) { errors.Append("\n"); }
          errors.Append("Error trying to read field '" + link.DatabaseFieldName + "'.  Field not found.");
        }
        else
        {
          ControlManager.SetValue(link.FormControl, this.CurrentRow[link.DatabaseFieldName]);
          link.SetCurValueAsOriginal();
          link.FormControl.Refresh();
        }
      }

      if (errors.Length > 0)
      {
        BMessageBoxWithDetails.Show("Error reading database: fields not found.", "Error", errors.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// make sure all fields are set correctly before saving the row
    /// this should be the pre-update validator to ensure that dirty controls are
    /// going to be set to something different
    /// </summary>
    public void UpdateDirtyDataRows()
    {
      // Writes back only links that changed, and does nothing in binding mode.
      if (this.CurrentRow == null) { return; }

      if (!this.UseDataBinding)
      {
        foreach (DataControlLink link in this.DataControlLinks)
        {
          if (!link.IsDirty()) { continue; }

          object value = ControlManager.GetValue(link.FormControl);
          // A label linked to a decimal field holds text, so the text is parsed to a number before
          // it is written to the row.
          if (link.FormControl.GetType() == typeof(BLabel) && link.DataType == typeof(decimal))
          {
            double newValue = 0;
            DataTools.StringToDouble(value as string, out newValue);
            value = newValue;
          }

          this.CurrentRow[link.DatabaseFieldName] = value;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // BRALANORDataGridViewRowBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(400, 28);
      this.ControlBox = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "BRALANORDataGridViewRowBase";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "";
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BRALANORDataGridViewRowBase_KeyPress);
      this.ResumeLayout(false);

    }
  }
}
