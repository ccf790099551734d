/*
 * Shows a search dialog in which the user picks a field from a list and enters one or two search
 * values for it. Callers construct it with a field name and optionally a length limit, password
 * character or mask, then call SetItemList and, if they have table metadata, SetTableInformation
 * and SetGetCustomSearchValueDelegate before showing it. OnLoad fills and sizes the list and calls
 * UpdateControls, which builds the value editors for the selected field; every later change of
 * selection rebuilds them. The editor kind comes from index metadata when the selected text maps
 * to an index column, and otherwise from the parallel arrays and dictionaries given to
 * SetItemList. After closing, callers read Value, Value2, ExactMatch, ResultIsMultiColumn and
 * CustomWhereClause, and text entries are kept in a static dictionary shared by all instances for
 * later autocomplete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelveTor;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using MelveTor.Data;

namespace LanbeLia.Dialog.Common
{
	public partial class GetSearchValue : LanbeLia.Dialog.Base.BRALANORForm
	{
		/// <summary>
		/// List position to preselect in OnLoad; -1 means none, and then the text of currentValue
		/// is matched instead, falling back to the first item.
		/// </summary>
		private int currentIndex = -1;
		/// <summary>
		/// Re-entrancy guard: while UpdateControls is rebuilding editors, any nested call returns
		/// at once instead of rebuilding again.
		/// </summary>
		private bool updatingControls = false;
		private string defaultFieldName = "";
		/// <summary>
		/// Length limit from the constructor, applied only to editors whose runtime type is exactly
		/// BTextBox; -1 leaves the limit alone.
		/// </summary>
		private int maxLength = -1;
		/// <summary>
		/// Parallel arrays indexed by list position: the list entries, the value type used to pick
		/// an editor for each entry, and an optional custom value delegate for each entry.
		/// </summary>
		private object[] itemListArray;
		private Type[] typeListArray;
		private GetCustomSearchValue[] customSearchValuesArray;
		private object currentValue;
		private string maskString;
		private string[] maskStringArray;
		/// <summary>
		/// Current editor in valuePanel1; null until UpdateControls first runs, which is why the
		/// Value setter has to buffer its value.
		/// </summary>
		private Control valueControl1;
		/// <summary>
		/// Current editor in valuePanel2; only set when the selected field uses two index columns.
		/// </summary>
		private Control valueControl2;
		/// <summary>
		/// Static, so remembered search texts are shared by every instance of the dialog for the
		/// life of the process; keyed by field text.
		/// </summary>
		private static Dictionary<string, List<string>> recentSearches = new Dictionary<string, List<string>>();
		GetCustomSearchValue getCustomSearchValueDelegate;
		/// <summary>
		/// Per-field custom value delegates keyed case-insensitively; an entry here overrides the
		/// delegate from customSearchValuesArray for the same field.
		/// </summary>
		Dictionary<string, GetCustomSearchValue> dictCustomSearchValueDelegates = new Dictionary<string, GetCustomSearchValue>(StringComparer.InvariantCultureIgnoreCase);
		GetCustomSearchControlDelegate getCustomSearchControl;
		/// <summary>
		/// Set true when a multi-column field is chosen or a custom delegate accepts;
		/// CustomWhereClause only returns customSearchWhereClause while this is true.
		/// </summary>
		bool useCustomSearchWhereClause = false;
		string customSearchWhereClause = string.Empty;
		/// <summary>
		/// Metadata for the field selected in the list, recomputed at the start of each
		/// UpdateControls; for single-column fields it may be the alternate search field instead of
		/// the index column itself.
		/// </summary>
		MelveTor.Data.TableFieldInformation curTableFieldInfo;
		/// <summary>
		/// Keyed by field display text, case-insensitively as built here, but SetItemList replaces
		/// these references with whatever dictionaries the caller passes.
		/// </summary>
		public Dictionary<string, MelveTor.ColumnStringsTypes> fieldStringsTypes = new Dictionary<string, MelveTor.ColumnStringsTypes>(StringComparer.InvariantCultureIgnoreCase);
		public Dictionary<string, string> maskStrings = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
		public Dictionary<string, string[]> multiMaskStrings = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
		private Dictionary<string, string[]> fieldStrings;
		private MelveTor.Data.TableInformation tableInformation;
		/// <summary>
		/// Maps list text to an index name, which is then looked up in
		/// tableInformation.IndexColumns.
		/// </summary>
		private SortedList<string, string> tableInformationIndices;

		/// <summary>
		/// Assigns the form caption only when it differs from the current one.
		/// </summary>
		public string TitleText
		{
			get { return this.Text; }
			set
			{
				if (this.Text != value)
					this.Text = value;
			}
		}

		/// <summary>
		/// Returns the selected row index, or 0 when no row is selected, so no selection reads the
		/// same as the first row. The setter ignores indexes at or above the item count.
		/// </summary>
		public int SelectedListIndex
		{
			get
			{
				if (lvSelectionItems.SelectedIndices.Count == 1)
					return lvSelectionItems.SelectedIndices[0];

				return 0;
			}

			set
			{
				if (value < lvSelectionItems.Items.Count)
					lvSelectionItems.Items[value].Selected = true;
			}
		}

		/// <summary>
		/// True only when the primary editor is a combo box, meaning the value was picked from a
		/// fixed list of choices rather than typed.
		/// </summary>
		public bool ExactMatch
		{
			get
			{
				if (valueControl1 is BComboBox)
					return true;

				return false;
			}
		}

		public bool ExactMatchValue2
		{
			get
			{
				if (valueControl2 is BComboBox)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Reports false for multi-column fields even though UpdateControls sets
		/// useCustomSearchWhereClause for them, so callers see multi-column and custom where clause
		/// results as separate cases.
		/// </summary>
		public bool ResultIsCustomWhereClause
		{
			get
			{
				if (curTableFieldInfo != null && curTableFieldInfo.UseMultiIndexColumns)
					return false;

				return useCustomSearchWhereClause;
			}
		}

		public bool ResultIsMultiColumn
		{
			get
			{
				if (curTableFieldInfo != null && curTableFieldInfo.UseMultiIndexColumns)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Reads the value through ControlManager from whatever editor is current. Before the
		/// editors exist the setter keeps the value in _InitialValue, and OnShown applies it once
		/// the editor is visible.
		/// </summary>
		public object Value
		{
			get { return ControlManager.GetValue(valueControl1); }
			set
			{
				// this is temporary, the control values will be added to when we can show this window again
				// We can't actually set the value now because the controls are not here
				if (valueControl1 == null)
				{
					_InitialValue = value;
					return;
				}

				ControlManager.SetValue(valueControl1, value);
			}
		}

		/// <summary>
		/// Pending primary value set before the editors existed; applied in OnShown after any
		/// default from the field metadata, so it wins over that default.
		/// </summary>
		private object _InitialValue;

		public object Value2
		{
			get { return ControlManager.GetValue(valueControl2); }
			set
			{
				// this is temporary, the control values will be added to when we can show this window again
				// We can't actually set the value now because the controls are not here
				if (valueControl2 == null)
				{
					_InitialValue2 = value;
					return;
				}

				ControlManager.SetValue(valueControl2, value);
			}
		}

		/// <summary>
		/// Pending secondary value, applied in OnShown only if the second editor exists and is
		/// visible.
		/// </summary>
		private object _InitialValue2;

		/// <summary>
		/// Empty unless a custom search was used; for a multi-column field this may also be the
		/// empty customSearchWhereClause.
		/// </summary>
		public string CustomWhereClause
		{
			get
			{
				if (useCustomSearchWhereClause == false)
					return string.Empty;

				return customSearchWhereClause;
			}
		}

		private char _PasswordChar;

		/// <summary>
		/// The setter applies the character at once only to editors that already exist and whose
		/// runtime type is exactly BTextBox; subclasses such as masked boxes are left untouched
		/// because the check compares types for equality.
		/// </summary>
		public char PasswordChar
		{
			get { return _PasswordChar; }
			set
			{
				_PasswordChar = value;
				if (valueControl1 != null)
				{
					if (valueControl1.GetType() == typeof(BTextBox))
						(valueControl1 as BTextBox).PasswordChar = _PasswordChar;
				}

				if (valueControl2 != null)
				{
					if (valueControl2.GetType() == typeof(BTextBox))
						(valueControl2 as BTextBox).PasswordChar = _PasswordChar;
				}
			}
		}

		/// <summary>
		/// Number of list rows the window is sized to show; OnLoad raises it to 18 for Direct,
		/// License and Media applications before sizing the list.
		/// </summary>
		private int _MaximumDisplayedItems = 10;

		public int MaximumDisplayedItems
		{
			get
			{
				return _MaximumDisplayedItems;
			}
			set
			{
				_MaximumDisplayedItems = value;
			}
		}

		/// <summary>
		/// The list stays hidden until OnLoad fills it. Each selection change in the list calls
		/// UpdateControls, and HideSelection is off so the chosen field stays highlighted while the
		/// user types in an editor.
		/// </summary>
		private GetSearchValue()
		{
			InitializeComponent();
			stcInFieldLabel.Visible = false;
			DataEntryMode = false;
			CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(GetSearchValue_CommitControlData);
			lvSelectionItems.Visible = false;
			lvSelectionItems.SelectedIndexChanged += new EventHandler(lvSelectionItems_SelectedIndexChanged);
			lvSelectionItems.ForeColor = LanbeLia.UserInterface.BControlColors.TextBoxForeColor;
			lvSelectionItems.HideSelection = false;
			okCancel1.EnableAutoSizing = true;
		}

		public GetSearchValue(string fieldName)
			: this()
		{
			defaultFieldName = fieldName;
		}

		/// <summary>
		/// The limit is only applied when UpdateControls creates a plain BTextBox editor.
		/// </summary>
		public GetSearchValue(string fieldName, int maxLen)
			: this(fieldName)
		{
			maxLength = maxLen;
		}

		/// <summary>
		/// Editors do not exist yet at this point, so the setter only stores the character.
		/// </summary>
		public GetSearchValue(string fieldName, char passwordChar)
			: this(fieldName)
		{
			this.PasswordChar = passwordChar;
		}

		/// <summary>
		/// A non-empty mask makes UpdateControls swap a newly created plain BTextBox for a masked
		/// editor built from this mask.
		/// </summary>
		public GetSearchValue(string fieldName, string mask)
			: this(fieldName)
		{
			maskString = mask;
		}

		/// <summary>
		/// Used like the single mask, but only when no single mask string was given.
		/// </summary>
		public GetSearchValue(string fieldName, string[] maskList)
			: this(fieldName)
		{
			maskStringArray = maskList;
		}

		/// <summary>
		/// Runs after load so the editors exist. The metadata default goes in first and refreshes
		/// the second combo box for multi-column fields; buffered Value and Value2 are applied
		/// afterwards and so override that default.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (curTableFieldInfo != null && curTableFieldInfo.GetDefaultValueForPrimarySearchControlDelegate != null && valueControl1 != null && valueControl1.Visible == true)
			{
				object defaultValueForPrimaryControl = curTableFieldInfo.GetDefaultValueForPrimarySearchControlDelegate();
				if (defaultValueForPrimaryControl != null)
				{
				ControlManager.SetValue(valueControl1, defaultValueForPrimaryControl);
				if (curTableFieldInfo.UseMultiIndexColumns)
				{
					//set the secondary combo box
					this.UpdateSecondaryComboBox();
				}
				}

			}

			if (valueControl1 != null && valueControl1.Visible == true && _InitialValue != null)
			{
				ControlManager.SetValue(valueControl1, _InitialValue);
			}

			if (valueControl2 != null && valueControl2.Visible == true && _InitialValue2 != null)
			{
				ControlManager.SetValue(valueControl2, _InitialValue2);
			}
		}

		/// <summary>
		/// Lets the OK button act as the last control when it is visible and enabled; otherwise the
		/// base form decides.
		/// </summary>
		public override Control GetLastControl()
		{
			if (okCancel1.OKButton.Visible && okCancel1.OKButton.Enabled)
				return okCancel1.OKButton;
			else
				return base.GetLastControl();
		}

		/// <summary>
		/// For Direct, License and Media applications focus goes to the field list and the method
		/// returns. Otherwise the first editor gets tab index 1 and focus, unless the field asks
		/// for the second editor to be focused by default.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
			{

				MelveTor.ApplicationType type = LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;

				//if searching for some tables we should use the focus list as the main control for focus
				if (type == MelveTor.ApplicationType.Direct || type == MelveTor.ApplicationType.License || 
						type == MelveTor.ApplicationType.Media)
				{
					lvSelectionItems.Focus();
					return;
				}

			}

			if (this.Visible == true && valueControl1 != null)
			{
				valueControl1.TabIndex = 1;

				if (valueControl2 != null && curTableFieldInfo != null && curTableFieldInfo.FocusSecondControlByDefault)
				{
					valueControl2.Focus();
					valueControl2.Select();
				}
				else
				{
					valueControl1.Focus();
					valueControl1.Select();
				}
			}
		}

		/// <summary>
		/// Should be called before the dialog loads: OnLoad enumerates indices whenever
		/// tableInformation is non-null, so both arguments are expected together.
		/// </summary>
		public void SetTableInformation(MelveTor.Data.TableInformation tableInformation, SortedList<string, string> indices)
		{
			this.tableInformation = tableInformation;
			this.tableInformationIndices = indices;
		}

		/// <summary>
		/// Value-based preselect: currentIndex stays -1, so OnLoad selects the row whose text
		/// equals curVal.ToString().
		/// </summary>
		public void SetItemList(object[] itemList, Type[] typeList, object curVal)
		{
			SetItemList(itemList, typeList, curVal, null, null);
		}

		public void SetItemList(object[] itemList, Type[] typeList, object curVal, Dictionary<string, string[]> strings, Dictionary<string, MelveTor.ColumnStringsTypes> stringTypes)
		{
			SetItemList(itemList, typeList, curVal, strings, stringTypes, null, null, null);
		}

		/// <summary>
		/// Null masks or multiMasks keep the dictionaries already held; the string dictionaries are
		/// always replaced, including with null.
		/// </summary>
		public void SetItemList(object[] itemList, Type[] typeList, object curVal, Dictionary<string, string[]> strings, Dictionary<string, MelveTor.ColumnStringsTypes> stringTypes, Dictionary<string, string> masks, Dictionary<string, string[]> multiMasks, GetCustomSearchValue[] customSearchValues)
		{
			itemListArray = itemList;
			typeListArray = typeList;
			customSearchValuesArray = customSearchValues;
			currentValue = curVal;
			fieldStrings = strings;
			fieldStringsTypes = stringTypes;

			if (masks != null)
				this.maskStrings = masks;
			if (multiMasks != null)
				this.multiMaskStrings = multiMasks;
		}

		/// <summary>
		/// Index-based preselect: OnLoad selects row curInd directly, so it must be below the
		/// number of items.
		/// </summary>
		public void SetItemList(object[] itemList, Type[] typeList, int curInd)
		{
			SetItemList(itemList, typeList, curInd, null, null);
		}

		public void SetItemList(object[] itemList, Type[] typeList, int curInd, Dictionary<string, string[]> strings, Dictionary<string, MelveTor.ColumnStringsTypes> stringTypes)
		{
			this.SetItemList(itemList, typeList, curInd, strings, stringTypes, null, null, null);
		}

		/// <summary>
		/// Unlike the value-based overload, every dictionary is assigned as passed, so null masks
		/// replace the existing mask dictionaries with null.
		/// </summary>
		public void SetItemList(object[] itemList, Type[] typeList, int curInd, Dictionary<string, string[]> strings, Dictionary<string, MelveTor.ColumnStringsTypes> stringTypes, Dictionary<string, string> masks, Dictionary<string, string[]> multiMasks, GetCustomSearchValue[] customSearchValues)
		{
			itemListArray = itemList;
			typeListArray = typeList;
			customSearchValuesArray = customSearchValues;
			currentIndex = curInd;
			this.fieldStrings = strings;
			this.fieldStringsTypes = stringTypes;
			this.maskStrings = masks;
			this.multiMaskStrings = multiMasks;
		}

		/// <summary>
		/// Rebuilds the one or two value editors for the selected field. It resolves field
		/// metadata, decides how many editors are needed, then for each one picks a value type and
		/// masks, replaces or keeps the editor, fills combo boxes, sets number formats and length
		/// limits, and finally refreshes the second combo box and tab order.
		/// </summary>
		private void UpdateControls()
		{
			if (updatingControls == true)
				return;

			updatingControls = true;
			int numResultControls = 1;
			curTableFieldInfo = null;
			// Text of the selected row, or an empty string when nothing is selected, which then
			// matches no index or dictionary key.
			string selectedField = lvSelectionItems.SelectedItems.Count > 0 ? lvSelectionItems.SelectedItems[0].Text : "";
			// Two-step lookup: list text gives an index name, and the index name gives the field
			// metadata. The alternate search field is only substituted when the field does not use
			// two index columns.
			if (tableInformationIndices != null && tableInformationIndices.ContainsKey(selectedField) == true)
			{
				string indexName = tableInformationIndices[selectedField];
				if (tableInformation != null && tableInformation.IndexColumns.ContainsKey(indexName) == true)
				{
					curTableFieldInfo = tableInformation.IndexColumns[indexName];
					if (curTableFieldInfo.UseAlternateSearchField == true && curTableFieldInfo.UseMultiIndexColumns == false)
						curTableFieldInfo = curTableFieldInfo.AlternateSearchField;
				}
			}

			//set the number of controls needed
			if (curTableFieldInfo != null && curTableFieldInfo.UseMultiIndexColumns)
			{
				// Two-column index: both editor rows are shown and labelled with the column
				// display names, and the result is reported as multi-column.
				labelFieldName2.Visible = true;
				valuePanel2.Visible = true;
				numResultControls = 2;
				labelFieldName1.Text = curTableFieldInfo.MultiIndexColumn1.DisplayName + ":";
				labelFieldName2.Text = curTableFieldInfo.MultiIndexColumn2.DisplayName + ":";
				this.useCustomSearchWhereClause = true;
			}
			else
			{
				// Single editor: the custom delegates are cleared here so a previously selected
				// field's handlers do not carry over unless the new field sets them again below.
				labelFieldName1.Text = "Search For:";
				getCustomSearchValueDelegate = null;
				getCustomSearchControl = null;
				useCustomSearchWhereClause = false;
				labelFieldName2.Visible = false;
				valuePanel2.Visible = false;
			}

			//create controls required based on the number of items
			for (int i = 0; i < numResultControls; i++)
			{

				BPanel currentValuePanel = null; ;
				Control currentValueControl = null;
				BDateLookupButton currentBDateLookupButton = null;
				if (i == 0)
				{
					currentValuePanel = this.valuePanel1;
					currentBDateLookupButton = this.btnDateLookup1;
					currentValueControl = this.valueControl1;
				}
				else
				{
					currentValuePanel = this.valuePanel2;
					currentBDateLookupButton = this.btnDateLookup2;
					currentValueControl = this.valueControl2;
				}


				// For a multi-column field the first editor uses the first column's metadata and
				// the second editor the second column's; otherwise both use the field metadata.
				MelveTor.Data.TableFieldInformation tableFieldInformation = curTableFieldInfo;
				int selectedListIndex = this.SelectedListIndex;
				string selectedKey = selectedField;
				if (curTableFieldInfo != null && curTableFieldInfo.UseMultiIndexColumns)
				{
					if (i == 0)
						tableFieldInformation = curTableFieldInfo.MultiIndexColumn1;
					else
						tableFieldInformation = curTableFieldInfo.MultiIndexColumn2;
				}


				// String is the fallback value type when neither metadata nor the arrays supply
				// one.
				Type valueType = typeof(string);
				string[] masks = null;
				if (tableFieldInformation != null)
				{
					valueType = tableFieldInformation.DataType;

					// typeof(BComboBox) is used as a marker type meaning a list of fixed string
					// choices.
					if (tableFieldInformation.IsIndexBasedField)
						valueType = typeof(BComboBox);

					if (tableFieldInformation.SearchMaskDelegate != null) masks = new string[] { tableFieldInformation.SearchMaskDelegate() };
					// Evaluated after the single mask delegate, so the list of masks wins when a
					// field supplies both.
					if (tableFieldInformation.SearchMasksDelegate != null) masks = tableFieldInformation.SearchMasksDelegate().ToArray();
					getCustomSearchValueDelegate = tableFieldInformation.GetCustomSearchValueDelegate;
					getCustomSearchControl = tableFieldInformation.GetCustomSearchControl;

				}
				else if (itemListArray != null && lvSelectionItems.Items.Count > 0 && selectedListIndex < typeListArray.GetLength(0))
				{
					// No metadata: fall back to the arrays from SetItemList, indexed by list
					// position, and the dictionaries keyed by list text. A single mask is
					// preferred over a mask list, and a delegate registered through
					// SetGetCustomSearchValueDelegate overrides the array entry.
					if (customSearchValuesArray != null)
					{
						getCustomSearchValueDelegate = customSearchValuesArray[selectedListIndex];
					}
					valueType = typeListArray[selectedListIndex];
					if (fieldStrings != null && fieldStrings.ContainsKey(selectedKey))
						valueType = typeof(BComboBox);
					if (maskStrings != null && maskStrings.ContainsKey(selectedKey)) masks = new string[] { maskStrings[selectedKey] };
					else if (multiMaskStrings != null && multiMaskStrings.ContainsKey(selectedKey)) masks = multiMaskStrings[selectedKey];

					if (dictCustomSearchValueDelegates.ContainsKey(selectedKey))
						getCustomSearchValueDelegate = dictCustomSearchValueDelegates[selectedKey];
				}

				//This is a button to set a custom values (multi select), It should only occur when there is a single value
				if (getCustomSearchValueDelegate != null && numResultControls == 1)
				{
					if (valueControl1 != null)
					{
						valuePanel1.Controls.Remove(valueControl1);
					}
					btnDateLookup1.ResultControl = null;
					btnDateLookup1.Visible = false;
					BButton btn = new BButton();
					btn.Text = "&Set Search Values";
					btn.Click += new EventHandler(lookupButton_Click);
					btn.Size = new Size(valuePanel1.Width, btn.Size.Height);
					valuePanel1.Controls.Add(btn);
					btn.Location = new Point(0, 2);

					valueControl1 = btn;
				}
				else
				{
					Type ctrlType = null;
					// Runtime type of the existing editor's current value, compared below with the
					// wanted value type to decide if the editor can be kept.
					if (currentValueControl != null && ControlManager.GetValue(currentValueControl) != null)
						ctrlType = ControlManager.GetValue(currentValueControl).GetType();

					// Any one of these conditions discards the current editor. Text boxes, masked
					// boxes, buttons, custom controls, masks and custom combo values all force a
					// new editor; an existing editor is kept only when none apply and its current
					// value already has the wanted type.
					if (getCustomSearchControl != null || currentValueControl == null || ctrlType != valueType || currentValueControl is BTextBox || (currentValueControl is BComboBox && valueType != typeof(BComboBox)) || masks != null || (masks == null && currentValueControl is BMaskedTextBox || currentValueControl is BButton || curTableFieldInfo != null && curTableFieldInfo.CustomComboBoxValuesSearchDelegate != null))
					{
						if (currentValueControl != null)
						{
							currentValuePanel.Controls.Remove(currentValueControl);
						}
						currentValueControl = null;

						if (getCustomSearchControl != null)
						{
							// The delegate may return something that is not a Control; the editor
							// then stays null and the default creation below runs.
							object customControl = getCustomSearchControl(curTableFieldInfo, selectedKey);
							if (customControl is Control)
								currentValueControl = customControl as Control;
						}

						if (currentValueControl == null)
						{
							//if we are using a multi column index and have a combo box we need to its own seperate GetCustomComboBoxSearchValue
							if (curTableFieldInfo != null && curTableFieldInfo.UseMultiIndexColumns && tableFieldInformation.CustomComboBoxValuesSearchDelegate != null)
							{
								//this method creates a bound combo box when we have multi columns to sort on.
								BComboBox comboBox = new BComboBox();
								var cbValues = new List<CustomComboBoxSearchValue>(tableFieldInformation.CustomComboBoxValuesSearchDelegate());
								comboBox.BeginUpdate();
								comboBox.DataSource = cbValues;
								comboBox.DisplayMember = "Display";
								comboBox.ValueMember = "Value";
								comboBox.EndUpdate();
								currentValueControl = comboBox;
							}
							else if (curTableFieldInfo != null && curTableFieldInfo.CustomComboBoxValuesSearchDelegate != null)
							{
								//this method creates a bound combo box when we only have one item to sort on.
								BComboBox comboBox = new BComboBox();
								var cbValues = new List<CustomComboBoxSearchValue>(curTableFieldInfo.CustomComboBoxValuesSearchDelegate());
								comboBox.BeginUpdate();
								comboBox.DataSource = cbValues;
								comboBox.DisplayMember = "Display";
								comboBox.ValueMember = "Value";
								comboBox.EndUpdate();
								currentValueControl = comboBox;
							}
							else if (masks != null && valueType != typeof(DateTime))
								currentValueControl = ControlManager.GetControl(masks);
							else
								currentValueControl = ControlManager.GetControl(valueType);
						}

						currentValueControl.Name = "controlValue";
						currentValueControl.Font = new Font("Tahoma", 8.25f);
						// Text editors suggest earlier searches; the key is the column display
						// name when metadata exists, otherwise the list text.
						if (currentValueControl is TextBox)
						{
							string recentSearchKey = string.Empty;
							if (tableFieldInformation != null)
								recentSearchKey = tableFieldInformation.DisplayName;
							else if (selectedKey != null)
								recentSearchKey = selectedKey;

							(currentValueControl as TextBox).AutoCompleteMode = AutoCompleteMode.Suggest;
							(currentValueControl as TextBox).AutoCompleteSource = AutoCompleteSource.CustomSource;

							if (recentSearches.ContainsKey(recentSearchKey))
							{
								foreach (string rs in recentSearches[recentSearchKey])
								{
									(currentValueControl as TextBox).AutoCompleteCustomSource.Add(rs);
								}
							}

						}
						if (this.maxLength != -1 && currentValueControl.GetType() == typeof(BTextBox))
							(currentValueControl as BTextBox).MaxLength = this.maxLength;

						// Constructor masks replace a newly built plain BTextBox, so they only
						// take effect for fields whose editor would otherwise be a plain text box.
						if (currentValueControl.GetType() == typeof(BTextBox))
						{
							if (maskString != null && maskString != string.Empty)
							{
								currentValueControl = ControlManager.GetControl(maskString);
								currentValueControl.Name = "controlValue";
							}
							else if (maskStringArray != null)
							{
								currentValueControl = ControlManager.GetControl(maskStringArray);
								currentValueControl.Name = "controlValue";
							}
						}

						// Date editors are narrowed to 74 pixels and the lookup button is placed 6
						// pixels to the right, so at x = 80 within the panel, with the button
						// tabbing after the editor.
						if (currentValueControl.GetType() == typeof(BDateTextBox))
						{
							currentBDateLookupButton.TabIndex = 1;
							currentValueControl.TabIndex = 0;
							currentBDateLookupButton.ResultControl = (currentValueControl as BDateTextBox);
							currentBDateLookupButton.Visible = true;
							currentValueControl.Size = new Size(74, currentValueControl.Size.Height);
							currentBDateLookupButton.Location = new Point(currentValueControl.Size.Width + 6, currentBDateLookupButton.Location.Y);
						}
						else
						{
							currentBDateLookupButton.ResultControl = null;
							currentBDateLookupButton.Visible = false;
						}

						// Every other editor takes the full panel width, 195 pixels as laid out in
						// the designer.
						if (currentValueControl.GetType() != typeof(BDateTextBox))
							currentValueControl.Size = new Size(currentValuePanel.Width, currentValueControl.Size.Height);
						currentValuePanel.Controls.Add(currentValueControl);
						currentValueControl.Location = new Point(0, 2);
					}

					// set the string values for comboboxes
					if (currentValueControl.GetType() == typeof(BComboBox))
					{
						string[] strs = null;
						MelveTor.ColumnStringsTypes stringType = MelveTor.ColumnStringsTypes.Raw;
						if (tableFieldInformation != null && tableFieldInformation.IsIndexBasedField)
						{
							strs = tableFieldInformation.IndexBasedStringValues;
							stringType = tableFieldInformation.ColumnStringType;
						}
						else if (fieldStrings != null && fieldStrings.ContainsKey(selectedKey))
						{
							strs = fieldStrings[selectedKey];
							if (fieldStringsTypes.ContainsKey(selectedKey))
								stringType = fieldStringsTypes[selectedKey];
						}

						if (strs != null)
						{
							BComboBox combo = currentValueControl as BComboBox;
							if (stringType == ColumnStringsTypes.Raw)
								combo.IndexBased = false;
							else
								combo.IndexBased = true;
							combo.BeginUpdate();
							// A bound combo box's Items collection cannot be changed in WinForms,
							// so any DataSource from an earlier custom-values editor is removed
							// before adding strings.
							if (combo.DataSource != null)
							{
								combo.DataSource = null;
								combo.DisplayMember = string.Empty;
								combo.ValueMember = string.Empty;
							}
							combo.Items.AddRange(strs);
							combo.SelectedIndex = 0;
							combo.EndUpdate();
							combo.AutoCompleteSource = AutoCompleteSource.ListItems;
							combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
						}

					}

					// determine the format of a number box for display purposes
					if (currentValueControl is BNumberBox && tableFieldInformation != null && !string.IsNullOrEmpty(tableFieldInformation.CellFormat))
					{
						BNumberBox nBox = currentValueControl as BNumberBox;
						string fmt = tableFieldInformation.CellFormat;
						bool UseComma = nBox.UseComma;
						int DecimalPlaces = nBox.DecimalPlaces;

						if (fmt.Contains("n") || fmt.Contains("C"))
							UseComma = true;

						char[] chrs = new char[fmt.Length];
						int cnt = 0;
						foreach (char chr in fmt.ToCharArray())
						{
							if (char.IsDigit(chr))
							{
								chrs[cnt] = chr;
								cnt++;
							}
						}

						if (cnt > 0)
						{
							int dec = DecimalPlaces;
							if (int.TryParse(new string(chrs), out dec))
								DecimalPlaces = dec;
						}

						if (fmt.Contains("C"))
							if (cnt <= 0)
								DecimalPlaces = 2;

						nBox.UseComma = UseComma;
						nBox.DecimalPlaces = DecimalPlaces;
					}
					else if (currentValueControl is BNumberBox)
					{
						// Without a cell format, double fields still get double input with 2
						// decimal places.
						if (valueType == typeof(double))
						{
							BNumberBox nBox = currentValueControl as BNumberBox;
							nBox.InputType = BNumberBox.NumEditType.Double;
							nBox.DecimalPlaces = 2;
						}
					}

					// set the max length for text box
					if (tableFieldInformation != null)
					{
						if (currentValueControl != null && currentValueControl is BTextBox)
						{
							(currentValueControl as BTextBox).MaxLength = tableFieldInformation.MaxFieldLength;

							if (tableFieldInformation.PadSearchValues)
								(currentValueControl as BTextBox).PadCharacter = tableFieldInformation.PadSearchCharacter;
						}

					}
					else if (tableInformationIndices != null && tableInformationIndices.ContainsKey(selectedKey))
					{
						// get the max length
						string indexName = tableInformationIndices[selectedKey];
						// get the max length
						if (tableInformation != null && tableInformation.IndexColumns.ContainsKey(indexName))
						{
							string valTableName = tableInformation.GetSortColumnTableName(indexName);
							string valColumnName = indexName;
							int maxValueLength = tableInformation.IndexColumns[indexName].MaxFieldLength;
							if (currentValueControl != null && currentValueControl is BTextBox)
							{
								(currentValueControl as BTextBox).MaxLength = maxValueLength;
								if (tableInformation.IndexColumns[indexName].PadSearchValues)
									(currentValueControl as BTextBox).PadCharacter = tableInformation.IndexColumns[indexName].PadSearchCharacter;
							}
						}

					}


				}

				// Records the editor for the next rebuild and for Value and Value2; skipped when
				// the button path already stored valueControl1.
				if (getCustomSearchValueDelegate == null || numResultControls != 1)
				{
					if (i == 0) valueControl1 = currentValueControl;
					else valueControl2 = currentValueControl;
				}

			}//end of for loop

			// Runs after both editors exist so the second combo box gets options that match the
			// first editor's current value.
			UpdateSecondaryComboBox();
			//Update tab orders
			lvSelectionItems.TabIndex = 0;
			this.valuePanel1.TabIndex = 1;
			if (valuePanel2 != null && valuePanel2.Visible)
				valuePanel2.TabIndex = 2;
			this.valueControl1.TabIndex = 1;
			if (valueControl2 != null && valueControl2.Visible)
				valueControl2.TabIndex = 1;
			okCancel1.TabIndex = 3;
			stcInFieldLabel.TabIndex = 4;
			labelFieldName1.TabIndex = 5;
			bevelLine1.TabIndex = 6;
			updatingControls = false;
		}

		/// <summary>
		/// Updates the second combo box based on the value of the primary search combobox
		/// </summary>
		private void UpdateSecondaryComboBox()
		{
			// Only applies to multi-column fields whose second editor is a visible combo box. The
			// first editor's value is passed as text in the Value part of a search value with an
			// empty Display, and the delegate returns the options the combo box is rebound to.
			if (this.ResultIsMultiColumn && valueControl2 != null && valueControl2.Visible && valueControl2 is BComboBox && curTableFieldInfo.GetSecondFieldCustomComboBoxSearchValueDelegate != null)
			{
				CustomComboBoxSearchValue cbSearchValue = new CustomComboBoxSearchValue(string.Empty, MelveTor.Tools.DataTools.ToType<string>(this.Value));
				BComboBox comboBox = valueControl2 as BComboBox;
				var cbValues = new List<CustomComboBoxSearchValue>(curTableFieldInfo.GetSecondFieldCustomComboBoxSearchValueDelegate(cbSearchValue));
				comboBox.BeginUpdate();
				comboBox.DataSource = cbValues;
				comboBox.DisplayMember = "Display";
				comboBox.ValueMember = "Value";
				comboBox.EndUpdate();
			}
		}

		#region Events

		/// <summary>
		/// Handler for the button built in UpdateControls. The selected list entry is mapped to a
		/// database column name when an index column has the same display name, and the custom
		/// delegate is then run with that name. Accepting stores the where clause and returned
		/// value and closes with OK; cancelling closes with Cancel.
		/// </summary>
		private void lookupButton_Click(object sender, EventArgs e)
		{

			if (getCustomSearchValueDelegate == null)
			{
				BMessageBox.Show("An error has occurred and no search can be done on the selected index.", "Search Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;

			}

			// Starts from the list entry itself; if no index column's display name matches, this
			// text is passed on unchanged as the column name.
			string indexColumnName = MelveTor.Tools.DataTools.ToType<string>(itemListArray[this.SelectedListIndex]);


			if (tableInformation != null)
			{
				foreach (MelveTor.Data.TableFieldInformation info in tableInformation.IndexColumns.Values)
				{
					if (info.DisplayName == indexColumnName)
					{
						indexColumnName = info.DataBaseColumnName;
						break;
					}
				}
			}


			//create the GetCustomSearchValueArg
			MelveTor.Data.GetCustomSearchValueArg arg = new GetCustomSearchValueArg(indexColumnName, tableInformation);
			getCustomSearchValueDelegate(arg);

			if (arg.Cancel == false)
			{
				customSearchWhereClause = arg.SearchWhereClause;
				useCustomSearchWhereClause = true;
				this.Value = arg.ReturnValue;
				DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		/// <summary>
		/// Moves focus forward when an editor's value is committed: from the first editor to the
		/// second, refreshing its options first, and from the last editor to OK.
		/// </summary>
		private void GetSearchValue_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
		{
			if (control == valueControl1)
			{
				if (valueControl2 != null && valueControl2.Visible == true)
				{
					UpdateSecondaryComboBox();
					valueControl2.Focus();
				}
				else
					okCancel1.OKButton.Focus();

				return;
			}
			if (control == valueControl2)
			{
    			okCancel1.OKButton.Focus();
				return;
			  
			}
		}

		/// <summary>
		/// Layout is prepared before base.OnLoad: row count and collapse of the second editor row,
		/// then the list is filled and sized, an item preselected and editors built, and focus is
		/// set last.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			MelveTor.ApplicationType type = LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;

			//some applications show more items in the list
			if (type == MelveTor.ApplicationType.Direct || type == MelveTor.ApplicationType.License ||
					type == MelveTor.ApplicationType.Media)
				_MaximumDisplayedItems = 18;

			//determine if we should shorten the form because the primary field is empty
			//check if we have a second info object, if it does shorten the form by the height of the second item
			bool haveMultiItems = false;
			// Looks for any index behind the list entries that uses two columns; only then is the
			// second editor row kept.
			if (tableInformation != null)
			{
				foreach (KeyValuePair<string, string> kvp in tableInformationIndices)
				{
					string indexName = kvp.Value;
					if (tableInformation.IndexColumns.ContainsKey(indexName))
					{
						MelveTor.Data.TableFieldInformation tableFieldInformation = tableInformation.IndexColumns[indexName];
						if (tableFieldInformation.UseMultiIndexColumns)
						{
							haveMultiItems = true;
							break;
						}
					}
				}
			}
			if (haveMultiItems == false)
			{
				// Without multi-column fields the second editor row is collapsed: the list grows
				// by the gap between the two value panels, 233 - 188 = 45 pixels from the designer
				// layout, and the first row moves to where the second was.
				panelFieldList.Height += valuePanel2.Location.Y - valuePanel1.Location.Y;
				valuePanel1.Location = valuePanel2.Location;
				labelFieldName1.Location = labelFieldName2.Location;
				valuePanel2.Visible = false;
				labelFieldName2.Visible = false;
			}


			if (itemListArray != null)
			{
				// Key handling on the list is only hooked when there is a list to show.
				lvSelectionItems.KeyUp += new KeyEventHandler(lvSelectionItems_KeyUp);
				lvSelectionItems.Items.Clear();
				foreach (object obj in itemListArray)
				{
					lvSelectionItems.Items.Add(obj.ToString());
				}

				// Window height is adjusted so the list shows 12 pixels per row for between 1 and
				// _MaximumDisplayedItems rows. For example, with 3 items the list needs 36 pixels
				// and the window changes by 36 minus the current list height.
				int numItemsToShow = _MaximumDisplayedItems;
				if (lvSelectionItems.Items.Count < numItemsToShow)
					numItemsToShow = Math.Max(1, lvSelectionItems.Items.Count);
				int newHeightDiff = 12 * numItemsToShow;
				this.Height += newHeightDiff - lvSelectionItems.Height;

				// Finds the longest entry by character count; on ties the earliest entry is kept.
				int longestText = 0;
				for (int i = 0; i < itemListArray.Length; i++)
				{
					string curLongText = itemListArray[i].ToString();
					string longText = itemListArray[longestText].ToString();
					if (curLongText.Length > longText.Length)
					{
						longestText = i;
					}
				}

				// Width is set from the measured longest entry, at least 240 pixels, and at least
				// the label width plus 200 pixels, or plus 195 without multi-column fields. For
				// example, an entry measuring 180 with a label of 60 gives max(240, 60 + 195) =
				// 255, so the column width becomes 215 and the form width is 255 plus the space
				// outside the list.
				if (lvSelectionItems.Items.Count > 0)
				{
					//figure out the longest typed string
					int extraSpace = this.Width - lvSelectionItems.Width;
					Graphics g = lvSelectionItems.CreateGraphics();
					int fieldNameLen = (int)g.MeasureString(lvSelectionItems.Items[longestText].Text, lvSelectionItems.Font).Width;

					if (haveMultiItems)
					{
						//calculate longest title on label
						int labelLongText = (int)g.MeasureString(labelFieldName1.Text, labelFieldName1.Font).Width;

						foreach (var item in tableInformation.IndexColumns.Values)
						{
							if (item.UseMultiIndexColumns)
							{
								int indexLen = (int)g.MeasureString(item.MultiIndexColumn1.DisplayName, labelFieldName1.Font).Width;
								if (indexLen > labelLongText)
								{
									labelLongText = indexLen;
								}

								indexLen = (int)g.MeasureString(item.MultiIndexColumn2.DisplayName, labelFieldName1.Font).Width;
								if (indexLen > labelLongText)
								{
									labelLongText = indexLen;
								}
							}
						}
						fieldNameLen = Math.Max(fieldNameLen, 240);
						fieldNameLen = Math.Max(labelLongText + 200, fieldNameLen);
					}
					else
					{
						fieldNameLen = Math.Max(fieldNameLen, 240);
						int searchForLen = (int)g.MeasureString(labelFieldName1.Text, labelFieldName1.Font).Width;
						fieldNameLen = Math.Max(searchForLen + 195, fieldNameLen);
					}


					this.Width = fieldNameLen + extraSpace;
					lvSelectionItems.Columns[0].Width = fieldNameLen - 40;

					// Clears the selection and then selects one item; selecting fires
					// SelectedIndexChanged, which rebuilds the editors for that item.
					foreach (ListViewItem lvi in lvSelectionItems.Items)
					{
						lvi.Selected = false;
					}
					if (currentIndex >= 0)
						lvSelectionItems.Items[currentIndex].Selected = true;
					else if (currentValue != null)
					{
						foreach (ListViewItem lvi in lvSelectionItems.Items)
						{
							if (lvi.Text.Equals(currentValue.ToString()))
							{
								lvi.Selected = true;
								break;
							}
						}
					}
					else
						lvSelectionItems.Items[0].Selected = true;
				}

				lvSelectionItems.Visible = true;

				if (lvSelectionItems.SelectedItems.Count > 0)
				{
					lvSelectionItems.SelectedItems[0].EnsureVisible();
					lvSelectionItems.SelectedItems[0].Focused = true;
				}

				stcInFieldLabel.Visible = true;
			}
			else
			{
				valuePanel1.Location = new Point(valuePanel1.Location.X, valuePanel1.Location.Y - stcInFieldLabel.Height);
				labelFieldName1.Location = new Point(labelFieldName1.Location.X, labelFieldName1.Location.Y - stcInFieldLabel.Height);
				this.Height -= lvSelectionItems.Height;
				this.Height -= stcInFieldLabel.Height;
			}
			// Called directly because without a list, or when no selection change fires, nothing
			// else would build the editors.
			this.UpdateControls();

			base.OnLoad(e);

			// Same focus rule as OnVisibleChanged: the list for Direct, License and Media
			// applications, otherwise the preferred editor.
			type = LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;

			//if searching for some tables we should use the focus list as the main control for focus
			if (type == MelveTor.ApplicationType.Direct || type == MelveTor.ApplicationType.License ||
					type == MelveTor.ApplicationType.Media)
			{
				lvSelectionItems.Focus();
				return;
			}

			if (valueControl2 != null && curTableFieldInfo != null && curTableFieldInfo.FocusSecondControlByDefault)
			{
				valueControl2.Focus();
				valueControl2.Select();
			}
			else if (valueControl1 != null)
			{
				valueControl1.Focus();
				valueControl1.Select();
			}
		}

		/// <summary>
		/// Enter in the field list moves focus to the preferred editor; keys are ignored unless the
		/// list itself has focus.
		/// </summary>
		private void lvSelectionItems_KeyUp(object sender, KeyEventArgs e)
		{
			Control focusedControl = LanbeLia.UserInterface.ControlManager.GetFocusedControl();

			if (focusedControl != lvSelectionItems)
				return;

			if (e.KeyCode == Keys.Return)
			{
				if (valueControl2 != null && curTableFieldInfo != null && curTableFieldInfo.FocusSecondControlByDefault)
				{
					valueControl2.Focus();

				}
				else
					valueControl1.Focus();
			}

		}

		/// <summary>
		/// If a custom value delegate applies and the editor is the button, clicking it runs
		/// lookupButton_Click, which closes the dialog. Text entered in editors is then remembered
		/// under the list text, including empty text, skipping exact duplicates.
		/// </summary>
		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			string selectedField = lvSelectionItems.SelectedItems.Count > 0 ? lvSelectionItems.SelectedItems[0].Text : "";

			if (curTableFieldInfo != null && curTableFieldInfo.GetCustomSearchValueDelegate != null ||	dictCustomSearchValueDelegates.ContainsKey(selectedField) && dictCustomSearchValueDelegates[selectedField] != null)
			{
				if (valueControl1 is BButton)
				{
					BButton btn = valueControl1 as BButton;
					btn.PerformClick();
				}
			}

			//save the most recent search values so that they are auto completed in the future
			if (valueControl1 is TextBoxBase)
			{
				string s = (valueControl1 as TextBoxBase).Text;
				if (!recentSearches.ContainsKey(selectedField))
					recentSearches.Add(selectedField, new List<string>());
				if (!recentSearches[selectedField].Contains(s))
					recentSearches[selectedField].Add(s);
			}
			if (valueControl2 is TextBoxBase)
			{
				string s = (valueControl2 as TextBoxBase).Text;
				if (!recentSearches.ContainsKey(selectedField))
					recentSearches.Add(selectedField, new List<string>());
				if (!recentSearches[selectedField].Contains(s))
					recentSearches[selectedField].Add(s);
			}
		}

		private void lvSelectionItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
		}

		#endregion

		/// <summary>
		/// This method will set a GetCustomSearchValue event for a given field name 
		/// </summary>
		/// <param name="field"></param>
		/// <param name="value"></param>
		public void SetGetCustomSearchValueDelegate(string field, GetCustomSearchValue value)
		{
			// Overwrites any earlier delegate for the same field, matched case-insensitively; it
			// takes effect when UpdateControls next runs for that field.
			dictCustomSearchValueDelegates[field] = value;
		}

		/// <summary>
		/// Left double-click on the list moves focus to the preferred editor; ignored unless the
		/// list itself has focus.
		/// </summary>
		private void lvSelectionItems_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			Control focusedControl = LanbeLia.UserInterface.ControlManager.GetFocusedControl();

			if (focusedControl != lvSelectionItems)
				return;

			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (valueControl2 != null && curTableFieldInfo != null && curTableFieldInfo.FocusSecondControlByDefault)
					valueControl2.Focus();
				else
					valueControl1.Focus();
			}
		}
	}
}
