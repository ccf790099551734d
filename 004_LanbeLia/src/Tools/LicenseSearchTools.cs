/*
 * Runs a query into a DataSet and passes it to a lookup helper so a value can be picked, returning
 * the outcome as a SearchResultsReturnType. DoSearchOnUniqueField builds its own SELECT DISTINCT
 * over one column, while DoSearchHelper runs a statement the caller supplies. Both describe the
 * columns in a TableInformation, then wrap it in TableViewInformationGeneric and
 * TableViewInformationHelper. Both fill the DataSet through a LorreviaDataAdapter whose table
 * mapping matches the TableInformation name, then call DoLookup on the first column. If the fill
 * throws, no lookup runs and the result has RecordSelected false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.TableViewInformation;
using LanbeLia.Settings;

namespace LanbeLia.Tools
{
    public class LicenseSearchTools
    {
        /// <summary>
        /// Lists the distinct non-empty, non-null values of field in tableName, optionally narrowed
        /// by the where text, and returns DoLookup's result for field. A unitName search also
        /// returns unitType.
        /// </summary>
        public static SearchResultsReturnType DoSearchOnUniqueField(LorreviaConnection connection, string tableName
            , string field, Type fieldDataType, string displayName, string where)
        {
            SearchResultsReturnType searchResults = new SearchResultsReturnType();
            searchResults.RecordSelected = false;

            TableInformation tableInfo = new TableInformation(ApplicationGlobal.User, tableName, field, fieldDataType, field, null, (DatabaseConnectionInformation)null);
            tableInfo.IndexColumns.Add(field, new TableFieldInformation(fieldDataType, field, displayName, true));
            tableInfo.IndexColumns[field].TextSearchMethod = TextSearchMethod.Slow;

            // A unitName search registers a second column, unitType, set up with the names of the
            // UnitType enum. The query below must select unitType as well, or that column has
            // nothing to fill it.
            if(field.ToLower() == "unitname")
            {
                tableInfo.IndexColumns.Add("unitType", new TableFieldInformation(typeof(Int32), "unitType", "Unit Type", true));
                tableInfo.IndexColumns["unitType"].SetColumnAsIndexBased(Enum.GetNames(typeof(UnitType)), ColumnStringsTypes.AllStrings);
            }

            TableViewInformationGeneric lvInfo = new TableViewInformationGeneric(tableInfo);
            TableViewInformationHelper lvHelper = new TableViewInformationHelper(lvInfo);

            DataSet data = new DataSet();
            LorreviaProvider bsprov = LorreviaProviderFactory.GetProvider(tableInfo.DatabaseType);

            string lvSelectStatement = string.Empty;

            // Both query forms end with WHERE so that the two value conditions can be appended.
            // The unitName form replaces this string rather than extending it.
            lvSelectStatement = "SELECT DISTINCT " + bsprov.DelimitColumn(tableName, field) + " FROM " + tableName + " WHERE ";
            if (field.ToLower() == "unitname")
            {
                lvSelectStatement = "SELECT DISTINCT " + bsprov.DelimitColumn(tableName, field) + ", unitType FROM " + tableName + " WHERE ";
            }
            
            // Excludes rows whose field is an empty string or null, using the provider's column
            // delimiting. For a plain field the statement reads SELECT DISTINCT <col> FROM
            // tableName WHERE <col not empty> AND <col not null>.
            lvSelectStatement += bsprov.DelimitNotEqual(tableName, field, string.Empty)
                                + " AND " + bsprov.DelimitNotEqual(tableName, field, null);
                        
            // A non-empty where is wrapped in parentheses, so an OR inside it cannot bypass the
            // two conditions before it.
            if (!string.IsNullOrEmpty(where))
            {
                lvSelectStatement += " AND (" + where + ")";
            }

            LorreviaDataAdapter ada = new LorreviaDataAdapter(connection.DBType, lvSelectStatement, connection);
            // Maps the adapter's default result table "Table" to tableName, so the filled
            // DataTable has the name the TableInformation uses.
            ada.TableMappings.Add("Table", tableName);

            try
            {
                ada.Fill(data);
            }
            catch (Exception)
            {
                // Any fill error is swallowed, and the caller sees RecordSelected false, the same
                // as when nothing was chosen.
                return searchResults;
            }

            lvHelper.DataSet = data;
            // DoLookup, keyed on field, replaces the default unselected result.
            searchResults = lvHelper.DoLookup(field);

            return searchResults;
        }

        /// <summary>
        /// Does the search helper
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="selectStatement"></param>
        /// <param name="field"></param>
        /// <param name="fieldDataType"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        public static SearchResultsReturnType DoSearchHelper(LorreviaConnection connection, string selectStatement
            , string field, Type fieldDataType, string displayName)
        {
            // Wraps the single column in one-element lists for the list overload.
            List<string> fields = new List<string>();
            List<Type> fieldDataTypes = new List<Type>();
            List<string> displayNames = new List<string>();

            fields.Add(field);
            fieldDataTypes.Add(fieldDataType);
            displayNames.Add(displayName);

            return DoSearchHelper(connection, selectStatement, fields, fieldDataTypes, displayNames);
        }

        /// <summary>
        /// Does the search helper
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="selectStatement"></param>
        /// <param name="fields"></param>
        /// <param name="fieldDataTypes"></param>
        /// <param name="displayNames"></param>
        /// <returns></returns>
        public static SearchResultsReturnType DoSearchHelper(LorreviaConnection connection, string selectStatement
            , List<string> fields, List<Type> fieldDataTypes, List<string> displayNames)
        {
            SearchResultsReturnType searchResults = new SearchResultsReturnType();
            searchResults.RecordSelected = false;

            // The three lists are parallel, with index i describing one column. If their lengths
            // differ, or there are no columns, an unselected result is returned without querying.
            if (fields.Count != fieldDataTypes.Count || fields.Count != displayNames.Count) { return searchResults; }
            if (fields.Count == 0) { return searchResults; }

            DatabaseConnectionInformation dbInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
            // The first column serves as the table's key and as the lookup column. The fixed name
            // SearchTable must match the table mapping set on the adapter.
            TableInformation tableInfo = new TableInformation(ApplicationGlobal.User, "SearchTable", fields[0], fieldDataTypes[0]
                , fields[0], null, dbInfo);

            for (int i = 0; i < fields.Count; i++)
            {
                tableInfo.IndexColumns.Add(fields[i], new TableFieldInformation(fieldDataTypes[i], fields[i], displayNames[i], true));
            }

            TableViewInformationGeneric lvInfo = new TableViewInformationGeneric(tableInfo);
            TableViewInformationHelper lvHelper = new TableViewInformationHelper(lvInfo);

            DataSet data = new DataSet();
            LorreviaProvider bsprov = LorreviaProviderFactory.GetProvider(tableInfo.DatabaseType);

            // The caller's statement is run exactly as given.
            LorreviaDataAdapter ada = new LorreviaDataAdapter(connection.DBType, selectStatement, connection);
            ada.TableMappings.Add("Table", "SearchTable");

            try
            {
                ada.Fill(data);
            }
            catch (Exception)
            {
                return searchResults;
            }

            lvHelper.DataSet = data;
            // Unlike DoSearchOnUniqueField, this lookup hides the edit and clear buttons and
            // allows the index to change.
            lvHelper.HideEditAndClearButtons = true;
            lvHelper.AllowIndexChange = true;
            searchResults = lvHelper.DoLookup(fields[0]);

            return searchResults;
        }
    }
}
