/*
 * A Button subclass that adds themed colors, a security check and focus advance on click, a
 * ReadOnly flag mapped onto Enabled, flashing, and a status icon driven by a data field.
 * BindStatusToField records the status column and attaches either to a BindingSource or to a
 * DataTable. Table events and binding changes then recompute the field value, GetImageBitmap turns
 * that value into a bitmap, and the old Image is disposed and replaced. PaintControl is the one
 * place that picks the colors. Focus, visibility and enabled changes, the flash timer and theme
 * refreshes all call it.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Security.Principal;

using MelveTor.Security.User;
using MelveTor.RecordManagement;

using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.UserInterface;
using LanbeLia.Interfaces;

using MelveTor.Tools;

using System.Data.Common;
using System.Drawing;




#endregion

namespace LanbeLia.Controls.Common
{
	public class BButton : Button, LanbeLia.Interfaces.ISecuredItem, LanbeLia.Interfaces.IReadOnly, MelveTor.Interfaces.ControlInterfaces.IBButton, IThemedControl
	{
		//local member fields backing the designer created property fields
		private bool _SkipControlInDataEntry = false;

        private Color _BackColorOverride = BControlColors.ButtonBackColor;
        private bool _UseBackColorOverride = false;

        private Color _ForeColorOverride = SystemColors.ControlText;
        private bool _UseForeColorOverride = false;

        private bool _ReadOnly = false;
        private MelveTor.Security.User.SecurityItem _SecurityItem;
        private bool _DontAdvanceControlOnClick = false;

        /// <summary>
        /// Name of the column whose value drives the status image; it stays null until a
        /// BindStatusToField overload sets it.
        /// </summary>
        private string statusField= null;

        /// <summary>
        /// Drives flashing; the constructor sets its interval to 500 ms and wires its Tick handler.
        /// </summary>
        private System.Windows.Forms.Timer flashControlTimer = new Timer();

        /// <summary>
        /// When a handler is attached, it replaces the built-in mapping from field value to bitmap
        /// in GetImageBitmap.
        /// </summary>
        public event GetStatusBitmapEvent GetStatusBitmap;

        /// <summary>
        /// Supplies extra column names whose changes also refresh the status image in
        /// table_ColumnChanged.
        /// </summary>
        public event GetStatusFieldsDelegate GetAdditionalStatusFields;

        /// <summary>
        /// When a handler is attached, its result replaces the status value read from the table.
        /// </summary>
        public event GetStatusFieldValueDelegate GetStatusFieldValueEvent;

        private BControlShared bControlShared;

        [DefaultValue(false)]
        public bool SkipControlInDataEntry
        {
            get
            {
                return this._SkipControlInDataEntry;
            }
            set
            {
                if (_SkipControlInDataEntry == value)
                {
                    return;
                }
                _SkipControlInDataEntry = value;
            }
        }

        /// <summary>
        /// This color is used by PaintControl only while UseBackColorOverride is true. The setter
        /// does not repaint, so a new value shows at the next PaintControl call.
        /// </summary>
        public Color BackColorOverride
        {
            get { return _BackColorOverride; }
            set
            {
                if (_BackColorOverride == value)
                {
                    return;
                }
                _BackColorOverride = value;
            }
        }

        [DefaultValue(false)]
        public bool UseBackColorOverride
        {
            get { return _UseBackColorOverride; }
            set
            {
                if (_UseBackColorOverride == value)
                {
                    return;
                }
                _UseBackColorOverride = value;
            }
        }

        /// <summary>
        /// Used by PaintControl only while UseForeColorOverride is true; like the back color
        /// override, changing it does not repaint by itself.
        /// </summary>
        public Color ForeColorOverride
        {
            get { return _ForeColorOverride; }
            set
            {
                if (_ForeColorOverride == value)
                {
                    return;
                }
                _ForeColorOverride = value;
            }
        }

        [DefaultValue(false)]
        public bool UseForeColorOverride
        {
            get { return _UseForeColorOverride; }
            set
            {
                if (_UseForeColorOverride == value)
                {
                    return;
                }
                _UseForeColorOverride = value;
            }
        }

        /// <summary>
        /// Stored as the inverse of Enabled, but setting Enabled directly does not update this
        /// flag. OnReadOnlyChanged runs only when the value actually changes.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                if (_ReadOnly == value)
                {
                    return;
                }
                _ReadOnly = value;
                Enabled = !value;
                OnReadOnlyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Walks up the parent chain and stops at the first level that is an IRecordView, or a
        /// RecordChildForm whose RecordView is returned. Within one level the IRecordView test
        /// comes first. Returns null when no ancestor matches.
        /// </summary>
        protected IRecordView RecordView
        {
            get
            {
               Control parentControl = Parent;
                IRecordView recordView = null;
                while (parentControl!=null)
                {

                   
                    if (parentControl is IRecordView)
                    {
                        recordView = parentControl as IRecordView;
                        break;
                    }
                    else if (parentControl is RecordChildForm)
                    {
                        recordView = (parentControl as RecordChildForm).RecordView;
                        break;
                    }
                    parentControl = parentControl.Parent;
                    
                   
                }
                return recordView;
            }
        }

        /// <summary>
        /// OnClick checks this through SecurityManager.HasAccess before doing anything else.
        /// </summary>
        [DefaultValue(null)]
        public MelveTor.Security.User.SecurityItem SecurityItem
        {
            get { return _SecurityItem; }
            set { _SecurityItem = value; }

        }

        [DefaultValue(false)]
        public bool DontAdvanceControlOnClick
        {
            get { return _DontAdvanceControlOnClick; }
            set
            {
                if (_DontAdvanceControlOnClick == value)
                {
                    return;
                }
                _DontAdvanceControlOnClick = value;
            }
        }

		public BButton()
		{
            // Keeps the inherited size, style, unit and character set and changes only the family
            // to Tahoma.
            Font = new Font("Tahoma", Font.Size, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);                                
            
			
			ImageAlign = ContentAlignment.MiddleLeft;
            // Dispose calls RemoveSubscriptions on this object.
            bControlShared = new BControlShared(this);
            PaintControl();
            flashControlTimer.Interval = 500;
            flashControlTimer.Tick += new EventHandler(flashControlTimer_Tick);
	
		}

        /// <summary>
        /// Starts the timer only when it is not already running.
        /// </summary>
        public void StartFlashing()
        {
            if (!flashControlTimer.Enabled)
            {
                flashControlTimer.Start();
            }
        }

        public void StopFlashing()
        {
            flashControlTimer.Stop();

            // Restores the normal colors, because the last tick may have left the inverted flash
            // colors in place.
            PaintControl();

        }

        protected virtual void OnReadOnlyChanged(EventArgs e)
        {
            
        }

        /// <summary>
        /// Column-to-value pairs. When any are present, the DataTable lookup uses the first row
        /// that matches all of them, and table_ColumnChanged ignores rows that do not match.
        /// </summary>
        Dictionary<string, object> commentFieldAndKeyFilters = new Dictionary<string, object>();

        

        public void BindStatusToField(string fieldName, string commentTypeField, object commentTypeKey, DataTable table)
        {

            // Replaces any earlier filters with this single pair.
            commentFieldAndKeyFilters.Clear();

            commentFieldAndKeyFilters.Add(commentTypeField, commentTypeKey);

            BindStatusToField(fieldName, table);
        }

        public void BindStatusToField(string fieldName, Dictionary<string, object> commentFieldAndKeyFilters, DataTable table)
        {
            // Keeps the caller's dictionary reference rather than a copy, so later changes the
            // caller makes to it also change the filtering.
            this.commentFieldAndKeyFilters = commentFieldAndKeyFilters;
            BindStatusToField(fieldName, table);
        }

        public delegate List<string> GetStatusFieldsDelegate();

        /// <summary>
        /// Reads the current row's value right away and refreshes again on each CurrentChanged.
        /// </summary>
        public void BindStatusToField(string fieldName, BindingSource bindingSource)
        {
            statusField = fieldName;
            _bindingSource = bindingSource;
            _bindingSource.CurrentChanged += new EventHandler(bindingSource_CurrentChanged);
            Bitmap image = GetImageBitmap(GetStatusFieldValue(_bindingSource));
            if (Image != null)
            {
                Image.Dispose();
            };
            Image = image;
            Invalidate();
        }

        DataTable boundTable;

        /// <summary>
        /// If the table lacks the column, nothing changes: the earlier statusField, table
        /// subscriptions and image stay as they were.
        /// </summary>
        public void BindStatusToField(string fieldName, DataTable table)
        {
            

            if (!table.Columns.Contains(fieldName))
            {
                return;
            }

            statusField = fieldName;

            // Detaches from a previously bound table so it no longer updates this button.
            if (boundTable != null)
            {
                boundTable.ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged);
                boundTable.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
                boundTable.TableCleared -= new DataTableClearEventHandler(table_TableCleared);
            }

            boundTable = table;

			// Removing before adding leaves exactly one subscription, even when the same table is
			// bound twice, because removing a handler that is not attached does nothing.
			table.ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged);
			table.ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged);
            table.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
            table.RowChanged += new DataRowChangeEventHandler(table_RowChanged);
            table.TableCleared -= new DataTableClearEventHandler(table_TableCleared);
            table.TableCleared += new DataTableClearEventHandler(table_TableCleared);

            object statusFieldValue = GetStatusFieldValue(table);

            if (GetStatusFieldValueEvent != null)
            {
                // _bindingSource is passed here; it stays null unless the BindingSource overload
                // has been called.
                statusFieldValue = GetStatusFieldValueEvent(_bindingSource, statusField);
            }


			Bitmap image = GetImageBitmap(statusFieldValue);
			if (Image != null)
			{
				Image.Dispose();
			};
			Image = image;
			Invalidate();

		}

        /// <summary>
        /// A cleared table maps to the empty status, which is StatusEmpty unless a GetStatusBitmap
        /// handler decides otherwise.
        /// </summary>
        void table_TableCleared(object sender, DataTableClearEventArgs e)
        {
            Bitmap image = GetImageBitmap(null);
            if (Image != null)
            {
                Image.Dispose();
            };
            Image = image;
            Invalidate();
        }

		BindingSource _bindingSource = null;
		/// <summary>
		/// Reads the _bindingSource field. Current may be a DataRowView, whose Row is used, or a
		/// DataRow. Any other object, or no binding source, gives null.
		/// </summary>
		private object GetStatusFieldValue(BindingSource bindingSource)
		{
			DataRow row = null;
			if (_bindingSource != null)
			{
				if (_bindingSource.Current is DataRowView)
				{
					row = (_bindingSource.Current as DataRowView).Row;
				}
				else if (_bindingSource.Current is DataRow)
				{
					row = (_bindingSource.Current as DataRow);
				}
				else
				{
					row = null;
				}
			}

			if (row != null)
			{
				return row[statusField];
			}
			else
			{
				return null;
			}
		}

		private object GetStatusFieldValue(DataTable table)
		{
 

            // An empty table returns null, which GetImageBitmap shows as the empty status.
            if (table.Rows.Count > 0) //this is for the comment buttons.
            {

                if (commentFieldAndKeyFilters.Count > 0)
                {

                    string filterString = string.Empty;

                    // Builds an expression such as " Code = 'A'  AND  Type = 'B' ", with each
                    // value converted to a string and quoted.
                    foreach (string name in commentFieldAndKeyFilters.Keys)
                    {
                        if (!string.IsNullOrEmpty(filterString))
                        {
                            filterString += " AND ";
                        }

                        string filterValue = DataTools.ToType<string>(commentFieldAndKeyFilters[name]);
                        if (filterValue != null)
                        {
                            // Doubling quotes escapes them inside the expression literal, so
                            // O'Neil becomes 'O''Neil'.
                            filterValue = filterValue.Replace("'", "''");
                        }

                        filterString += " " + name + " = '"
                            + filterValue //dont forget that all of these are passed as strings and need to be surrounded by quote marks
                            + "' ";
                    }
                    DataRow[] selectedRows = table.Select(filterString);
                    if (selectedRows.Length > 0)
                    {
                        // Only the first matching row counts when several match the filters.
                        return selectedRows[0][statusField];
                    }
                    else
                    {
                        return null;
                    };

                }
                else
                {
                    DataRow row = null;
                    if (table != null || table.Rows.Count > 0)
                    {
                        row = table.Rows[0];
                    }
                    if (row != null)
                    {
                        return row[statusField];
                    }
                    else
                    {
                        return null;
                    }

                }
            }
            
            
            return null;
		}

		private void bindingSource_CurrentChanged(object sender, EventArgs e)
		{
			Bitmap image = GetImageBitmap(GetStatusFieldValue(_bindingSource));
			if (Image != null)
			{
				Image.Dispose();
			};
			Image = image;
			Invalidate();
		}

		/// <summary>
		/// Reacts only to Add and Rollback. Ordinary edits to watched columns come through
		/// table_ColumnChanged instead.
		/// </summary>
		private void table_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Rollback || e.Action == DataRowAction.Add)
			{
				Bitmap image;
                // A detached row shows the empty status instead of a value looked up from the
                // table.
                if (e.Row.RowState == DataRowState.Detached)
                {
					image = GetImageBitmap(null);
				}
				else
				{

                    object statusFieldValue = GetStatusFieldValue(e.Row.Table);

                    if (GetStatusFieldValueEvent != null)
                    {
                        statusFieldValue = GetStatusFieldValueEvent(_bindingSource, statusField);
                    }

                    image = GetImageBitmap(statusFieldValue);
				}
				if (Image != null)
				{
					Image.Dispose();
				};
				Image = image;
				Invalidate();
			}
		}

		private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{

            // Watches statusField plus any columns from GetAdditionalStatusFields; the names are
            // compared without regard to case.
            List<string> fieldNamesToWatch = new List<string>();

            fieldNamesToWatch.Add(statusField);

            if (GetAdditionalStatusFields != null)
            {
                List<string> additionalStatusFields = GetAdditionalStatusFields();
                if (additionalStatusFields.Count > 0)
                {
                    fieldNamesToWatch.AddRange(additionalStatusFields);
                }
            }
            
            bool watchColumn = false;
            foreach (string fieldName in fieldNamesToWatch)
            {
                if (e.Column.ColumnName.ToLower() == fieldName.ToLower())
                {
                    watchColumn = true;
                    break;
                }
            }

            if (!watchColumn)
            {

                return;
            }


            if (commentFieldAndKeyFilters.Count > 0)
            {

                // Each filter value and the row's value are compared as strings, and the first
                // mismatch means the change belongs to another row, so the image stays as it is.
                foreach (string fieldName in commentFieldAndKeyFilters.Keys)
                {
                    if (!string.Equals(DataTools.ToType<string>(e.Row[fieldName]), DataTools.ToType<string>(commentFieldAndKeyFilters[fieldName])))
	                {
		                return;
	                }
                }

            }

            // ProposedValue is used because the row does not yet hold the new value during
            // ColumnChanged. When another watched column changes, the status field is read from the row.
            object statusFieldValue = (e.Column.ColumnName.ToLower() == statusField.ToLower()) ? e.ProposedValue : e.Row[statusField];

            if (GetStatusFieldValueEvent != null)
            {
                // Unlike the other callers, this passes the name of the changed column rather than
                // statusField.
                statusFieldValue = GetStatusFieldValueEvent(_bindingSource, e.Column.ColumnName);
            }

            Bitmap image = GetImageBitmap(statusFieldValue);
            // The reference comparison means the image is replaced only when GetImageBitmap
            // returns a different bitmap object.
            if (image != Image)
            {
                if (Image != null)
                {
                    Image.Dispose();
                };
                Image = image;
                Invalidate();
            }

		}

        public delegate object GetStatusFieldValueDelegate(BindingSource bindingSource, string statusField);

		/// <summary>
		/// A GetStatusBitmap handler takes precedence. Otherwise "" gives StatusEmpty, "x" gives
		/// StatusFull, and null or DBNull gives StatusEmpty. Any other type, such as the number 5,
		/// gives null, which clears the image.
		/// </summary>
		public Bitmap GetImageBitmap(object fieldValue)
		{
            if (GetStatusBitmap != null)
            {
                return GetStatusBitmap(fieldValue);
            }
            else if (fieldValue is string)
            {
                if ((fieldValue as string).Length == 0)
                {
                    return Resource.StatusEmpty_16x16;
                }
                else
                {
                    return Resource.StatusFull_16x16;
                }
            }
            else if (fieldValue == null || fieldValue == DBNull.Value)
            {
                return Resource.StatusEmpty_16x16;
            }
			return null;
		}

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Turning off the visual-style background lets the BackColor set by PaintControl show.
            UseVisualStyleBackColor = false;
            PaintControl();
        }





		protected override void Dispose(bool disposing)
		{
			// Unsubscribing keeps the table's events from holding a reference to this disposed
			// button.
			if (boundTable != null)
			{
				boundTable.ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged);
				boundTable.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
                boundTable.TableCleared -= new DataTableClearEventHandler(table_TableCleared);
			}

            if (!this.IsDisposed && bControlShared != null)
            {
                bControlShared.RemoveSubscriptions();
            }

            if (flashControlTimer != null)
            {
                flashControlTimer.Dispose();
            }

			base.Dispose(disposing);
		}

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PaintControl();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            PaintControl();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            PaintControl();
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // Enter clicks the button, and the base method is skipped, so KeyDown subscribers
            // never see Return.
            if (kevent.KeyCode == System.Windows.Forms.Keys.Return)
            {
                PerformClick();
                return;
            }
            base.OnKeyDown(kevent);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);            
            // Logs every change of Enabled before repainting with the enabled or disabled colors.
            ControlTools.RecordAction(this, "EnabledChanged NEW VALUE = " + Enabled.ToString());
            PaintControl();
        }

        protected override void OnClick(EventArgs e)
        {
            // When access is denied, the method returns before base.OnClick, so no Click handlers
            // run.
            if (!SecurityManager.HasAccess(SecurityItem, true))
            {
                return;
            }
            // Data entry mode defaults to true when no BRALANORForm is found among the parents.
            bool dataentrymode = true;
            Control parent = Parent;
            while (parent!=null)
            {
                if (parent is BRALANORForm)
                {
                    dataentrymode = (parent as BRALANORForm).DataEntryMode;
                    break;
                }
                parent = parent.Parent;
            }

            bool advanceOnButtonClick = true;

            // Lookup buttons skip the focus advance when the user setting turns it off; if the
            // settings object is null, the default of true stays.
            if (this is BLookupButton && LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings != null 
                && !(LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings.AutoAdvanceOnLookupButtons))
            {
                advanceOnButtonClick = false;
            }


            // Focus moves only if the button has focus, DontAdvanceControlOnClick is false and the
            // form is in data entry mode. This happens before base.OnClick, so Click handlers run
            // after focus has already moved.
            if ((advanceOnButtonClick && Focused) && !DontAdvanceControlOnClick && dataentrymode)
            {
           

                bool _advancefocus = true;
                Control _parent = this.Parent;
                while (_parent != null)
                {
                    // Inside a DataGridView editing control that is attached to a grid, focus
                    // stays in place. Only the nearest such ancestor is checked.
                    if (_parent is IDataGridViewEditingControl)
                    {
                        IDataGridViewEditingControl _DataGridViewEditingControl = _parent as IDataGridViewEditingControl;
                        if (_DataGridViewEditingControl.EditingControlDataGridView != null)
                        {
                            _advancefocus = false;
                        }
                        break;
                    }

                    _parent = _parent.Parent;
                }


                if (_advancefocus)
                {
                    ControlTools.AdvanceFocus(this);
                }

            }

            base.OnClick(e);
        }


        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LanbeLia.UserInterface.ControlTools.SetFontSize(this);
        }

        /// <summary>
        /// Only the button and highlighted-field color keys trigger a repaint; other keys are
        /// ignored.
        /// </summary>
        void User_ColorChanged(ColorHashKeys type, Color newColor)
        {
            switch (type)
            {
                case ColorHashKeys.Button_BackColor:
                case ColorHashKeys.Button_ForeColor:
                case ColorHashKeys.HighlightedField_BackColor:
                    PaintControl();
                    break;
            }
        }

		void flashControlTimer_Tick(object sender, EventArgs e)
		{
			// Hidden or focused buttons do not flash, and their colors are left as they are.
			if (!Visible)
			{
                return;
			}
			if (Focused)
			{
                return;
			}
			// Each 500 ms tick toggles between the inverted text-box colors and the normal colors
			// from PaintControl, so one full flash cycle lasts one second.
			if (BackColor == BControlColors.TextBoxForeColor)
			{
				PaintControl();
			}
			else
			{
				BackColor = BControlColors.TextBoxForeColor;
				ForeColor = BControlColors.TextBoxBackColor;
			}

		}

        /// <summary>
        /// Chooses colors for three states. Disabled and normal use the overrides when enabled, or
        /// else the button defaults. Focused always uses the selected colors and ignores the
        /// overrides. Each property is assigned only when it differs from the current value.
        /// </summary>
        public void PaintControl()
        {
            if (!Enabled)
            {
                if (UseBackColorOverride)
                {
                    if (BackColor != BackColorOverride)
                    {
                        BackColor = BackColorOverride; 
                    }
                }
                else if (BackColor != BControlColors.ButtonBackColor)
                {
                        BackColor = BControlColors.ButtonBackColor; 
                }

                if (!UseForeColorOverride)
                {
                    if (ForeColor != BControlColors.ButtonForeColor)
                    {                     
                        ForeColor = BControlColors.ButtonForeColor; 
                    }
                }
                else
                {
                    if (ForeColor != ForeColorOverride)
                    {
                        ForeColor = ForeColorOverride; 
                    }
                }
            }
            else if (Focused)
            {
                if (BackColor != BControlColors.SelectedBackColor)
                {
                    BackColor = BControlColors.SelectedBackColor; 
                }
                if (ForeColor != BControlColors.SelectedForeColor)
                {
                    ForeColor = BControlColors.SelectedForeColor; 
                }
            }
            else
            {
                if (UseBackColorOverride)
                {
                    if (BackColor != BackColorOverride)
                    {
                        BackColor = BackColorOverride; 
                    }
                }
                else if (BackColor != BControlColors.ButtonBackColor)
                {
                    BackColor = BControlColors.ButtonBackColor; 
                }

                if (!UseForeColorOverride)
                {
                    if (ForeColor != BControlColors.ButtonForeColor)
                    {                     
                        ForeColor = BControlColors.ButtonForeColor; 
                    }
                }
                else
                {
                    if (ForeColor != ForeColorOverride)
                    {
                        ForeColor = ForeColorOverride; 
                    }
                }
            }
        }

        void IThemedControl.RefreshColors()
        {
            PaintControl();
        }

        /// <summary>
        /// Forwards the interface's Visible to the control's own Visible property.
        /// </summary>
        bool MelveTor.Interfaces.ControlInterfaces.IBButton.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }
    }

    
}
