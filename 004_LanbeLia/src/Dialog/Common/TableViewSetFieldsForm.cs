/*
 * Shows a dialog where the user picks a field from a list and types or chooses a new value for it,
 * swapping in an editor control suited to the field's type, masks or fixed strings. The
 * constructor stores table information and an index map, and SetItemList supplies the field data
 * before the form loads. OnLoad fills and sizes the list and then calls UpdateControls, which
 * builds the editor; each later selection change calls it again. Value reads and writes the
 * current editor through ControlManager. Text accepted with OK is kept in a static per-field
 * history that every instance offers as autocomplete suggestions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using LanbeLia.Controls;

namespace LanbeLia.Dialog.Common
{
	public partial class TableViewSetFieldsForm : BRALANORForm
	{
		#region Properties

		public string TitleText
		{
			get { return Text; }
			set
			{
				if (Text != value)
				{
					Text = value;
				}
			}
		}

		public int SelectedListIndex
		{
			get { return this.lbItemSelectionList.SelectedIndex; }
			set
			{
				// A changed index goes to the list box, whose SelectedIndexChanged handler
				// rebuilds the editor through UpdateControls.
				if (this.lbItemSelectionList.SelectedIndex == value)
				{
					return;
				}
				this.lbItemSelectionList.SelectedIndex = value;
			}
		}

		public bool ExactMatch
		{
			// True only while the editor is a BComboBox, which UpdateControls creates when the
			// selected field has an entry in fieldStrings.
			get { return valueControl is BComboBox; }
		}

		/// <summary>
		/// Static, so the history outlives each dialog and is shared by all of them. It is keyed by
		/// the mapped display name, filled in okCancel1_OkClicked and read by UpdateControls.
		/// </summary>
		static Dictionary<string, List<string> > recentSearches = new Dictionary<string, List<string> >();

		public new object Value
		{
			get
			{
				return ControlManager.GetValue(valueControl);
			}
			set
			{
				ControlManager.SetValue(valueControl, value);
			}
		}

		private char _PasswordChar;
		public char PasswordChar
		{
			get
			{
				return _PasswordChar;
			}
			set
			{
				_PasswordChar = value;
				// The exact type test skips subclasses of BTextBox. The stored character is also
				// reapplied to each new BTextBox that UpdateControls creates.
				if (valueControl != null && valueControl.GetType() == typeof(BTextBox))
				{
					(valueControl as BTextBox).PasswordChar = _PasswordChar;
				}
			}
		}

		/// <summary>
		/// Caps how many rows OnLoad sizes the list to show.
		/// </summary>
		private int _MaximumDisplayedItems = 7;
		public int MaximumDisplayedItems
		{
			get { return _MaximumDisplayedItems; }
			set { _MaximumDisplayedItems = value; }
		}
		#endregion

		#region Fields
		/// <summary>
		/// A value of 0 or more makes OnLoad preselect that index ahead of currentValue.
		/// </summary>
		private int currentIndex = -1;
		/// <summary>
		/// A value of -1 means no limit is applied to new BTextBox editors. The schema block in
		/// UpdateControls declares a local with the same name, which hides this field there.
		/// </summary>
		private int maxLength = -1;
		#endregion

		#region Variables

		/// <summary>
		/// These dictionaries start out case-insensitive, but SetItemList replaces them with the
		/// caller's dictionaries, which keep their own comparers.
		/// </summary>
		public Dictionary<string, ColumnStringsTypes> fieldStringsTypes = new Dictionary<string, ColumnStringsTypes>(
				StringComparer.InvariantCultureIgnoreCase
												  );
		public Dictionary<string, string> maskStrings = new Dictionary<string, string>(
				StringComparer.InvariantCultureIgnoreCase
												  );
		public Dictionary<string, string[] > multiMaskStrings = new Dictionary<string, string[] >(
				StringComparer.InvariantCultureIgnoreCase
												  );
		/// <summary>
		/// Maps each list entry's text to the display name that keys every other per-field
		/// dictionary.
		/// </summary>
		private Dictionary<string, string> displayTextToDisplayName = new Dictionary<string, string>();

		// Arrays
		private object[] itemListArray;		private Type[] typeListArray;

		private object currentValue;
		private string maskString;		private string[] maskStringArray;
		/// <summary>
		/// Blocks re-entry while UpdateControls is running, since changing controls can raise
		/// events that call it again.
		/// </summary>
		private bool updatingControls;

		// Controls
		private Control valueControl;

		// Data structures
		private Dictionary<string, string[] > fieldStrings;
		private TableInformation tableInformation;
		private SortedList<string, string> tableInformationIndices;

		#endregion

		#region Constructor
		public TableViewSetFieldsForm(TableInformation tableInformation, SortedList<string, string> indices)
		{
			InitializeComponent();

			this.tableInformation = tableInformation;
			tableInformationIndices = indices;

			// The list and its label stay hidden until OnLoad knows there are items to show.
			lbItemSelectionList.Visible = false;
			stcInFieldLabel.Visible = false;
			DataEntryMode = false;

			// Once the editor commits its data, focus moves to the OK button.
			CommitControlData += GetSearchValue_CommitControlData;
		}
		#endregion
		#region Methods

		/// <summary>
		/// Must be called before the form loads, or OnLoad shows no list. Each entry of typeList is
		/// matched by position to the list entry at the same index.
		/// </summary>
		public void SetItemList(Type[] typeList, object curVal,
				Dictionary<string, string[]> strings,
				Dictionary<string, string> displayTextToDisplayName,
				Dictionary<string, ColumnStringsTypes> stringTypes,
				Dictionary<string, string> masks,
				Dictionary<string, string[]> multiMasks
								)
		{
			this.displayTextToDisplayName = displayTextToDisplayName;
			// The keys become list entries, in the dictionary's enumeration order.
			var keyset = new List<object>();
			foreach (var key in displayTextToDisplayName.Keys)
				keyset.Add(key);

			itemListArray = keyset.ToArray();
			typeListArray = typeList;
			currentValue = curVal;
			fieldStrings = strings;
			fieldStringsTypes = stringTypes;
			// A null masks or multiMasks argument keeps the existing dictionary, whereas strings
			// and stringTypes are taken even when null.
			if (masks != null)
				maskStrings = masks;
			if (multiMasks != null)
				multiMaskStrings = multiMasks;
		}

		private void UpdateControls()
		{
			if (updatingControls)
			{
				return;
			}

			updatingControls = true;

			// Defaults to a string editor with no masks when there is no valid selection.
			Type type = typeof (string);

			string[] masks = null;

			if (itemListArray != null && lbItemSelectionList.Items.Count > 0 && 
			    lbItemSelectionList.SelectedIndex >= 0 &&
			    lbItemSelectionList.SelectedIndex < typeListArray.GetLength(0))
			{
				type = typeListArray[lbItemSelectionList.SelectedIndex];
				// A field with fixed strings gets a combo box, whatever its listed type.
				if (fieldStrings != null && fieldStrings.ContainsKey(displayTextToDisplayName[lbItemSelectionList.Text]))
				{
					type = typeof (BComboBox);
				}

				if (maskStrings != null && maskStrings.ContainsKey(displayTextToDisplayName[lbItemSelectionList.Text]))
				{
					masks = new string[] {maskStrings[displayTextToDisplayName[lbItemSelectionList.Text]]};
				}
				else if (multiMaskStrings != null && multiMaskStrings.ContainsKey(displayTextToDisplayName[lbItemSelectionList.Text]))
				{
					masks = multiMaskStrings[displayTextToDisplayName[lbItemSelectionList.Text]];
				}
			}

			Type currentType = null;
			// The type compared below is that of the editor's current value, not of the control
			// itself. A null value leaves currentType null, which forces a rebuild.
			if (valueControl != null && ControlManager.GetValue(valueControl) != null)
			{
				currentType = ControlManager.GetValue(valueControl).GetType();
			}

			// The editor is rebuilt when there is none yet, when the value's type differs, for
			// every double field, when leaving a combo box, whenever masks apply, or when leaving
			// a masked box. For example, moving between two unmasked string fields whose editor
			// holds text keeps the same BTextBox and its text.
			if ((valueControl == null) ||
				(currentType != type) || type == typeof (double) ||
				(valueControl is BComboBox && type != typeof (BComboBox)) ||
				((masks != null) || (masks == null && valueControl is BMaskedTextBox))
				)
			{
				if (valueControl != null)
				{
					panel1.Controls.Remove(valueControl);
				}

				// DateTime fields ignore masks and always get the type-based control.
				if (masks != null && type != typeof (DateTime))
				{
					valueControl = ControlManager.GetControl(masks);
				}
				else
				{
					valueControl = ControlManager.GetControl(type);

				}

				valueControl.Name = "controlValue";

				if (valueControl is TextBox)
				{
					string displayName = string.Empty;
					if (lbItemSelectionList.SelectedItem != null)
					{
						displayName = displayTextToDisplayName[lbItemSelectionList.SelectedItem.ToString()];
					}

					(valueControl as TextBox).AutoCompleteMode = AutoCompleteMode.Suggest;
					(valueControl as TextBox).AutoCompleteSource = AutoCompleteSource.CustomSource;

					// With no selection, the history lookup uses an empty key.
					if (recentSearches.ContainsKey(displayName))
					{
						foreach (var item in recentSearches[displayName])
							(valueControl as TextBox).AutoCompleteCustomSource.Add(item);
					}
				}

				if (maxLength != -1 && valueControl.GetType() == typeof (BTextBox))
				{
					(valueControl as BTextBox).MaxLength = maxLength;
				}

				// A form-level mask replaces the plain BTextBox just built, so the autocomplete
				// and MaxLength set above are lost with it.
				if (valueControl.GetType() == typeof (BTextBox))
				{
					if (maskString != null && maskString != string.Empty)
					{
						valueControl = ControlManager.GetControl(maskString);
						valueControl.Name = "controlValue";
					}
					else if (maskStringArray != null)
					{
						valueControl = ControlManager.GetControl(maskStringArray);
						valueControl.Name = "controlValue";
					}
				}

				// A date editor is narrowed to 74 px, with the lookup button 6 px to its right at
				// x = 80 and tabbed to after the editor.
				if (valueControl.GetType() == typeof (BDateTextBox))
				{
					btnDateLookup.TabIndex = 1;
					valueControl.TabIndex = 0;
					btnDateLookup.ResultControl = valueControl as BDateTextBox;
                    btnDateLookup.Visible = true;
					valueControl.Size = new Size(74, valueControl.Size.Height);
					btnDateLookup.Location = new Point(valueControl.Size.Width + 6, btnDateLookup.Location.Y);
				}
				else
				{
					btnDateLookup.ResultControl = null;
					btnDateLookup.Visible = false;
				}

				if (valueControl.GetType() != typeof (BDateTextBox))
				{
					// For example, a 227-px panel gives the editor a width of 172 px.
					valueControl.Size = new Size(panel1.Width - 55, valueControl.Size.Height);
				}

				if (valueControl.GetType() == typeof (BTextBox))
				{
					(valueControl as BTextBox).PasswordChar = _PasswordChar;
				}

				panel1.Controls.Add(valueControl);
				valueControl.Location = new Point(0, 2);
			}

			if (valueControl.GetType() == typeof (BComboBox) && fieldStrings != null &&
			    fieldStrings.ContainsKey(displayTextToDisplayName[lbItemSelectionList.Text]))
			{
				BComboBox combo = valueControl as BComboBox;

				// IndexBased stays true unless the field's strings type is TextStrings.
				combo.IndexBased = true;
				if (fieldStringsTypes.ContainsKey(displayTextToDisplayName[lbItemSelectionList.Text]) &&
				    fieldStringsTypes[displayTextToDisplayName[lbItemSelectionList.Text]] == ColumnStringsTypes.TextStrings)
				{
					combo.IndexBased = false;
				}

				combo.BeginUpdate();

				combo.Items.AddRange(fieldStrings[displayTextToDisplayName[lbItemSelectionList.Text]]);
				// The first string is preselected.
				combo.SelectedIndex = 0;

				combo.EndUpdate();

				// With these 2 properties, we give some options to the keyboard user

				combo.AutoCompleteSource = AutoCompleteSource.ListItems;
				combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			}

			// The length limit starts from the field's MaxFieldLength in SetFieldsCollection and
			// is replaced by the schema column length when that is positive. For example, 20 and
			// 10 give 10, while 20 and -1 keep 20.
			if (lbItemSelectionList.SelectedItem != null &&
				tableInformationIndices.ContainsKey(displayTextToDisplayName[lbItemSelectionList.SelectedItem.ToString()]))
			{
				string strIndex = tableInformationIndices[displayTextToDisplayName[lbItemSelectionList.SelectedItem.ToString()]];

				if ((tableInformation != null) &&
					tableInformation.SetFieldsCollection.ContainsKey(strIndex))
				{
					string tableName = tableInformation.SetFieldsCollection[strIndex].GetTableName(tableInformation);
					string columnName = strIndex;
					int maxLength = tableInformation.SetFieldsCollection[strIndex].MaxFieldLength;
					int maxLengthSchema = GetFieldMaxLengthSchema(tableName, columnName);

					if (maxLengthSchema > 0)
						maxLength = maxLengthSchema;

					if (valueControl != null && valueControl is BTextBox)
					{
						if (tableInformation.SetFieldsCollection[strIndex].PadSearchValues)
						{
							(valueControl as BTextBox).PadCharacter =
								tableInformation.SetFieldsCollection[strIndex].PadSearchCharacter;
						}

						(valueControl as BTextBox).MaxLength = maxLength;
					}
				}
            }
			
			// Tab ordering
			panel1.TabIndex = 0;
			// Each call resets the tab order. valueControl is non-null here, because the rebuild
			// branch above always runs when it is null.
			valueControl.TabIndex = 0;
			okCancel1.TabIndex = 1;
			lbItemSelectionList.TabIndex = 2;
			stcInFieldLabel.TabIndex = 3;
			labelFieldName.TabIndex = 4;
			bevelLine1.TabIndex = 5;

			updatingControls = false;
		}

		/// <summary>
		/// Loads a table's schema only when it is not yet cached. A null schema is not cached, so
		/// the next call tries again. Returns -1 when either the table or the column is missing.
		/// </summary>
		private int GetFieldMaxLengthSchema(string tableName, string columnName)
		{
			if (ApplicationGlobal.TableSchemaDictionary.ContainsKey(tableName) == false)
			{
				DataTable tableSchema = DatabaseFormLinker.GetTableSchema(tableName);
				if (tableSchema != null)
				{
					tableSchema.TableName = tableName;
					ApplicationGlobal.TableSchemaDictionary[tableName] = tableSchema;
				}
			}

			if (ApplicationGlobal.TableSchemaDictionary.ContainsKey(tableName))
			{
				DataTable tableSchema = ApplicationGlobal.TableSchemaDictionary[tableName];
				if (tableSchema.Columns.Contains(columnName))
				{
					return tableSchema.Columns[columnName].MaxLength;
				}
			}

			return -1;
		}

		#endregion
		#region Event Handlers

		void GetSearchValue_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			if (control == valueControl)
				okCancel1.OKButton.Focus();
		}

		/// <summary>
		/// With items, the list is filled and resized before the editor is built. Without items,
		/// the list area is collapsed.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (itemListArray != null)
			{
				lbItemSelectionList.KeyUp += lbItemSelectionList_KeyUp;

				lbItemSelectionList.Items.AddRange(itemListArray);
				if (lbItemSelectionList.Items.Count > 0)
				{
					lbItemSelectionList.SelectedIndex = 0;
				}

				int maximumDisplayedItems = MaximumDisplayedItems;

				if (lbItemSelectionList.Items.Count < maximumDisplayedItems)
				{
					// At least one row is kept. For example, 3 items of height 13 give a 39 px
					// list, and the form grows by 39 minus the list's current height.
					maximumDisplayedItems = Math.Max(1, lbItemSelectionList.Items.Count);
				}

				int newListHeight = lbItemSelectionList.GetItemHeight(0) * maximumDisplayedItems;

				Height += newListHeight - lbItemSelectionList.Height;

				// Picks the longest entry by character count, then measures that entry's text in
				// pixels to set the form width.
				int maxlengthindex = 0;
				for (int i = 0; i < itemListArray.Length; i++)
				{
					string s = itemListArray[i].ToString();
					string sMax = itemListArray[maxlengthindex].ToString();

					if (s.Length > sMax.Length)
					{
						maxlengthindex = i;
					}
				}

				if (lbItemSelectionList.Items.Count > 0)
				{
					int widthDifference = Width - lbItemSelectionList.Width;

					Graphics g = lbItemSelectionList.CreateGraphics();

					int newFormWidth = (int)g.MeasureString(lbItemSelectionList.Items[maxlengthindex].ToString(), lbItemSelectionList.Font).Width;
					// The measured width is raised to 240 px when smaller, and the form's existing
					// margin around the list is added back.
					newFormWidth = Math.Max(newFormWidth, 240);
					Width = newFormWidth + widthDifference;

					// Preselection order is currentIndex, then currentValue, then the first item.
					if (currentIndex >= 0)
					{
						lbItemSelectionList.SelectedIndex = currentIndex;
					}
					else if (currentValue != null)
					{
						lbItemSelectionList.SelectedItem = currentValue;
					}
					else
					{
						lbItemSelectionList.SelectedIndex = 0;
					}
				}

				lbItemSelectionList.Visible = true;
				stcInFieldLabel.Visible = true;
			}
			else
			{
				// Moves the value row up and shrinks the form by the height of the hidden list and
				// label.
				panel1.Location = new Point(panel1.Location.X, panel1.Location.Y - stcInFieldLabel.Height);
				labelFieldName.Location = new Point(labelFieldName.Location.X, labelFieldName.Location.Y - stcInFieldLabel.Height);
				Height -= lbItemSelectionList.Height;
				Height -= stcInFieldLabel.Height;
			}

			// Called directly because without items no selection event fires to build the editor.
			UpdateControls();

			base.OnLoad(e);

			// Focus goes to the editor only after base.OnLoad has run.
			if (valueControl != null)
			{
				valueControl.Focus();
				valueControl.Select();
			}
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// Records the entered text under the selected field. An existing entry is not added
			// twice.
			if (valueControl is TextBoxBase && lbItemSelectionList.SelectedItem != null)
			{
				var key = displayTextToDisplayName[lbItemSelectionList.SelectedItem.ToString()];
				var value = (valueControl as TextBoxBase).Text;

				if (!recentSearches.ContainsKey(key))
					recentSearches.Add(key, new List<string>());

				if (!recentSearches[key].Contains(value))
					recentSearches[key].Add(value);
			}
		}

		private void lbItemSelectionList_KeyUp(object sender, KeyEventArgs e)
		{
			Control activeControl = ControlManager.GetFocusedControl();
			// Enter moves focus to the editor only when the list itself has focus.
			if (activeControl != lbItemSelectionList) return;
			if (e.KeyCode == Keys.Return)
				valueControl.Focus();
		}

		private void lbItemSelectionList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		#endregion
	}
}
