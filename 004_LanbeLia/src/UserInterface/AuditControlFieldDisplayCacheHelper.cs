using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelveTor.RecordManagement;
using MelveTor.Data;
using LanbeLia.Controls.Common;
using LanbeLia.Tools;
using MelveTor.Tools.LegacyTools;
using MelveTor.Tools;
using System.Data;

namespace LanbeLia.UserInterface
{
    public class AuditControlFieldDisplayCacheHelper : AuditControlFieldDisplayCacheHelperBase
    {
        public AuditControlFieldDisplayCacheHelper(TableInformation tableInformation)
            : base(tableInformation, Settings.ApplicationGlobal.TableInformationDictionary)
        {
        }

        /// <summary>
        /// Rewrites the display strings for one column change; oldValue and newValue arrive as text
        /// and are replaced according to the cached control type. For a new record the old value is
        /// left as passed in.
        /// </summary>
        public override void GetAuditTrailOldAndNewValueStrings(string tableName, string columnName, object oldValueObject, object newValueObject, ref string oldValue, ref string newValue, bool isNewRecord)
        {
            AuditControlInformation info = GetAuditControlLink(tableName, columnName);

            // If the AuditControlInformation is null, like if is a column that is not in the cache, we don't have any links
            if (info == null)
            {
                // Columns with no cached control information keep their text unchanged.
                return;
            }

            // Check if the control is for a password field.  If so, we are going to find how many chars the string has, and replace that many
            // chars with asteriscs.  We don't want to store passwords in the audit trail!!
            if (info.PasswordField == true)
            {
                if (!String.IsNullOrEmpty(oldValue))
                {
                    // Only the length survives: "secret" becomes "******". Later blocks still run
                    // and can overwrite this text if the control type also matches them.
                    oldValue = "".PadRight(oldValue.Length, '*');
                }

                if (!String.IsNullOrEmpty(newValue))
                {
                    newValue = "".PadRight(newValue.Length, '*');
                }
            }

            // Check if we have a BComboBox or DataGridView column that is a BComboBox column.  We need a special case for that.
            if ((info.ControlType == typeof(BComboBox) || info.ControlType == typeof(DataGridViewBComboBoxColumn)) && info.ComboBoxIndexBased)
            {
                // Get the int values from the strings
                // Do some checking first too so we don't error out when we aren't suppose to.
                if (oldValue.Length > 0)
                {
                    try
                    {
                        int value = 0;
                        // For Pervasive a stored single character is turned into an index first;
                        // if that index is past the item count, the text is parsed as a plain
                        // number instead.
                        if (tableInformation != null && tableInformation.ConnectionInformation.DBType == MelveTor.Data.SqlClient.DatabaseType.Pervasive_SQL)
                        {
                            value = PervasiveTools.SingleCharToInt(oldValue);
                            if (value > info.ComboBoxItems.Length)
                            {
                                value = Convert.ToInt32(oldValue);
                            }
                        }
                        else
                        {
                            value = Convert.ToInt32(oldValue);
                        }

                        // An index outside the item list leaves the raw text in place; a failed
                        // parse is swallowed the same way by the empty catch.
                        if (value < info.ComboBoxItems.Length && value >= 0)
                        {
                            oldValue = info.ComboBoxItems[value].ToString();
                        }
                    }
                    catch
                    {
                    }
                }

                if (newValue.Length > 0)
                {
                    try
                    {
                        int value = 0;
                        if (tableInformation != null && tableInformation.ConnectionInformation.DBType == MelveTor.Data.SqlClient.DatabaseType.Pervasive_SQL)
                        {
                            value = PervasiveTools.SingleCharToInt(newValue);
                            if (value > info.ComboBoxItems.Length)
                            {
                                value = Convert.ToInt32(newValue);
                            }
                        }
                        else
                        {
                            value = Convert.ToInt32(newValue);
                        }

                        if (value < info.ComboBoxItems.Length && value >= 0)
                        {
                            newValue = info.ComboBoxItems[value].ToString();
                        }
                    }
                    catch
                    {
                    }
                }
            }


            // Special handling for ComboBox
            if (info.ControlType == typeof(BComboBox) || info.ControlType == typeof(DataGridViewBComboBoxColumn))
            {
                if (info.ComboBoxStringIndexBased)
                {
                    if (!String.IsNullOrEmpty(oldValue.ToType<string>()))
                    {
                        try
                        {
                            int count0 = info.ObjectIndexers.Length;
                            int count1 = info.ComboBoxItems.Length;

                            // Keys are matched with object equality, so a string value only
                            // matches string keys; an int key "5" versus text "5" is not found and
                            // the text becomes empty.
                            object keyObject = oldValue;
                            List<object> keys = new List<object>(info.ObjectIndexers);
                            if (keys.Contains(keyObject))
                            {
                                oldValue = info.ComboBoxItems[keys.IndexOf(keyObject)].ToString();
                            }
                            else
                            {
                                oldValue = string.Empty;
                            }
                        }
                        catch
                        {
                        }

                    }

                    if (!String.IsNullOrEmpty(newValue.ToType<string>()))
                    {
                        try
                        {
                            int count0 = info.ObjectIndexers.Length;
                            int count1 = info.ComboBoxItems.Length;

                            object keyObject = newValue;
                            List<object> keys = new List<object>(info.ObjectIndexers);
                            if (keys.Contains(keyObject))
                            {
                                newValue = info.ComboBoxItems[keys.IndexOf(keyObject)].ToString();
                            }
                            else
                            {
                                newValue = string.Empty;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Handle the BNumberBox further
            if (info.ControlType == typeof(DataGridViewBNumberBoxColumn) || info.ControlType == typeof(BNumberBox))
            {
                // A new record has no meaningful old value, so only the new value is formatted.
                if (isNewRecord == false)
                {
                    double oldDouble = oldValueObject.ToType<double>();

                    // Set oldValue
                    if (info.NumberBoxUseDollarSign)
                    {
                        oldValue = oldDouble.ToString("C");
                    }
                    else
                    {
                        // With two decimals 1234.5 becomes "1,234.50", and "1234.50" once commas
                        // are removed; both formats follow the current culture.
                        oldValue = oldDouble.ToString("n" + info.NumberBoxDecimals.ToString());

                        // Take off the comma if we need to
                        if (!info.NumberBoxUseCommas)
                        {
                            oldValue = oldValue.Replace(",", String.Empty);
                        }
                    }
                }

                // Set newValue
                double newDouble = newValueObject.ToType<double>();
                if (info.NumberBoxUseDollarSign)
                {
                    newValue = newDouble.ToString("C");
                }
                else
                {
                    newValue = newDouble.ToString("n" + info.NumberBoxDecimals.ToString());

                    // Take off the comma if we need to
                    if (!info.NumberBoxUseCommas)
                    {
                        newValue = newValue.Replace(",", String.Empty);
                    }
                }
            }


            // Handle the Date controls
            if (info.ControlType == typeof(DataGridViewBDateTextBoxColumn) || info.ControlType == typeof(BDateTextBox))
            {
                if (isNewRecord == false)
                {
                    DateTime? oldDateTime = oldValueObject.ToType<DateTime?>();
                    // Dates are written month first, so 2 March shows as "03/02/yyyy" style; a
                    // null date gives an empty string.
                    oldValue = (oldDateTime.HasValue ? oldDateTime.Value.ToString("MM/dd/yyyy") : String.Empty);
                }
                DateTime? newDateTime = newValueObject.ToType<DateTime?>();
                newValue = (newDateTime.HasValue ? newDateTime.Value.ToString("MM/dd/yyyy") : String.Empty);
            }


            if (info.ControlType == typeof(DataGridViewBCheckBoxColumn) || info.ControlType == typeof(BCheckBox))
            {
                if (isNewRecord == false)
                {
                    bool oldBoolean = oldValueObject.ToType<bool>();
                    if (oldBoolean == true)
                    {
                        oldValue = "Yes";
                    }
                    else
                    {
                        oldValue = "No";
                    }
                }
                bool newBoolean = newValueObject.ToType<bool>();
                // An empty string is treated as unchecked rather than left to the conversion.
                if (newValueObject is string && (newValueObject as string).IsNullOrEmpty())
                {
                    newBoolean = false;
                }
                if (newBoolean == true)
                {
                    newValue = "Yes";
                }
                else
                {
                    newValue = "No";
                }
            }


        }

        /// <summary>
        /// Reads each binding of the binding source and caches how its column should be shown in
        /// the audit trail. Sources that are not a BindingSource are ignored.
        /// </summary>
        public override void AddBoundControlsToCache(string dataSourceName, object bindingSourceObject)
        {
            // Check this objects type
            BindingSource bindingSource = bindingSourceObject as BindingSource;
            if (bindingSource == null)
            {
                return;
            }

            // Get the table information, I need it for mapped table names
            TableInformation ti = null;
            if (!String.IsNullOrEmpty(dataSourceName) && Settings.ApplicationGlobal.TableInformationDictionary.ContainsKey(dataSourceName))
            {
                ti = Settings.ApplicationGlobal.TableInformationDictionary[dataSourceName];
            }

            foreach (Binding binding in bindingSource.CurrencyManager.Bindings)
            {
                string columnName = binding.BindingMemberInfo.BindingField;
                string columnDisplayName = string.Empty;
                bool foundDisplayName = false;

                // Create a new AuditControlInformation object.  If controlInformationCache already has an entry for this, we will either get the one from the cache, or
                // the DisplayName will be set to null or string.Empty at which point it will get replaced by this new AuditControlInformation object, which has the newer
                // ControlType value.
                AuditControlInformation info = new AuditControlInformation(dataSourceName, columnName);
                // The control type decides later formatting; a DataGridView binding replaces it
                // with the grid column type in HandleDataGridView.
                info.ControlType = binding.Control.GetType();

                // We might want to hide passwords in the vs log
                if (binding.Control is BTextBox)
                {
                    // Only a BTextBox with a password character or system password char is
                    // treated as a password field.
                    if ((binding.Control as BTextBox).UseSystemPasswordChar || (binding.Control as BTextBox).PasswordChar != char.MinValue)
                    {
                        info.PasswordField = true;
                    }
                }

                // Handle the Display Name
                if (ti != null && ti.ColumnDescriptions.ContainsKey(columnName))
                {
                    columnDisplayName = ti.ColumnDescriptions[columnName];
                    foundDisplayName = true;
                }

                // Special case for a DataGridView
                else if (binding.Control is DataGridView)
                {
                    columnDisplayName = HandleDataGridView(binding, columnName, columnDisplayName, info);
                }
                else
                {
                    columnDisplayName = ControlManager.GetControlDisplayName(binding.Control);

                    // Handle BCombobox which needs the index and value member names if the table column is a string type
                    // then to use a DataView as the DataSource gets the values for index based from the DataView
                    // not the actual column of the table.
                    if (info.ControlType == typeof(BComboBox))
                    {
                        info.ComboBoxIndexBased = (binding.Control as BComboBox).IndexBased;
                        info.ComboBoxItems = new object[(binding.Control as BComboBox).Items.Count];
                        // With a DataView source, values come from the view's rows: the display
                        // member gives the text and the value member gives the key at the same
                        // index.
                        if ((binding.Control as BComboBox).DataSource != null && (binding.Control as BComboBox).DataSource is DataView)
                        {
                            info.ComboBoxStringIndexBased = true;
                            info.ObjectIndexers = new object[(binding.Control as BComboBox).Items.Count];
                            string displayMember = (binding.Control as BComboBox).DisplayMember;
                            string valueMember = (binding.Control as BComboBox).ValueMember;
                            DataView comboBoxDataView = (DataView)(binding.Control as BComboBox).DataSource;
                            for (int k = 0; k < comboBoxDataView.Count; k++)
                            {
                                info.ComboBoxItems[k] = comboBoxDataView[k].Row[displayMember].ToType<string>();
                                info.ObjectIndexers[k] = comboBoxDataView[k].Row[valueMember];
                            }
                        }
                        else
                        {
                            (binding.Control as BComboBox).Items.CopyTo(info.ComboBoxItems, 0);
                        }
                    }

                        // Handle BNumberBox Based controls
                    else if (info.ControlType == typeof(BNumberBox))
                    {
                        info.NumberBoxDecimals = (binding.Control as BNumberBox).DecimalPlaces;
                        info.NumberBoxUseCommas = (binding.Control as BNumberBox).UseComma;
                        info.NumberBoxUseDollarSign = (binding.Control as BNumberBox).UseDollarSign;
                    }
                }

                // Update the display name
                info.DisplayName = columnDisplayName;

                // If we have the callback, call it
                if (ModifyControlInfo != null)
                {
                    // The callback runs before caching, so it can change any setting that is
                    // stored.
                    ModifyControlInfo(info);
                }

                // If that data member for the data source is in the cache already, we just need to check if we should replace the AuditControlInformation object.  
                if (controlInformationCache.ContainsKey(dataSourceName))
                {
                    if (!controlInformationCache[dataSourceName].ContainsKey(columnName))
                    {
                        controlInformationCache[dataSourceName].Add(columnName, info);
                    }
                    else
                    {
                        // If the DisplayName on the one in the cache is blank, we will update with this object.
                        if (controlInformationCache[dataSourceName][columnName].DisplayName.Length == 0)
                        {
                            controlInformationCache[dataSourceName][columnName].DisplayName = columnDisplayName;
                        }

                        // It is a label and we have a more appropriate object, inbound, so replace the cache version
                        else if (controlInformationCache[dataSourceName][columnName].ControlType == typeof(Label) && !(binding.Control is Label))
                        {
                            controlInformationCache[dataSourceName][columnName] = info;
                        }
                    }
                }

                // Add a whole new dictionary and the element to it!
                else
                {
                    // Column names are matched without regard to case within a data source.
                    Dictionary<string, AuditControlInformation> newDictionary = new Dictionary<string, AuditControlInformation>(StringComparer.InvariantCultureIgnoreCase);
                    newDictionary.Add(columnName, info);
                    controlInformationCache.Add(dataSourceName, newDictionary);
                }

                // Set the data descriptions
                if (foundDisplayName)
                {
                    controlInformationCache[dataSourceName][columnName].DisplayName = columnDisplayName;
                }
            }

            // Check if the bindingSource.DataSource was a DataTable or has an extended property of Control that is a DataGridView
            if (bindingSource.DataSource is DataTable || bindingSource.DataSource is DataSet || bindingSource.DataSource is DataView)
            {
                // A table behind the binding may also name a DataGridView in its extended
                // properties, whose columns are then cached too.
                AddAnyPossibleGridInformationToCache(bindingSource);
            }
        }

        /// <summary>
        /// Returns the grid column's header text when the bound column exists in the grid;
        /// otherwise the passed display name comes back unchanged.
        /// </summary>
        private string HandleDataGridView(Binding binding, string columnName, string columnDisplayName, AuditControlInformation controlInfo)
        {
            DataGridView dataGridView = binding.Control as DataGridView;
            if (dataGridView.Columns.Contains(columnName))
            {
                columnDisplayName = dataGridView.Columns[columnName].HeaderText;

                // We can get a little more specificity, most notably this is for BCombobox, BNumberBox, etc.  Usually this is for 
                // any special handling for specific controls.
                DataGridViewColumn column = dataGridView.Columns[columnName];
                controlInfo.ControlType = column.GetType();

                if (controlInfo.ControlType == typeof(DataGridViewBComboBoxColumn))
                {
                    controlInfo.ComboBoxIndexBased = (column as DataGridViewBComboBoxColumn).IndexBased;
                    controlInfo.ComboBoxItems = new object[(column as DataGridViewBComboBoxColumn).Items.Count];
                    if ((column as DataGridViewBComboBoxColumn).DataSource != null && (column as DataGridViewBComboBoxColumn).DataSource is DataView)
                    {
                        controlInfo.ComboBoxStringIndexBased = true;
                        controlInfo.ObjectIndexers = new object[(column as DataGridViewBComboBoxColumn).Items.Count];
                        string displayMember = (column as DataGridViewBComboBoxColumn).DisplayMember;
                        string valueMember = (column as DataGridViewBComboBoxColumn).ValueMember;
                        DataView comboBoxDataView = (DataView)(column as DataGridViewBComboBoxColumn).DataSource;
                        for (int k = 0; k < comboBoxDataView.Count; k++)
                        {
                            controlInfo.ComboBoxItems[k] = comboBoxDataView[k].Row[displayMember].ToType<string>();
                            controlInfo.ObjectIndexers[k] = comboBoxDataView[k].Row[valueMember];
                        }
                    }
                    else
                    {
                        (column as DataGridViewBComboBoxColumn).Items.CopyTo(controlInfo.ComboBoxItems, 0);
                    }
                }
                else if (controlInfo.ControlType == typeof(DataGridViewBNumberBoxColumn))
                {
                    controlInfo.NumberBoxDecimals = (column as DataGridViewBNumberBoxColumn).DecimalPlaces;
                    controlInfo.NumberBoxUseCommas = (column as DataGridViewBNumberBoxColumn).UseComma;
                    controlInfo.NumberBoxUseDollarSign = (column as DataGridViewBNumberBoxColumn).UseDollarSign;
                }
            }
            return columnDisplayName;
        }

        private void AddAnyPossibleGridInformationToCache(BindingSource bindingSource)
        {
            DataTable dataTable = null;
            if (bindingSource.DataSource is DataTable)
            {
                dataTable = bindingSource.DataSource as DataTable;
            }
            else if (bindingSource.DataSource is DataSet && (bindingSource.DataSource as DataSet).Tables.Contains(bindingSource.DataMember))
            {
                dataTable = (bindingSource.DataSource as DataSet).Tables[bindingSource.DataMember];
            }
            else if (bindingSource.DataSource is DataView)
            {
                dataTable = (bindingSource.DataSource as DataView).Table;
            }

            if (dataTable == null)
            {
                return;
            }

            // The grid is found only through the table's "Control" extended property; without it
            // nothing is added.
            if (!dataTable.ExtendedProperties.ContainsKey("Control"))
            {
                return;
            }

            if (!(dataTable.ExtendedProperties["Control"] is DataGridView))
            {
                return;
            }

            DataGridView dataGridView = dataTable.ExtendedProperties["Control"] as DataGridView;

            // Got the table, get the dataGridView out and ensure that its a DataGridView
            string tableName = dataTable.TableName;
            TableInformation ti = null;
            if (Settings.ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName))
            {
                ti = Settings.ApplicationGlobal.TableInformationDictionary[tableName];
            }

            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                // Grid columns are keyed by DataPropertyName, so an unbound column gives an
                // empty-name key.
                string columnName = column.DataPropertyName;
                string columnDisplayName = column.HeaderText;
                bool foundDisplayName = false;

                // Create a new AuditControlInformation object.  If controlInformationCache already has an entry for this, we will either get the one from the cache, or
                // the DisplayName will be set to null or string.Empty at which point it will get replaced by this new AuditControlInformation object, which has the newer
                // ControlType value.
                AuditControlInformation info = new AuditControlInformation(tableName, columnName);

                // Handle the Display Name
                if (ti != null && ti.ColumnDescriptions.ContainsKey(columnName))
                {
                    columnDisplayName = ti.ColumnDescriptions[columnName];
                    foundDisplayName = true;
                }

                // Update the display name
                info.DisplayName = columnDisplayName;

                // Get more specific information on what we are dealing with
                info.ControlType = column.GetType();

                if (info.ControlType == typeof(DataGridViewBComboBoxColumn))
                {
                    info.ComboBoxIndexBased = (column as DataGridViewBComboBoxColumn).IndexBased;
                    info.ComboBoxItems = new object[(column as DataGridViewBComboBoxColumn).Items.Count];
                    if ((column as DataGridViewBComboBoxColumn).DataSource != null && (column as DataGridViewBComboBoxColumn).DataSource is DataView)
                    {
                        info.ComboBoxStringIndexBased = true;
                        info.ObjectIndexers = new object[(column as DataGridViewBComboBoxColumn).Items.Count];
                        string displayMember = (column as DataGridViewBComboBoxColumn).DisplayMember;
                        string valueMember = (column as DataGridViewBComboBoxColumn).ValueMember;
                        DataView comboBoxDataView = (DataView)(column as DataGridViewBComboBoxColumn).DataSource;
                        for (int k = 0; k < comboBoxDataView.Count; k++)
                        {
                            info.ComboBoxItems[k] = comboBoxDataView[k].Row[displayMember].ToType<string>();
                            info.ObjectIndexers[k] = comboBoxDataView[k].Row[valueMember];
                        }
                    }
                    else
                    {
                        (column as DataGridViewBComboBoxColumn).Items.CopyTo(info.ComboBoxItems, 0);
                    }
                }
                else if (info.ControlType == typeof(DataGridViewBNumberBoxColumn))
                {
                    info.NumberBoxDecimals = (column as DataGridViewBNumberBoxColumn).DecimalPlaces;
                    info.NumberBoxUseCommas = (column as DataGridViewBNumberBoxColumn).UseComma;
                    info.NumberBoxUseDollarSign = (column as DataGridViewBNumberBoxColumn).UseDollarSign;
                }

                // If that data member for the data source is in the cache already, we just need to check if we should replace the AuditControlInformation object.  
                if (controlInformationCache.ContainsKey(tableName))
                {
                    if (!controlInformationCache[tableName].ContainsKey(columnName))
                    {
                        controlInformationCache[tableName].Add(columnName, info);
                    }
                    else
                    {
                        // If the DisplayName on the one in the cache is blank, we will update with this object.
                        if (controlInformationCache[tableName][columnName].DisplayName.Length == 0)
                        {
                            controlInformationCache[tableName][columnName].DisplayName = columnDisplayName;
                        }
                    }
                }

                // Add a whole new dictionary and the element to it!
                else
                {
                    Dictionary<string, AuditControlInformation> newDictionary = new Dictionary<string, AuditControlInformation>(StringComparer.InvariantCultureIgnoreCase);
                    newDictionary.Add(columnName, info);
                    controlInformationCache.Add(tableName, newDictionary);
                }

                // Set the data descriptions
                if (foundDisplayName)
                {
                    controlInformationCache[tableName][columnName].DisplayName = columnDisplayName;
                }
            }
        }
    }
}
