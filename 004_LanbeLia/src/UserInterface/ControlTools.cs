using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Tools.LegacyTools;
using MelveTor.TableViewInformation;
using MelveTor.RecordManagement;

namespace LanbeLia.UserInterface
{
	/// <summary>
	/// Assorted Control Utilities
	/// </summary>
	public static class ControlTools
	{
		/// <summary>
		/// Fits the form to the width and height of a single chosen screen, less 100 pixels each
		/// way, and pulls it back into view. With more than one monitor, the first screen's
		/// orientation sets the reference. If any later screen has the other orientation, portrait
		/// screens are skipped when choosing the screen to size against.
		/// </summary>
		public static void ResizeFormToFitScreen(BRALANORForm form, int? maxWidthOverride = null, int? maxHeightOverride = null)
		{
			int width = 0;
			int height = 0;

			bool featureAdded = false;

			// With one monitor featureAdded stays false, so that monitor is always used.
			if (Screen.AllScreens.Length > 1)
			{
				bool? mainScreenIsTallerThanWide = null;
				foreach (Screen screen in Screen.AllScreens)
				{
					// The first screen in AllScreens only records its orientation. Each later
					// screen is compared against it, and any mismatch sets featureAdded.
					if (mainScreenIsTallerThanWide != null)
					{
						if (mainScreenIsTallerThanWide == true)
						{
							if (screen.Bounds.Width > screen.Bounds.Height)
							{
								featureAdded = true;
							}
						}
						else if (screen.Bounds.Width < screen.Bounds.Height)
						{
							featureAdded = true;
						}
					}
					else
					{
						if (screen.Bounds.Width < screen.Bounds.Height)
						{
							mainScreenIsTallerThanWide = true;
						}
						else
						{
							mainScreenIsTallerThanWide = false;
						}
					}
				}
			}

			// Only the first screen that passes is used because of the break, so width is one
			// screen's width and not a sum. If every screen is portrait while featureAdded is
			// true, width and height stay 0 and the maximums below become -100.
			foreach (Screen screen in Screen.AllScreens)
			{
				if (featureAdded)
				{
					if (screen.Bounds.Width < screen.Bounds.Height)
					{
						continue;
					}
				}

				width += screen.Bounds.Width;
				height = Math.Max(height, screen.Bounds.Height);
				break;
			}

			int maxValue = 0;

			// maxValue is the right edge of the monitor furthest to the right. A form whose X lies
			// between width and this edge is treated as sitting on a secondary monitor.
			foreach (Screen monitor in Screen.AllScreens)
			{
				if (monitor.Bounds.Right > maxValue)
				{
					maxValue = monitor.Bounds.Right;
				}
			}

			// Example: on a 1920x1080 screen with no overrides, maxWidth is 1820 and maxHeight is
			// 980. An override of 1500 gives 1500, and an override of 2500 is still capped at
			// 1820.
			int maxWidth = maxWidthOverride == null ? width - 100 : Math.Min(width - 100, maxWidthOverride.Value);
			int maxHeight = maxHeightOverride == null ? height - 100 : Math.Min(height - 100, maxHeightOverride.Value);

			// Size the form however large it wants to be initially or if we gave a width it 
			// was explicitly defined as too big (didn't just expand from its initial size).
			if (maxWidth > form.Width || maxWidthOverride != null)
			{
				form.Width = maxWidth;
			}

			if (maxHeight > form.Height || maxHeightOverride != null)
			{
				form.Height = maxHeight;
			}

			// Forms whose left edge is beyond the chosen screen's width but before the rightmost
			// monitor edge are centred relative to that second screen and then the method returns.
			// Forms further right than every monitor fall through to the checks below.
			if (form.Location.X > width)
			{
				if (form.Location.X < maxValue)
				{
					// Form's in secondary monitor
					int monitorX = form.Location.X - width;

					// monitorX is the form's offset inside the secondary monitor. The secondary
					// monitor is assumed to be as wide as the chosen screen.
					if (monitorX < (width - form.Width) / 2)
					{
						// Near left
						form.Location = new Point(width + (width - form.Width) / 2, (height - form.Height) / 2);
					}
					else if (monitorX > (width - form.Width) && monitorX < width)
					{
						// Near right
						form.Location = new Point(width + (width - form.Width) / 2, (height - form.Height) / 2);
					}
					else if (monitorX > width && monitorX - width + monitorX > width)
					{
						// Overlapping right
						form.Location = new Point(width - form.Width, (height - form.Height) / 2);
					}

					// Returning here means a form on a secondary monitor never reaches the
					// primary-screen checks below, even when none of the three cases above moved
					// it.
					return;
				}
			}

			// Example: width 1920 and form width 1820 give a threshold of 50, so a form at X = 10
			// is recentred to (50, (height - form height) / 2).
			if (form.Location.X < (width - form.Width) / 2)
			{
				// Near left
				form.Location = new Point((width - form.Width) / 2, (height - form.Height) / 2);
			}
			else if (form.Location.X > (width - form.Width) && form.Location.X < width)
			{
				// Near right
				form.Location = new Point((width - form.Width) / 2, (height - form.Height) / 2);
			}
			else if (form.Location.X > width && form.Location.X - width + form.Location.X > width)
			{
				// Overlapping right
				form.Location = new Point(width - form.Width, (height - form.Height) / 2);
			}
		}

		/// <summary>
		/// Maps "TableName.columnname" (column name in lower case) to the tab page whose text shows
		/// the asterisk. Being static, it lives for the whole application, and a later binding of
		/// the same key replaces the earlier tab page.
		/// </summary>
		private static SortedDictionary<string, TabPage> tabStatusFields = new SortedDictionary<string, TabPage>();

		/// <summary>
		/// Keyed by the table's GetHashCode, so two tables that return the same hash would share
		/// one list of tabs. Entries are never removed.
		/// </summary>
		private static SortedDictionary<int, List<TabPage>> tableTabs = new SortedDictionary<int, List<TabPage>>();

		/// <summary>
		/// Binds the tab page's status marker (a trailing asterisk in its text) to a column of the given table,
		/// using the first row for the initial text.
		/// </summary>
		/// <param name="tabPage">The tab page.</param>
		/// <param name="fieldName">The name of the column in table you want to bind to</param>
		/// <param name="table">The table.  The table should be the dataTable which your controls are binding to for this section of the form also.</param>
		public static void BindTabStatusToField(TabPage tabPage, string fieldName, DataTable table)
		{
			// Binds using the first row (position 0).
			BindTabStatusToField(tabPage, fieldName, table, 0);
		}

		/// <summary>
		/// Binds TabStatus to table.fieldName and the position provided
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="table"></param>
		/// <param name="bindingPosition"></param>
		public static void BindTabStatusToField(TabPage tabPage, string fieldName, DataTable table, int bindingPosition)
		{
			// Null arguments and unknown columns are ignored silently.
			if (table == null || tabPage == null) { return; }
			if (!table.Columns.Contains(fieldName)) { return; }

			// Add text to (dictionary) field to bind event to
			tabStatusFields[table.TableName + "." + fieldName.ToLower()] = tabPage;

			// Bind row changed for intial text determination of tab page text
			if (!tableTabs.ContainsKey(table.GetHashCode()))
			{
				// The hash code key lets RowChanged find every tab bound to any column of this
				// table.
				tableTabs.Add(table.GetHashCode(), new List<TabPage>());
			}

			if (!tableTabs[table.GetHashCode()].Contains(tabPage))
			{
				tableTabs[table.GetHashCode()].Add(tabPage);
			}

			// Bind both changes
			table.ColumnChanged -= tabstatus_ColumnChanged;
			// Removing each handler before adding it keeps a table that is bound more than once
			// from raising each event twice.
			table.ColumnChanged += tabstatus_ColumnChanged;
			table.RowChanged -= tabstatus_RowChanged;
			table.RowChanged += tabstatus_RowChanged;

			if (table.Rows.Count > 0)
			{
				// bindingPosition must be a valid row index, because only an empty table is
				// guarded against.
				tabPage.Text = GetTabStatusText(tabPage, table.Rows[bindingPosition][fieldName]);
			}
		}

		private static void tabstatus_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// The column name is lower-cased to match the key format used in BindTabStatusToField,
			// while the table name is used as it stands.
			string field = e.Column.ColumnName.ToLower();
			string table = e.Column.Table.TableName;

			if (!tabStatusFields.ContainsKey(table + "." + field)) { return; }

			TabPage tabPage = tabStatusFields[table + "." + field];

			// ProposedValue is used because ColumnChanged fires before the row has committed the
			// new value.
			tabPage.Text = GetTabStatusText(tabPage, e.ProposedValue);
		}

		private static void tabstatus_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			DataTable t = e.Row.Table;
			if (!tableTabs.ContainsKey(t.GetHashCode())) { return; }
			List<TabPage> tabs = tableTabs[t.GetHashCode()];

			foreach (TabPage tabPage in tabs)
			{
				// Only Add and Rollback recompute the marker, since other edits already reach the
				// tab through ColumnChanged.
				if (e.Action == DataRowAction.Rollback || e.Action == DataRowAction.Add)
				{
					// search for the field
					int fieldIndex = CollectionTools.SortedDictionaryGetIndexOfValue(tabStatusFields, tabPage);
					string fieldName = CollectionTools.SortedDictionaryGetKeyAtIndex(tabStatusFields, fieldIndex);
					fieldName = fieldName.Replace(t.TableName + ".", string.Empty);

					object fieldValue = null;
					// Deleted and detached rows cannot be read, so they clear the marker by
					// passing null.
					if (
						e.Row.RowState != DataRowState.Deleted &&
						e.Row.RowState != DataRowState.Detached
					)
					{
						fieldValue = e.Row[fieldName];
					}

					tabPage.Text = GetTabStatusText(tabPage, fieldValue);
				}
			}
		}

		/// <summary>
		/// Returns the tab text with any trailing asterisks removed, plus one asterisk when the
		/// value counts as data. Only a non-empty string or a short equal to 1 counts, so an int 1,
		/// a bool or DBNull all give no asterisk.
		/// </summary>
		private static string GetTabStatusText(TabPage tabPage, object fieldValue)
		{
			// Remove any * characters from text first
			string newText = tabPage.Text.TrimEnd(new char[] { '*' });

			bool updateText = false;

			// If we have a String, check its length
			if (fieldValue is string && (fieldValue as string).Length > 0)
			{
				updateText = true;
			}
			// Otherwise it's visible so we want to show the asterisk
			else if (fieldValue is short && (short)fieldValue == 1)
			{
				updateText = true;
			}

			// Update the tabpage text if we found something to update the text to
			if (updateText)
			{
				return newText + "*";
			}

			return newText;
		}

		/// <summary>
		/// Binds the data source to combo box using the given column as both display and value member
		/// </summary>
		/// <param name="table"></param>
		/// <param name="comboBox"></param>
		public static void BindDataSourceToComboBox(DataTable table, string displayMember, BComboBox comboBox)
		{
			// Clean up any data bindings
			comboBox.DataBindings.Clear();

			// Set up the datasource
			comboBox.DataSource = table;
			// The same column serves as both DisplayMember and ValueMember, so SelectedValue
			// returns the displayed text.
			comboBox.DisplayMember = displayMember;
			comboBox.ValueMember = displayMember;
		}

		public static void SetComboBoxItems(BComboBoxWithLabel comboBox, string[] items)
		{
			SetComboBoxItems((BComboBox)comboBox.EditControl, items);
		}

		/// <summary>
		/// Clear and set the items
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="items"></param>
		public static void SetComboBoxItems(BComboBox comboBox, string[] items)
		{
			// IndexBased is set before the items are loaded, and dataBinding_Format reads it to
			// skip date text conversion for these combo boxes.
			comboBox.IndexBased = true;

			comboBox.Items.Clear();
			comboBox.Items.AddRange(items);
		}

		public static void SetComboBoxItemsForApplicationTypes(BComboBox comboBox)
		{
			DataTable dtApplicationTypes = new DataTable("Applications");

			dtApplicationTypes.Columns.Add("AppName");
			dtApplicationTypes.Columns.Add("AppValue", typeof(short));

			// Empty names, "none" and "Banking Database" are left out of the list, compared
			// without regard to case.
			foreach (string appName in ApplicationTypeStrings.GetArray())
			{
				if (
						!String.IsNullOrEmpty(appName)
					&&	!appName.Equals("none", StringComparison.InvariantCultureIgnoreCase)
					&&	!appName.Equals("Banking Database", StringComparison.InvariantCultureIgnoreCase)
				)
				{
					// "Human Resources" is mapped to PersonnelAndPayroll directly instead of going
					// through GetEnum.
					if (appName.EqualsIgnoreCase("Human Resources"))
					{
						dtApplicationTypes.Rows.Add(new object[] { appName, ApplicationType.PersonnelAndPayroll });
					}
					else
					{
						dtApplicationTypes.Rows.Add(new object[] { appName, ApplicationTypeStrings.GetEnum(appName) });
					}
				}
			}

			comboBox.DataSource = dtApplicationTypes;
			comboBox.DisplayMember = "AppName";
			comboBox.ValueMember = "AppValue";
		}

		public static void RecordAction(Control control, string displayText)
		{
		}

		/// <summary>
		/// Sets the edit mode of the top level form if it is a BRALANORForm.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="value"></param>
		public static void SetParentEditMode(Control control, bool value)
		{
			// Does nothing when the control is not yet parented to a form or the top-level form is
			// not a BRALANORForm.
			if (
				control.TopLevelControl != null &&
				control.TopLevelControl is BRALANORForm
			)
			{
				(control.TopLevelControl as BRALANORForm).EditMode = value;
			}
		}

		public static void SetControlEditMode(Control control, bool editing)
		{
			// Reflection lets any control type that exposes a public EditMode property take part.
			// The property must accept a bool, or SetValue throws.
			Type controlType = control.GetType();

			// Using reflection, determine if "EditMode" property exists
			PropertyInfo editModeProperty = controlType.GetProperty("EditMode");

			// Set the property if the property exists on the control
			if (editModeProperty != null)
			{
				editModeProperty.SetValue(control, editing, null);
			}
		}

		public static void AdvanceFocus(Control control)
		{
			// Focus only advances while the owning BRALANORForm is in DataEntryMode. When the
			// top-level control is not one, for example when the form is hosted, the parent chain
			// is searched for a BRALANORForm.
			if (
				control.TopLevelControl != null &&
				control.TopLevelControl is BRALANORForm
				)
			{
				if ((control.TopLevelControl as BRALANORForm).DataEntryMode)
				{
					(control.TopLevelControl as BRALANORForm).AdvanceFocus();
				}
			}
			else
			{
				Control parentControl = control.Parent;
				for (; parentControl != null; parentControl = parentControl.Parent)
				{
					if (parentControl is BRALANORForm)
					{
						break;
					}
				}

				if (parentControl != null)
				{
					if ((parentControl as BRALANORForm).DataEntryMode)
					{
						(parentControl as BRALANORForm).AdvanceFocus();
					}
				}
			}
		}

		public static void SetMainControlLastFocusedControl(Control control)
		{
			// Walks up from the control but stops before the top-level control, so only an
			// IMainControl nested inside the form is found. Only the nearest one is updated.
			for (
				Control mainControlProbe = control.Parent;
				mainControlProbe != null && !(mainControlProbe.Equals(control.TopLevelControl));
				mainControlProbe = mainControlProbe.Parent
			)
			{
				if (mainControlProbe is IMainControl)
				{
					(mainControlProbe as IMainControl).LastFocusedControl = control;

					string fullControlName = GetFullyQualifiedControlName(control);

					Hashtable mainViewsLastControlsFocused = ApplicationGlobal.UserDatabaseSettings.MainViewsLastControlsFocused;
					string activeControlName = (mainControlProbe as IMainControl).ControlName;
					// The name is stored only for views that already have an entry, and no new
					// keys are added to the user settings table.
					if (!mainViewsLastControlsFocused.ContainsKey(activeControlName))
					{
						break;
					}

					mainViewsLastControlsFocused[activeControlName] = fullControlName;

					break;
				}
			}
		}

		public static string GetFullyQualifiedControlName(Control control)
		{
			string controlName = control.Name;
			for (
				Control fullNameControlProbe = control.Parent;
				fullNameControlProbe != null;
				fullNameControlProbe = fullNameControlProbe.Parent
			)
			{
				// Builds a dotted path from the outermost ancestor down, for example
				// "MainForm.tabs.txtName". Controls without a name contribute an empty segment.
				controlName = fullNameControlProbe.Name + "." + controlName;
			}

			return controlName;
		}

		public static bool GetParentEditMode(Control control)
		{
			return
				control.TopLevelControl != null &&
				control.TopLevelControl is BRALANORForm &&
				(control.TopLevelControl as BRALANORForm).EditMode;
		}

		/// <summary>
		/// Finds a toolstrip item with the given name.
		/// This is useful for finding toolstrip items that
		/// aren't directly on the toolstrip (say for extensibility).
		/// </summary>
		/// <param name="tsItemName"></param>
		/// <param name="parentCollection"></param>
		/// <returns></returns>
		public static ToolStripItem GetToolStripItem(string tsItemName, ToolStripItemCollection parentCollection)
		{
			// The search is case-insensitive. Besides top-level items it recurses only into the
			// drop-down items of BToolStripSplitButton.
			if (String.IsNullOrEmpty(tsItemName))
			{
				return null;
			}

			ToolStripItem ts = null;

			// Loop through tool strip items in provided collection
			for (int i = 0; i < parentCollection.Count; i++)
			{
				if (
					parentCollection[i] != null &&
					parentCollection[i].Name != null &&
					parentCollection[i].Name.ToLower() == tsItemName.ToLower()
				)
				{
					return parentCollection[i];
				}

				if (parentCollection[i] is BToolStripSplitButton)
				{
					BToolStripSplitButton tsButtonDropDown = parentCollection[i] as BToolStripSplitButton;
					if (tsButtonDropDown.DropDownItems.Count > 0)
					{
						ts = GetToolStripItem(tsItemName, tsButtonDropDown.DropDownItems);
						if (ts != null)
						{
							return ts;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Indicates whether a value from a control should be used, i.e. the binding source of the control
		/// is not suspended and its current row (if any) doesn't hold a different value for the bound field.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool ShouldUseValue(Control control, object value)
		{
			// Returns false when a binding that is not yet active has a suspended BindingSource,
			// or when its current row holds a value for the bound field that differs from value. A
			// null value only matches a null or DBNull column.
			if (control.DataBindings.Count > 0)
			{
				foreach (Binding binding in control.DataBindings)
				{
					// Only inactive bindings (IsBinding false) are checked; active bindings never
					// veto the value.
					if (binding.IsBinding == false && binding.DataSource is BindingSource)
					{
						BindingSource bindingSource = binding.DataSource as BindingSource;

						if (bindingSource.IsBindingSuspended)
						{
							return false;
						}
						else if (bindingSource.Position >= 0 && bindingSource.Current is DataRowView)
						{
							DataRowView rowView = bindingSource.Current as DataRowView;

							if (rowView.Row.Table.Columns.Contains(binding.BindingMemberInfo.BindingField))
							{
								object columnValue = rowView.Row[binding.BindingMemberInfo.BindingField];

								if (value == null && columnValue != DBNull.Value && columnValue != null)
								{
									return false;
								}

								// Equals is type-sensitive, so, for example, an int 1 compared
								// with a short 1 column value counts as different.
								if (value != null && !value.Equals(columnValue))
								{
									return false;
								}
							}
						}
					}
				}
			}

			return true;
		}

		public static void RefreshBindingValues(Control control)
		{
			// Only leaf controls re-read their bindings; bindings on containers that have children
			// are skipped.
			if (control.Controls.Count > 0)
			{
				foreach (Control childControl in control.Controls)
				{
					RefreshBindingValues(childControl);
				}
			}
			else
			{
				if (control.DataBindings.Count > 0)
				{
					foreach (Binding binding in control.DataBindings)
					{
						binding.ReadValue();
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the datasource (BindingSource) captured in the bindings for a control has suspended binding.
		/// This isn't directly useful, since BindingSource only respects suspension with regards to its position.
		/// Instead, if its position is valid AND it says its suspended, protect against the data binding "doing something".
		/// In other words, allow validation of the control to run as well as all other events for the control, but no actual updates
		/// to the underlying database.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static bool IsBindingSuspended(Control control)
		{
			if (control.DataBindings.Count > 0)
			{
				foreach (Binding binding in control.DataBindings)
				{
					if (binding.DataSource is BindingSource)
					{
						if ((binding.DataSource as BindingSource).IsBindingSuspended)
						{
							// If it position could actually be in an ok state
							if ((binding.DataSource as BindingSource).Position >= 0)
							{
								return true;
							}
						}
					}
				}
			}

			// These types of controls are special in that they don't really have valid DataBindings for the control itself.
			if (control.Parent != null && control.Parent is BToggleTextBox)
			{
				if ((control.Parent as BToggleTextBox).EditControl != null)
				{
					foreach (Binding binding in (control.Parent as BToggleTextBox).EditControl.DataBindings)
					{
						if (binding.DataSource is BindingSource)
						{
							if ((binding.DataSource as BindingSource).IsBindingSuspended)
							{
								if ((binding.DataSource as BindingSource).Position >= 0)
								{
									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		public static void AddDBLink(Control formControl, string dbFieldName, DataSet ds)
		{
			if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
			{
				// Only the first table of the DataSet is bound. A null or empty DataSet is
				// ignored.
				AddDBLink(formControl, dbFieldName, ds.Tables[0]);
			}
		}

		public static void AddDBLink(Control formControl, string dbFieldName, DataSet ds, string propertyName, bool formattingEnabled)
		{
			if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
			{
				AddDBLink(formControl, dbFieldName, ds.Tables[0], propertyName, formattingEnabled, ControlManager.GetDBNullValue(formControl));
			}
		}

		public static void AddDBLink(Control formControl, string dbFieldName, DataTable dt)
		{
			AddDBLink(formControl, dbFieldName, dt as object);
		}

		public static void AddDBLink(Control formControl, string dbFieldName, DataRow row)
		{
			AddDBLink(formControl, dbFieldName, row as object);
		}

		public static void AddDBLink(Control formControl, string dbFieldName, BindingSource bindingSource)
		{
			AddDBLink(formControl, dbFieldName, bindingSource as object, null, null);
		}

		public static void AddDBLink(Control formControl, string dbFieldName, BindingSource bindingSource, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
		{
			AddDBLink(formControl, dbFieldName, bindingSource as object, formatHandler, parseHandler);
		}

		public static void AddDBLink(Control formControl, string dbFieldName, DataTable dt, string propertyName, bool formattingEnabled, object nullValue)
		{
			AddDBLink(formControl, dbFieldName, dt as object, propertyName, formattingEnabled, nullValue);
		}

		public static void AddDBLink(Control formControl, string dbFieldName, DataRow row, string propertyName, bool formattingEnabled, object nullValue)
		{
			AddDBLink(formControl, dbFieldName, row as object, propertyName, formattingEnabled, nullValue);
		}

		private static void AddDBLink(Control formControl, string dbFieldName, object obj)
		{
			AddDBLink(formControl, dbFieldName, obj, null, null);
		}

		#region Data Binding
		/// <summary>
		/// Composite controls pass the binding through to the inner control that holds the value,
		/// recursing until a plain control is reached. The property bound is the one ControlManager
		/// reports as the value property.
		/// </summary>
		public static void AddDBLink(Control formControl, string dbFieldName, object obj, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
		{
			// Determine control type and return if necessary
			Type controlType = formControl.GetType();

			// Take care of special controls we would like to tunnel to internal member controls
			if (controlType == typeof(LanbeLia.Controls.Common.BToggleTextBox) || controlType.IsSubclassOf(typeof(LanbeLia.Controls.Common.BToggleTextBox)))
			{
				LanbeLia.Controls.Common.BToggleTextBox toggleTextBox = formControl as LanbeLia.Controls.Common.BToggleTextBox;
				formControl = toggleTextBox.EditControl;
				AddDBLink(formControl, dbFieldName, obj, formatHandler, parseHandler);
			}
			else if (controlType == typeof(BFileBrowserTextBox))
			{
				BFileBrowserTextBox fileBrowserTextBox = formControl as BFileBrowserTextBox;
				formControl = fileBrowserTextBox.EditControl;
				AddDBLink(formControl, dbFieldName, obj, formatHandler, parseHandler);
			}
			else if (controlType.IsSubclassOf(typeof(BEditAndLookupBase)) || controlType == typeof(LanbeLia.Controls.Internal.BEditAndLookupBase))
			{
				// Take care of special controls we would like to tunnel to internal member controls
				BEditAndLookupBase editAndLookupBase = formControl as BEditAndLookupBase;
				formControl = editAndLookupBase.EditControl;
				AddDBLink(formControl, dbFieldName, obj, formatHandler, parseHandler);

				// Special case for GLNumber.  Trigger the appearance of the image for the first record selected
				if (controlType == typeof(LanbeLia.Controls.Common.BGLNumber))
				{
					// Shrinking and restoring the width forces a resize so the GL number control
					// redraws its image for the first selected record.
					formControl.Width -= 1;
					formControl.Width += 1;
				}
			}
			else if (controlType == typeof(LanbeLia.Controls.Common.BDateTextBoxWithLookup))
			{
				BDateTextBoxWithLookup dateTextBoxWithLookup = formControl as BDateTextBoxWithLookup;
				formControl = dateTextBoxWithLookup.DateTextbox;
				AddDBLink(formControl, dbFieldName, obj, formatHandler, parseHandler);
			}
			else if (formControl.GetType().IsSubclassOf(typeof(BDateTextBoxWithLookupAndLabel)) || formControl is BDateTextBoxWithLookupAndLabel)
			{
				BDateTextBoxWithLookupAndLabel dateTextBoxWithLookupAndLabel = formControl as BDateTextBoxWithLookupAndLabel;
				formControl = dateTextBoxWithLookupAndLabel.EditControl;
				AddDBLink(formControl, dbFieldName, obj, formatHandler, parseHandler);
			}
			else if (formControl.GetType().IsSubclassOf(typeof(BComboBoxWithLabel)) || formControl is BComboBoxWithLabel)
			{
				BComboBoxWithLabel comboBoxWithLabel = formControl as BComboBoxWithLabel;
				formControl = comboBoxWithLabel.EditControl;
				AddDBLink(formControl, dbFieldName, obj, formatHandler, parseHandler);
			}
			else
			{

				string propertyName = ControlManager.GetValueProperty(formControl);

				AddDBLink(formControl, dbFieldName, obj, propertyName, true, ControlManager.GetDBNullValue(formControl), formatHandler, parseHandler);
			}
		}

		private static void AddDBLink(Control formControl, string dbFieldName, object dataSource, string propertyName, bool formattingEnabled, object nullValue)
		{
			AddDBLink(formControl, dbFieldName, dataSource, propertyName, formattingEnabled, nullValue, null, null);
		}

		/// <summary>
		/// All binding failures are caught and shown in a message box instead of being thrown. A
		/// null dataSource is ignored.
		/// </summary>
		private static void AddDBLink(Control formControl, string dbFieldName, object dataSource, string propertyName, bool formattingEnabled, object nullValue, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
		{
			if (dataSource == null)
			{
				return;
			}

			string errMsg = string.Empty;

			try
			{
				// Remove an existing binding on the same control property
				for (int i = 0; i < formControl.DataBindings.Count; i++)
				{
					Binding existingBinding = formControl.DataBindings[i];

					if (existingBinding.PropertyName.ToString().ToLower() == propertyName.ToLower())
					{
						formControl.DataBindings.RemoveAt(i);
						break;
					}
				}

				Dictionary<object, object> bindingSourceDictionary = null;
				Control parentControl = formControl.Parent;

				// Check the parent controls to find the binding source dictionary
				if (formControl.Parent != null)
				{
					// The nearest IRecordView, or a RecordChildForm's RecordView, owns the shared
					// dictionary of binding sources. A RecordChildForm without a view stops the
					// search with no dictionary.
					for (; parentControl != null; parentControl = parentControl.Parent)
					{
						if (parentControl is IRecordView)
						{
							bindingSourceDictionary = (parentControl as IRecordView).BindingSourceDictionary;
							break;
						}
						else if (parentControl is RecordChildForm)
						{
							if ((parentControl as RecordChildForm).RecordView == null)
							{
								break;
							}

							bindingSourceDictionary = (parentControl as RecordChildForm).RecordView.BindingSourceDictionary;
							break;
						}
					}
				}

				Binding binding = null;

				// Share one BindingSource per data source within the record view
				if (bindingSourceDictionary != null && !(dataSource is BindingSource))
				{
					BindingSource bindingSource;

					if (bindingSourceDictionary.ContainsKey(dataSource))
					{
						bindingSource = bindingSourceDictionary[dataSource] as BindingSource;
					}
					else
					{
						bindingSource = new BindingSource();
						bindingSource.DataSource = dataSource;
						bindingSourceDictionary.Add(dataSource, bindingSource);
					}

					// Remove stale bindings of the same control to the same field
					for (int i = bindingSource.CurrencyManager.Bindings.Count - 1; i >= 0; i--)
					{
						Binding existingBinding = bindingSource.CurrencyManager.Bindings[i];

						if (existingBinding.Control != null)
						{
							if (existingBinding.BindingMemberInfo.BindingField == dbFieldName && existingBinding.Control.Name == formControl.Name)
							{
								if (
									existingBinding.Control.Parent == null ||
									formControl.Parent == null ||
									existingBinding.Control.Parent.Name == formControl.Parent.Name
								)
								{
									existingBinding.Control.DataBindings.Remove(existingBinding);
								}
							}
						}
					}

					binding = new Binding(propertyName, bindingSource, dbFieldName);
				}
				else
				{
					binding = new Binding(propertyName, dataSource, dbFieldName);
				}

				// OnPropertyChanged writes every change to the source at once instead of waiting
				// for validation.
				binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

				// The default NullValue is kept so it can be restored below for columns that do
				// not allow nulls.
				object defaultNullValue = binding.NullValue;
				binding.NullValue = nullValue;

				if (formatHandler == null)
				{
					binding.Format += new ConvertEventHandler(dataBinding_Format);
				}
				else
				{
					binding.Format += new ConvertEventHandler(formatHandler);
				}

				if (parseHandler == null)
				{
					binding.Parse += new ConvertEventHandler(dataBinding_Parse);
				}
				else
				{
					binding.Parse += new ConvertEventHandler(parseHandler);
				}

				bool visibleChange = formControl.Visible;

				// The control is made visible for the duration of the Add, and the visibility
				// saved in visibleChange is restored afterwards. A hidden control inside a visible
				// parent may otherwise not read its initial value.
				if (!formControl.Visible && formControl.Parent != null && formControl.Parent.Visible)
				{
					formControl.Visible = true;
				}

				binding.FormattingEnabled = formattingEnabled;
				formControl.DataBindings.Add(binding);

				// Remember the controls bound to the column
				if (dataSource is DataTable)
				{
					DataTable boundTable = dataSource as DataTable;

					if (boundTable.Columns.Contains(dbFieldName))
					{
						List<Control> boundControls;

						if (!boundTable.Columns[dbFieldName].ExtendedProperties.Contains("Controls"))
						{
							boundControls = new List<Control>();
							boundTable.Columns[dbFieldName].ExtendedProperties.Add("Controls", boundControls);
						}
						else
						{
							boundControls = boundTable.Columns[dbFieldName].ExtendedProperties["Controls"] as List<Control>;
						}

						if (!boundControls.Contains(formControl))
						{
							boundControls.Add(formControl);
						}
					}
				}

				if (!visibleChange && formControl.Parent != null && formControl.Parent.Visible)
				{
					formControl.Visible = false;
				}

				// Get the table since DataSource can be DataTable, DataRow, or BindingSource
				DataTable dataTable = null;
				if (dataSource is DataTable)
				{
					dataTable = dataSource as DataTable;
				}
				else if (dataSource is DataRow)
				{
					dataTable = (dataSource as DataRow).Table;
				}
				else if (dataSource is BindingSource)
				{
					BindingSource sourceBindingSource = dataSource as BindingSource;

					if (sourceBindingSource.DataSource is DataTable)
					{
						dataTable = sourceBindingSource.DataSource as DataTable;
					}
					else if (sourceBindingSource.DataSource is DataRow)
					{
						dataTable = (sourceBindingSource.DataSource as DataRow).Table;
					}
				}

				if (dataTable != null)
				{
					// Get the table schema, cached per table name
					DataTable schemaTable = null;

					// Schemas are cached by table name, including null results, so a failed lookup
					// is not retried for that name.
					if (!ApplicationGlobal.TableSchemaDictionary.ContainsKey(dataTable.TableName))
					{
						schemaTable = DatabaseFormLinker.GetTableSchema(dataTable.TableName);

						if (schemaTable != null)
						{
							schemaTable.TableName = dataTable.TableName;
						}

						ApplicationGlobal.TableSchemaDictionary[dataTable.TableName] = schemaTable;
					}
					else
					{
						schemaTable = ApplicationGlobal.TableSchemaDictionary[dataTable.TableName];
					}

					if (schemaTable != null && schemaTable.Columns.Contains(dbFieldName))
					{
						Control fieldLengthControl = formControl;
						ISetControlFieldLengthCompositeControl compositeControl = formControl as ISetControlFieldLengthCompositeControl;

						if (compositeControl != null)
						{
							fieldLengthControl = compositeControl.GetControlToSetFieldLengthOn();
						}

						// Limit the text length to the column's length
						if (fieldLengthControl is TextBoxBase)
						{
							TextBoxBase textBox = fieldLengthControl as TextBoxBase;
							int currentMaxLength = textBox.MaxLength;

							// MaxLength is only ever lowered, never raised. A column length of 0
							// or less leaves the text box unchanged.
							if (currentMaxLength > schemaTable.Columns[dbFieldName].MaxLength && schemaTable.Columns[dbFieldName].MaxLength > 0)
							{
								textBox.MaxLength = schemaTable.Columns[dbFieldName].MaxLength;
							}
						}

						// Limit the number range to the column's type
						if (schemaTable.Columns[dbFieldName].DataType == typeof(int) && fieldLengthControl is BNumberBox)
						{
							BNumberBox numberBox = fieldLengthControl as BNumberBox;
							// Clamps the number box range to the int range when the column is an
							// int.
							numberBox.Maximum = Math.Min(int.MaxValue, numberBox.Maximum);
							numberBox.Minimum = Math.Max(int.MinValue, numberBox.Minimum);
						}

						if (!schemaTable.Columns[dbFieldName].AllowDBNull)
						{
							// For non-nullable columns the control's null value is replaced by the
							// binding default, so a cleared control does not write that value.
							binding.NullValue = defaultNullValue;
						}
					}
				}
			}
			catch (Exception e)
			{
				errMsg = e.Message;
			}

			if (errMsg != string.Empty)
			{
				string exMsg = "Error setting up data binding for the database field: " + dbFieldName;
				BMessageBoxWithDetails.Show(exMsg, "Error", errMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Binds a property of a data source object to the control, limiting the text length of text boxes.
		/// </summary>
		public static void AddObjectLink(Control formControl, string dataSourcePropertyName, object dataSource, int maxLength)
		{
			// The MaxLength is applied before binding, and only to text boxes.
			if (formControl is TextBoxBase)
			{
				(formControl as TextBoxBase).MaxLength = maxLength;
			}
			AddObjectLink(formControl, dataSourcePropertyName, dataSource);
		}

		/// <summary>
		/// Binds a property of a data source object to the control's value property.
		/// </summary>
		public static void AddObjectLink(this Control formControl, string dataSourcePropertyName, object dataSource)
		{
			AddObjectLink(formControl, string.Empty, dataSourcePropertyName, dataSource, null, null, true);
		}

		/// <summary>
		/// Binds a property of a data source object to the given control property.
		/// </summary>
		public static void AddObjectLink(this Control formControl, string controlProperty, string dataSourcePropertyName, object dataSource)
		{
			AddObjectLink(formControl, controlProperty, dataSourcePropertyName, dataSource, null, null, true);
		}

		/// <summary>
		/// Binds a property of a data source object to the control's value property using the given format and parse handlers.
		/// </summary>
		public static void AddObjectLink(Control formControl, string dataSourcePropertyName, object dataSource, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
		{
			AddObjectLink(formControl, string.Empty, dataSourcePropertyName, dataSource, formatHandler, parseHandler, true);
		}

		/// <summary>
		/// Binds a property of a data source object to the given control property using the given format and parse handlers.
		/// </summary>
		public static void AddObjectLink(Control formControl, string controlProperty, string dataSourcePropertyName, object dataSource, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler, bool checkForApplicableSubControl = true)
		{
			Type controlType = formControl.GetType();

			// Check for sub controls first
			if (checkForApplicableSubControl)
			{
				// Take care of special controls we would like to tunnel to internal member controls
				if (controlType == typeof(LanbeLia.Controls.Common.BToggleTextBox) || controlType.IsSubclassOf(typeof(LanbeLia.Controls.Common.BToggleTextBox)))
				{
					LanbeLia.Controls.Common.BToggleTextBox toggleTextBox = formControl as LanbeLia.Controls.Common.BToggleTextBox;
					formControl = toggleTextBox.EditControl;
					AddObjectLink(formControl, controlProperty, dataSourcePropertyName, dataSource, formatHandler, parseHandler);
					return;
				}

				if (controlType.IsSubclassOf(typeof(BEditAndLookupBase)) || controlType == typeof(LanbeLia.Controls.Internal.BEditAndLookupBase))
				{
					// Take care of special controls we would like to tunnel to internal member controls
					BEditAndLookupBase editAndLookupBase = formControl as BEditAndLookupBase;
					formControl = editAndLookupBase.EditControl;
					AddObjectLink(formControl, controlProperty, dataSourcePropertyName, dataSource, formatHandler, parseHandler);
					return;
				}

				if (controlType == typeof(BFileBrowserTextBox))
				{
					BFileBrowserTextBox fileBrowserTextBox = formControl as BFileBrowserTextBox;
					formControl = fileBrowserTextBox.EditControl;
					AddObjectLink(formControl, controlProperty, dataSourcePropertyName, dataSource, formatHandler, parseHandler);
					return;
				}
				else if (controlType == typeof(BDateTextBoxWithLookup))
				{
					BDateTextBoxWithLookup dateTextBoxWithLookup = formControl as BDateTextBoxWithLookup;
					formControl = dateTextBoxWithLookup.DateTextbox;
					AddObjectLink(formControl, controlProperty, dataSourcePropertyName, dataSource, formatHandler, parseHandler);
					return;
				}
			}

			ArgumentChecker.Null(formControl, "formControl");
			ArgumentChecker.NullOrEmpty(dataSourcePropertyName, "dataSourcePropertyName");
			ArgumentChecker.Null(dataSource, "dataSource");

			// An empty controlProperty means the control's value property, as reported by
			// ControlManager.
			if (controlProperty == string.Empty)
			{
				controlProperty = ControlManager.GetValueProperty(formControl);
			}

			string errMsg = string.Empty;

			try
			{
				for (int i = 0; i < formControl.DataBindings.Count; i++)
				{
					Binding existingBinding = formControl.DataBindings[i];

					if (existingBinding.PropertyName.ToString().ToLower() == controlProperty.ToLower())
					{
						formControl.DataBindings.RemoveAt(i);
						break;
					}
				}

				BindingSource existingBindingSource = null;
				Control parentControl = formControl.Parent;

				// Check the parent controls to find the binding source
				if (formControl.Parent != null)
				{
					for (; parentControl != null; parentControl = parentControl.Parent)
					{
						if (parentControl is MelveTor.Interfaces.IPersistentView)
						{
							existingBindingSource = (BindingSource)(parentControl as MelveTor.Interfaces.IPersistentView).BindingSource;
							break;
						}
						else if (parentControl is PersistentChildForm)
						{
							if ((parentControl as PersistentChildForm).PersistentView == null)
							{
								break;
							}

							existingBindingSource = (BindingSource)(parentControl as PersistentChildForm).PersistentView.BindingSource;
							break;
						}
					}
				}

				Binding binding = null;

				// Use the view's binding source when it holds the same type of data source
				if (existingBindingSource != null && existingBindingSource.DataSource.GetType() == dataSource.GetType())
				{
					binding = new Binding(controlProperty, existingBindingSource, dataSourcePropertyName);
				}
				else
				{
					binding = new Binding(controlProperty, dataSource, dataSourcePropertyName);
				}

				binding.FormattingEnabled = true;
				binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

				if (formatHandler == null)
				{
					binding.Format += new ConvertEventHandler(dataBinding_Format);
				}
				else
				{
					binding.Format += new ConvertEventHandler(formatHandler);
				}

				if (parseHandler == null)
				{
					binding.Parse += new ConvertEventHandler(dataBinding_Parse);
				}
				else
				{
					binding.Parse += new ConvertEventHandler(parseHandler);
				}

				bool visibleChange = formControl.Visible;

				if (!formControl.Visible && formControl.Parent != null && formControl.Parent.Visible)
				{
					formControl.Visible = true;
				}

				formControl.DataBindings.Add(binding);

				if (!visibleChange && formControl.Parent != null && formControl.Parent.Visible)
				{
					formControl.Visible = false;
				}
			}
			catch (Exception e)
			{
				errMsg = e.Message;
			}

			if (errMsg != string.Empty)
			{
				string exMsg = "Error setting up data binding for the property: " + dataSourcePropertyName;
				BMessageBoxWithDetails.Show(exMsg, "Error", errMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static void dataBinding_FormatTextWithAmpersandForLabel(object sender, ConvertEventArgs e)
		{
			if (e.DesiredType == typeof(string))
			{
				// Labels treat a single "&" as a mnemonic marker, so it is doubled to show it as
				// written. A null value throws here.
				e.Value = e.Value.ToString().Replace("&", "&&");
			}
		}

		public static void dataBinding_FormatMoney(object sender, ConvertEventArgs e)
		{
			// null and DBNull are first converted by DataTools, and anything still null shows as
			// zero currency.
			if (e.Value == DBNull.Value || e.Value == null)
			{
				e.Value = DataTools.ToType(e.Value, e.DesiredType);
			}

			if (!Convert.IsDBNull(e.Value) && e.Value != null)
			{
				if (e.Value.GetType() == typeof(string))
				{
					double val = 0;

					// Text that cannot be parsed becomes 0, shown in the current culture's
					// currency format.
					double.TryParse((string)e.Value, out val);

					e.Value = val.ToString("c");
				}
				else if (e.Value.GetType() == typeof(double))
				{
					e.Value = ((double)e.Value).ToString("c");
				}
				else if (e.Value.GetType() == typeof(decimal))
				{
					e.Value = ((decimal)e.Value).ToString("c");
				}
			}
			else
			{
				double val = 0.0;
				e.Value = val.ToString("c");
			}
		}

		public static void dataBinding_ParseMoney(object sender, ConvertEventArgs e)
		{
			if (e.Value == DBNull.Value || e.Value == null)
			{
				e.Value = DataTools.ToType(e.Value, e.DesiredType);
			}

			// Throws when DataTools returns null for a null input. The parsed number is returned
			// as a string, leaving the final conversion to the binding.
			if (e.Value.GetType() == typeof(string))
			{
				double val = 0;

				DataTools.StringToDouble((string)e.Value, out val);

				e.Value = val.ToString();
			}
		}

		public static void dataBinding_FormatDate(object sender, ConvertEventArgs e)
		{
			if (e.Value == DBNull.Value || e.Value == null)
			{
				e.Value = DataTools.ToType(e.Value, e.DesiredType);
			}

			if (!Convert.IsDBNull(e.Value) && e.Value != null && e.Value.ToString() != string.Empty)
			{
				if ((e.Value.GetType() == typeof(DateTime)) || (e.Value.GetType() == typeof(DateTime?)))
				{
					// Dates show as month/day/year whatever the culture; null or empty values show
					// "N/A".
					e.Value = DataTools.ToType<DateTime>(e.Value).ToString("MM/dd/yyyy");
				}
				else if (e.Value.GetType() == typeof(string))
				{
					e.Value = e.Value.ToString();
				}
			}
			else
			{
				e.Value = "N/A";
			}
		}

		public static void dataBinding_FormatDateTime(object sender, ConvertEventArgs e)
		{
			if (e.Value == DBNull.Value || e.Value == null)
			{
				e.Value = DataTools.ToType(e.Value, e.DesiredType);
			}

			if (!Convert.IsDBNull(e.Value) && e.Value != null)
			{
				if ((e.Value.GetType() == typeof(DateTime)) || (e.Value.GetType() == typeof(DateTime?)))
				{
					// "g" is the current culture's short date plus short time.
					e.Value = DataTools.ToType<DateTime>(e.Value).ToString("g");
				}
				else if (e.Value.GetType() == typeof(string))
				{
					e.Value = e.Value.ToString();
				}
			}
			else
			{
				e.Value = "N/A";
			}
		}

		public static void dataBinding_ParseDate(object sender, ConvertEventArgs e)
		{
			if (e.Value == DBNull.Value || e.Value == null)
			{
				e.Value = DataTools.ToType(e.Value, e.DesiredType);
			}

			if (e.Value.GetType() == typeof(string))
			{
				DateTime dt = DateTime.Today;

				// Unparsable text is passed to DataTools for the desired type instead of being
				// rejected.
				if (!DateTime.TryParse(e.Value.ToString(), out dt))
				{
					e.Value = DataTools.ToType(e.Value, e.DesiredType);
				}
				else
				{
					e.Value = dt;
				}
			}
		}

		public static void dataBinding_FormatSSN(object sender, ConvertEventArgs e)
		{
			if (e.Value == DBNull.Value || e.Value == null)
				return;

			e.Value = StringTools.GetFormattedSocialSecurityNumber(e.Value.ToString());
		}

		public static void dataBinding_FormatPervasiveSingleChar(object sender, ConvertEventArgs e)
		{
			// e.Value must not be null here, since GetType is called on it.
			if (e.DesiredType == typeof(bool) && e.Value.GetType() != typeof(bool))
			{
				e.Value = PervasiveTools.SingleCharToBool(e.Value);
			}
			else if (e.DesiredType == typeof(int) && e.Value.GetType() != typeof(int))
			{
				e.Value = PervasiveTools.SingleCharToInt(e.Value);
			}
		}

		public static void dataBinding_ParsePervasiveSingleChar(object sender, ConvertEventArgs e)
		{
			string val = string.Empty;

			if (e.Value.GetType() == typeof(bool))
			{
				// Produces an expression string such as "CHAR(1)" or "CHAR(0)", not a character
				// value.
				val = "CHAR(" + (((bool)e.Value) == true ? "1" : "0") + ")";

				e.Value = val;
			}
			else if (e.Value.GetType() == typeof(int))
			{
				val = "CHAR(" + ((int)e.Value).ToString() + ")";
				e.Value = val;
			}
		}

		/// <summary>
		/// The default format handler. It maps DBNull and DateTime.MinValue to null so date
		/// controls show empty. For labels it renders bool, "Y"/"N" and short 1/0 as Yes/No, dates
		/// as MM/dd/yyyy, and index-based int columns as their configured strings.
		/// </summary>
		private static void dataBinding_Format(object sender, ConvertEventArgs e)
		{
			if (e.Value == DBNull.Value || e.Value == null)
			{
				e.Value = DataTools.ToType(e.Value, e.DesiredType);
			}
			else if (e.DesiredType == typeof(DateTime?))
			{
				DateTime? date = (DateTime?)e.Value;

				if (!date.HasValue || (date.HasValue && date.GetValueOrDefault() == DateTime.MinValue))
				{
					e.Value = null;
				}
			}
			else if (e.DesiredType == typeof(DateTime))
			{
				if (DataTools.ToType<DateTime>(e.Value) == DateTime.MinValue)
				{
					e.Value = null;
				}
			}
			else if (e.DesiredType == typeof(TimeSpan) && e.Value is DateTime)
			{
				e.Value = DataTools.ToType<TimeSpan>(e.Value);
			}

			if (!Convert.IsDBNull(e.Value) && e.Value != null)
			{
				if (sender is Binding && e.DesiredType == typeof(string))
				{
					if (((Binding)sender).BindableComponent is BComboBox)
					{
						BComboBox combobox = ((Binding)sender).BindableComponent as BComboBox;

						if (!combobox.IndexBased)
						{
							if (e.Value != null && e.Value.GetType() != typeof(string) && e.Value.GetType() == typeof(DateTime))
							{
								e.Value = ((DateTime)e.Value).ToString("MM/dd/yyyy");
							}
						}
					}
					if (((Binding)sender).BindableComponent is Label)
					{
						if (e.Value.GetType() == typeof(bool))
						{
							if ((bool)e.Value == true)
							{
								e.Value = "Yes";
							}
							else
							{
								e.Value = "No";
							}
						}
						else if (e.Value.GetType() == typeof(string))
						{
							string val = e.Value.ToType<string>().Trim();
							if (val == "Y")
							{
								e.Value = "Yes";
							}
							else if (val == "N")
							{
								e.Value = "No";
							}
							else
							{
								e.Value = val;
							}
						}
						else if (e.Value.GetType() == typeof(short))
						{
							if (DataTools.ToType<short>(e.Value) == 1)
							{
								e.Value = "Yes";
							}
							else if (DataTools.ToType<short>(e.Value) == 0)
							{
								e.Value = "No";
							}
						}
						else if (e.Value.GetType() == typeof(DateTime?) || e.Value.GetType() == typeof(DateTime))
						{
							e.Value = DataTools.ToType<DateTime>(e.Value).ToString("MM/dd/yyyy");
						}
						else if (e.Value.GetType() == typeof(int))
						{
							Binding bind = sender as Binding;

							// Get the table since DataSource on binding can be DataTable, DataRow, or BindingSource
							DataTable dataTable = null;
							if (bind.DataSource is DataTable)
							{
								dataTable = bind.DataSource as DataTable;
							}
							else if (bind.DataSource is DataRow)
							{
								dataTable = (bind.DataSource as DataRow).Table;
							}
							else if (bind.DataSource is BindingSource)
							{
								if (((BindingSource)bind.DataSource).DataSource is DataTable)
								{
									dataTable = ((BindingSource)bind.DataSource).DataSource as DataTable;
								}
								else if (((BindingSource)bind.DataSource).DataSource is DataRow)
								{
									dataTable = (((BindingSource)bind.DataSource).DataSource as DataRow).Table;
								}
							}

							// If we found a table for the binding
							if (dataTable != null)
							{
								// Get its table view information
								TableViewInformationBase tvi = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(dataTable.TableName);

								if (tvi != null)
								{
									// If we found index based settings for the binding field
									if (tvi.TableInformation.IndexColumns.ContainsKey(bind.BindingMemberInfo.BindingField))
									{
										if (tvi.TableInformation.IndexColumns[bind.BindingMemberInfo.BindingField].IsIndexBasedField)
										{
											string[] indexBasedStrings = tvi.TableInformation.IndexColumns[bind.BindingMemberInfo.BindingField].IndexBasedStringValues;

											int index = DataTools.ToType<int>(e.Value);

											// Indexes outside the configured strings leave the
											// number unchanged.
											if (index >= 0 && index < indexBasedStrings.Length)
											{
												e.Value = indexBasedStrings[index];
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The default parse handler. Null dates stay null instead of becoming a minimum date.
		/// Label text "yes" (any case) parses to 1 and anything else to 0. Combo box values are
		/// converted to enums, and time span boxes go back to DateTime.
		/// </summary>
		private static void dataBinding_Parse(object sender, ConvertEventArgs e)
		{
			if (e.Value == DBNull.Value || e.Value == null)
			{
				// Controlling date Parse-Format is too difficult, so we're allowing us to set to null
				// without it being converted to a minimum date value in this section.
				if (e.DesiredType != typeof(DateTime) && e.DesiredType != typeof(DateTime?))
				{
					e.Value = DataTools.ToType(e.Value, e.DesiredType);
				}
			}

			if (sender is Binding)
			{
				if (((Binding)sender).BindableComponent is Label)
				{
					// A null value that reaches this check throws on GetType.
					if (((e.DesiredType == typeof(bool)) && (e.Value.GetType() != typeof(bool))) ||
						((e.DesiredType == typeof(short)) && (e.Value.GetType() != typeof(short))))
					{
						if (e.Value is string)
						{
							string value = e.Value as string;

							if (value == null || value == string.Empty)
							{
								e.Value = 0;
							}
							else if (value.ToLower() == "yes")
							{
								e.Value = 1;
							}
							else
							{
								e.Value = 0;
							}
						}
					}
				}
				else if (((Binding)sender).BindableComponent is BComboBox)
				{
					if (e.DesiredType.IsSubclassOf(typeof(Enum)))
					{
						e.Value = DataTools.ToType(e.Value, e.DesiredType);
					}
				}
				else if (((Binding)sender).BindableComponent is BTimeSpanTextBox)
				{
					e.Value = DataTools.ToType<DateTime>(e.Value);
				}
			}
		}
		#endregion

		#region Additional helper methods
		/// <summary>
		/// Indicates if an editing control in a LanbeLia.Controls.Common.BDataGridViewEdit control passes
		/// the validation of the grid's current cell.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		internal static bool CheckEditingControlPassesValidation(Control control)
		{
			bool valid = true;

			if (control is IDataGridViewEditingControl)
			{
				IDataGridViewEditingControl dataGridViewEditingControl = control as IDataGridViewEditingControl;

				BDataGridViewEdit dataGridViewEdit = null;

				if (dataGridViewEditingControl.EditingControlDataGridView is BDataGridViewEdit)
				{
					dataGridViewEdit = dataGridViewEditingControl.EditingControlDataGridView as BDataGridViewEdit;
				}

				// Validate the edited value against the grid's current cell
				if (dataGridViewEdit != null && dataGridViewEdit.CurrentCell != null)
				{
					bool cancel = false;

					DataGridViewCell cell = dataGridViewEdit.CurrentCell;

					// Reflection is used for the formatted value so that cell types without
					// GetFormattedValueWrapper still validate with the raw value.
					MethodInfo method = cell.GetType().GetMethod("GetFormattedValueWrapper");

					object val = ControlManager.GetValue(control);

					if (method != null)
					{
						DataGridViewCellStyle cellStyle = dataGridViewEdit.Columns[cell.ColumnIndex].DefaultCellStyle;

						object returnVal = method.Invoke(cell, new object[] { val, dataGridViewEdit.CurrentCell.RowIndex, cellStyle, null, null, null });

						if (returnVal != null)
						{
							val = returnVal;
						}
					}

					dataGridViewEdit.ValidateCell(dataGridViewEdit.CurrentCell.RowIndex, dataGridViewEdit.CurrentCell.ColumnIndex, val, false, ref cancel);

					if (cancel == true)
					{
						return false;
					}
				}
			}

			return valid;
		}

		/// <summary>
		/// Indicates whether the code runs inside the Visual Studio designer.
		/// </summary>
		/// <returns></returns>
		public static bool DesignMode()
		{
			// Detects the designer from the AppDomain manager's type name, since a Component's
			// DesignMode is unavailable from static code.
			return
				AppDomain.CurrentDomain.DomainManager != null &&
				(
					AppDomain.CurrentDomain.DomainManager.ToString().ToLower().Contains("microsoft.visualstudio.commonide") ||
					AppDomain.CurrentDomain.DomainManager.ToString().ToLower().Contains("microsoft.visualstudio.platform.vsappdomainmanager")
				);
		}

		/// <summary>
		/// Pairs text shown in lists (through ToString) with a value kept behind it.
		/// </summary>
		public class DisplayValuePair
		{
			public DisplayValuePair(string Display, object Value)
			{
				_Display = Display;
				_Value = Value;
			}

			private string _Display;
			private object _Value;

			public override string ToString()
			{
				return _Display;
			}

			public string Display
			{
				get { return _Display; }
			}

			public object Value
			{
				get { return _Value; }
			}
		}

		public static void SetControlsReadOnly(Control.ControlCollection controls, bool readOnly)
		{
			foreach (Control c in controls)
			{
				// Labels, lookup buttons, panels and OK/Cancel controls are left untouched at the
				// top level only; SetReadOnly still recurses into nested ones except OkCancel.
				if (!(c is BLabel
					|| c is BLookupButton
					|| c is BDateLookupButton
					|| c is BPanel
					|| c is OkCancel))
				{
					SetReadOnly(c, readOnly);
				}
			}
		}

		public static void SetReadOnly(this Control c, bool readOnly)
		{
			if (c is BDataGridViewReadOnly)
			{
				// Leave read-only true all the time for this type of control
				return;
			}
			// Controls implementing IReadOnly get the property set directly; otherwise
			// the read-only state is applied to each child control.
			if (c is IReadOnly && (c as IReadOnly).ReadOnly != readOnly)
			{
				(c as IReadOnly).ReadOnly = readOnly;
			}
			else
			{
				// Children are copied first so that changes to the Controls collection during the
				// recursion cannot break the enumeration.
				List<Control> children = new List<Control>();

				foreach (Control c2 in c.Controls)
				{
					children.Add(c2);
				}

				foreach (Control c2 in children)
				{
					if (!(c2 is OkCancel || c2.Name == "panelSaveCancel"))
					{
						SetReadOnly(c2, readOnly);
					}
				}
			}
		}

		/// <summary>
		/// Tests if a control is a LanbeLia super class for containing other controls
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static bool ControlIsBRALANORContainerControl(Control control)
		{
			return control is BWinGroupBox ||
				control is BWinTabControl ||
				control is GroupPanel ||
				control is BFlowLayoutPanel ||
				control is BPanel ||
				control is BTableLayoutPanel;
		}

		/// <summary>
		/// Set the SecurityItem object on the control and recursively on its children
		/// </summary>
		/// <param name="securityItem"></param>
		/// <param name="control"></param>
		public static void SetSecurityItemForChildren(MelveTor.Security.User.SecurityItem securityItem, Control control, bool includeButtons)
		{
			// Children are set before the control itself, and buttons keep their children updated
			// even when excluded.
			foreach (Control child in control.Controls)
			{
				SetSecurityItemForChildren(securityItem, child, includeButtons);
			}

			if (!includeButtons && control is Button)
			{
				return;
			}

			if (control is ISecuredItem)
			{
				(control as ISecuredItem).SecurityItem = securityItem;
			}
		}

		public static T GetControl<T>(Control parent, string controlName)
		{
			// Returns default(T) unless exactly one control with the name exists anywhere below
			// the parent. Bindable wrappers resolve to their edit control, or to their label when
			// T is named "IBLabel".
			Control[] controls = parent.Controls.Find(controlName, true);

			if (controls.Length == 1)
			{
				Control temp = controls[0];

				if (temp is BBindableControlBase)
				{
					if (typeof(T).Name.Equals("IBLabel"))
					{
						temp = (temp as BBindableControlBase).AssociatedLabel;
					}
					else
					{
						temp = (temp as BBindableControlBase).EditControl;
					}
				}

				if (temp is T)
				{
					return (T)((object)temp);
				}
				else if (temp is BToggleTextBox)
				{
					if ((temp as BToggleTextBox).EditControl is T)
					{
						return (T)((object)(temp as BToggleTextBox).EditControl);
					}
				}
				else if (temp is BEditAndLookupBase)
				{
					if ((temp as BEditAndLookupBase).EditControl is T)
					{
						return (T)((object)(temp as BEditAndLookupBase).EditControl);
					}
				}
			}

			return default(T);
		}
		#endregion

		#region Manage unfreezing a control from freeze to calculate
		/// <summary>
		/// Unfreeze the controls bound to calculated columns of the dataset.
		/// </summary>
		/// <param name="dataSet"></param>
		public static void UnfreezeBoundControl(DataSet dataSet)
		{
			foreach (DataTable table in dataSet.Tables)
			{
				foreach (DataColumn col in table.Columns)
				{
					// Only columns that have an Expression (calculated columns) and recorded bound
					// controls are unfrozen, with FreezePainting set to false through reflection.
					if (col.ExtendedProperties.Contains("Controls") && !String.IsNullOrEmpty(col.Expression))
					{
						object controlsObj = col.ExtendedProperties["Controls"];

						IList controlList = controlsObj as IList;

						for (int i = 0; i < controlList.Count; i++)
						{
							object listedControl = controlList[i];
							Type currentType = listedControl.GetType();
							// Using reflection, determine if "FreezePainting" property exists
							PropertyInfo propertyInfo = currentType.GetProperty("FreezePainting");

							if (propertyInfo != null)
							{
								propertyInfo.SetValue(listedControl, false, null);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Scaling Helpers

		public static float defaultFontSize = 8.25f;
		public static float defaultToolStripFontSize = 9f;

		/// <summary>
		/// Set the font size for the toolstrip based on the configured scale factor.
		/// </summary>
		/// <param name="toolStrip"></param>
		public static void SetFontSize(BToolStrip toolStrip)
		{
			// Only fonts still at a default size are scaled, so calling this twice does not scale
			// the font twice.
			if (toolStrip.Font.Size == defaultToolStripFontSize || toolStrip.Font.Size == defaultFontSize)
			{
				toolStrip.Font = ScaleFont(toolStrip.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
			}
		}

		/// <summary>
		/// Set the font size for the toolstrip based on the configured scale factor.
		/// </summary>
		/// <param name="toolStrip"></param>
		public static void SetFontSize(ToolStrip toolStrip)
		{
			if (toolStrip.Font.Size == defaultToolStripFontSize || toolStrip.Font.Size == defaultFontSize)
			{
				toolStrip.Font = ScaleFont(toolStrip.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
			}
		}

		/// <summary>
		/// Set the font size for the control based on the configured scale factor.
		/// </summary>
		/// <param name="control"></param>
		public static void SetFontSize(Control control)
		{
			if (control.Font.Size == defaultFontSize)
			{
				control.Font = ScaleFont(control.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
			}
		}

		/// <summary>
		/// Acquire a new font object with an incremental scale factor when using larger displays or screens to make the
		/// GUI appear normal size.
		/// </summary>
		/// <param name="originalFont"></param>
		/// <param name="scaleFactor"></param>
		/// <returns></returns>
		public static Font ScaleFont(Font originalFont, float scaleFactor)
		{
			if (!ApplicationGlobal.ApplicationConstants.ScalingEnabled)
			{
				return originalFont;
			}
			else
			{
				if (originalFont != null && scaleFactor != 1.0f)
				{
					// The scaled font is always bold whatever the original style. Example: 8.25 at
					// factor 1.2 gives a bold 9.9.
					return new Font(originalFont.FontFamily, originalFont.Size * scaleFactor, FontStyle.Bold);
				}
				else
				{
					return originalFont;
				}
			}
		}

		/// <summary>
		/// Convert a given font to the default Tahoma font
		/// </summary>
		/// <param name="originalFont"></param>
		/// <returns></returns>
		public static Font GetBralanorDefaultFont(Font originalFont)
		{
			return new Font("Tahoma", defaultFontSize, originalFont.Style, originalFont.Unit, originalFont.GdiCharSet, originalFont.GdiVerticalFont);
		}

		#endregion
		/// <summary>
		/// Get the data row bound to the control, using the position of the record view's binding source
		/// for the bound table when the control belongs to a record view.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static DataRow GetBoundDataRow(Control control)
		{
			int position = 0;

			IRecordView recordView = GetRecordView(control);

			// Look for data bindings on the control
			foreach (Binding binding in control.DataBindings)
			{
				// Get the data table using recursion when necessary since the data source can be a table, view or binding source
				DataTable dt = GetDataTableFromDataSource(binding.DataSource, null);

				if (dt != null)
				{
					// Take the position from the record view's binding source for the table
					if (recordView != null)
					{
						// Throws if the record view has no BindingSource for the table; outside a
						// record view the first row (position 0) is returned.
						position = ((recordView.BindingSourceDictionary[dt] as BindingSource).Position);
					}

					// Fail if a row can't be found in the position
					if (position == -1)
					{
						return null;
					}
					else
					{
						return dt.Rows[position];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Get the view this control has been registered to.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static IRecordView GetRecordView(Control control)
		{
			Control parentControl = control.Parent;

			// Check the parent controls to find the record view
			IRecordView recordView = null;
			for (; parentControl != null; parentControl = parentControl.Parent)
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
			}

			return recordView;
		}

		/// <summary>
		/// Handles the different types of datasources (DataView, BindingSource, DataTable, DataSet) to return a DataTable
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="dataMember"></param>
		/// <returns></returns>
		public static DataTable GetDataTableFromDataSource(object dataSource, string dataMember)
		{
			if (dataSource is DataView)
			{
				return (dataSource as DataView).Table;
			}
			else if (dataSource is BindingSource)
			{
				return GetDataTableFromDataSource((dataSource as BindingSource).DataSource, (dataSource as BindingSource).DataMember);
			}
			else if (dataSource is DataTable)
			{
				return dataSource as DataTable;
			}
			else if (dataSource is DataSet)
			{
				// For a DataSet, the data member names the table; an unknown name gives null.
				if ((dataSource as DataSet).Tables.Contains(dataMember))
				{
					return (dataSource as DataSet).Tables[dataMember];
				}
				else
				{
					return null;
				}
			}

			return null;
		}
	}
}
