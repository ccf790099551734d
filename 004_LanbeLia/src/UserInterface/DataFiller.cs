/*
 * Fills combo and list boxes from a database table. It builds a SELECT statement from the given
 * table, column, filter and order text, runs it on a new connection in the calling thread, and
 * binds the returned DataTable. The shorter overloads pass empty strings for the missing order and
 * filter. The enum overload instead adds the spaced member names of an enum type as plain items.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Data.SqlClient;
using MelveTor.Tools;

using System.Data;

namespace LanbeLia.UserInterface
{
    [Obsolete("This should no longer be used and will soon be phased out.  It is not efficent as it loads data from the database while on the UI thread. - Morgan")]
    public static class DataFiller
    {
        public static void FillComboBox(ComboBox comboBox, string tableName, string valueFieldName, string displayFieldName)
        {
            FillComboBox(comboBox, tableName, valueFieldName, displayFieldName, "");
        }


        public static void FillComboBox(ComboBox comboBox, string tableName, string valueFieldName, string displayFieldName, string orderBy)
        {
            // Only orderBy is guarded against null here; a null where passed straight to the
            // six-argument overload reaches GatherList's where.Length and throws
            // NullReferenceException.
            FillComboBox(comboBox, tableName, valueFieldName, displayFieldName, orderBy ?? "", "");
        }


        public static void FillComboBox(ComboBox comboBox, string tableName, string valueFieldName, string displayFieldName, string orderBy, string where)
        {
            comboBox.DataSource = GatherList(tableName, valueFieldName, displayFieldName, orderBy, where);
            comboBox.DisplayMember = displayFieldName;
            comboBox.ValueMember = valueFieldName;
        }

        public static void FillComboBox(ComboBox comboBox, System.Type enumType)
        {
            // Items are cleared first, so repeated calls replace the list instead of appending to
            // it.
            comboBox.Items.Clear();
            var stringsFromEnum = MelveTor.Tools.StringTools.GetSpacedStringsFromEnum(enumType);
            foreach (object eachObject in stringsFromEnum)
            {
                comboBox.Items.Add(eachObject);
            }
        }



        public static void FillListBox(ListBox listBox, string tableName, string valueFieldName, string displayFieldName)
        {
            FillListBox(listBox, tableName, valueFieldName, displayFieldName , "");
        }


        public static void FillListBox(ListBox listBox, string tableName, string valueFieldName, string displayFieldName, string orderBy)
        {
            FillListBox(listBox, tableName, valueFieldName, displayFieldName, orderBy ?? "", "");
        }

        public static void FillListBox(ListBox listBox, string tableName, string valueFieldName, string displayFieldName, string orderBy, string @where)
        {
            listBox.DataSource = GatherList(tableName, valueFieldName, displayFieldName, orderBy, @where);
            listBox.DisplayMember = displayFieldName;
            listBox.ValueMember = valueFieldName;
        }

        /// <summary>
        /// The names and clauses are pasted into the SQL unchanged. For example, table Parts, value
        /// Id, display Name, where Active=1 and an empty orderBy give "SELECT Id, Name FROM Parts
        /// WHERE Active=1 ORDER BY Name". If the display and value names are equal, only one column
        /// is selected.
        /// </summary>
        public static DataTable GatherList(string tableName, string valueFieldName, string displayFieldName, string orderBy, string @where)
        {
            DataSet listDataSet = new DataSet();
            string sql = "SELECT " + valueFieldName;
            if (displayFieldName != valueFieldName)
                sql += ", " + displayFieldName;
            sql += " FROM " + tableName;
            if (@where.Length > 0)
                sql += " WHERE " + @where;
            sql += " ORDER BY ";
            if (orderBy.Length > 0)
                sql += orderBy;
            else
                sql += displayFieldName;
            // The connection is disposed on leaving the block, but the DataSet keeps the rows it
            // was filled with, so returning its first table afterwards still works.
            using (LorreviaConnection lorreviaConnection = new LorreviaConnection(LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionString))
            {
                lorreviaConnection.Open();
                LorreviaDataAdapter LorreviaDataAdapter = new LorreviaDataAdapter(sql, lorreviaConnection);
                LorreviaDataAdapter.Fill(listDataSet);
            }
            return listDataSet.Tables[0];
        }
    }
}
