/*
 * Moves user accounts between databases through an XML file. Run lets the user choose a direction.
 * Export reads the Users, UserRights, UserGroupAppSettings, UserGLAccess and UserGLAccessFilters
 * tables into one DataSet and writes it with its schema. Import reads such a file back. It can
 * rename a database in the access tables, trims columns the target Users table lacks and drops
 * users that must not be replaced. It then inserts the users and their child rows in one
 * transaction and opens the user edit form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using LanbeLia.UserManagement.Forms;

namespace LanbeLia.TechSupportUtilities
{
    public class ImportExportUsersUtility : Utility
    {
        public override string Name
        {
            get
            {
                return "Import/Export Users";
            }
        }

        public ImportExportUsersUtility()
        {
        }

        public override void Run()
        {            
            // The strings shown in the list are also the keys for choosing the action, so the
            // comparisons below must use these same variables.
            string s_Import = "Import Users From File.";
            string s_Export = "Export Users To File.";
            List<string> lst = new List<string>();
            lst.Add(s_Export);
            lst.Add(s_Import);

            using (Dialog.Common.GetListItem choice =
                new Dialog.Common.GetListItem(lst.ToArray(), "Import/Export Users", "Would you like to import or export users?"))
            {
                choice.ShowDialog();
                // Cancel or any other non-OK result does nothing.
                if (choice.DialogResult == DialogResult.OK)
                {
                    if ((string)choice.SelectedValue == s_Import)
                    {
                        ImportUsersFromFile();
                    }
                    else if ((string)choice.SelectedValue == s_Export)
                    {
                        ExportUsersToFile();
                    }
                }
            }
        }

        private void ImportUsersFromFile()
        {
            // Both the open and save dialogs start on the desktop with Users.uxp suggested.
            string SaveDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
            string strFileName = String.Empty;
            using (OpenFileDialog dg = new OpenFileDialog())
            {
                dg.Title = "Select a file you'd like to import.";
                dg.Filter = "User Files (*.uxp)|*.uxp";
                dg.FilterIndex = 0;
                dg.RestoreDirectory = true;
                dg.InitialDirectory = SaveDirectory;
                dg.FileName = "Users.uxp";
                if (dg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                strFileName = dg.FileName;
            }

            // Yes asks for an old and a new database name; Cancel or an empty entry at either
            // prompt ends the import before the file is read. No leaves both names empty, and that
            // skips the renaming step below.
            DialogResult _dr = BMessageBox.Show("Would you like to map an old database name to a new one for account access filters?", "Import User Files", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            string sa_origDatabaseName = string.Empty;
            string sa_newDatabaseName = string.Empty;
            if (_dr == DialogResult.Yes)
            {
                //Get original database name
                Dialog.Common.GetValue gv = new Dialog.Common.GetValue("Enter original database name", typeof(string));
                _dr = gv.ShowDialog();
                if (_dr != DialogResult.OK)
                {
                    return;
                }
                sa_origDatabaseName = DataTools.ToType<string>(gv.Value);

                if (string.IsNullOrEmpty(sa_origDatabaseName))
                {
                    return;
                }

                //Get new database name
                gv = new Dialog.Common.GetValue("Enter new database name", typeof(string));
                _dr = gv.ShowDialog();
                if (_dr != DialogResult.OK)
                {
                    return;
                }
                sa_newDatabaseName = DataTools.ToType<string>(gv.Value);

                if (string.IsNullOrEmpty(sa_newDatabaseName))
                {
                    return;
                }
            }

            try
            {
                DataSet importDS = new DataSet();
                // ReadXml rebuilds the tables from the inline schema the export writes. All five
                // tables must be present, or the import stops before the database is touched.
                importDS.ReadXml(strFileName);
                if (!importDS.Tables.Contains("Users") || 
                    !importDS.Tables.Contains("UserRights") ||
                    !importDS.Tables.Contains("UserGroupAppSettings") ||
                    !importDS.Tables.Contains("UserGLAccess") ||
                    !importDS.Tables.Contains("UserGLAccessFilters"))
                {
                    BMessageBox.ShowError("Invalid user import file.");
                    return;
                }

                // Renaming ignores case. For example, with old name Sales and new name Sales2,
                // databaseName values SALES and sales both become Sales2 in both access tables.
                if (!string.IsNullOrEmpty(sa_origDatabaseName) && !string.IsNullOrEmpty(sa_newDatabaseName))
                {                    
                    foreach (DataRow dr in importDS.Tables["UserGLAccess"].Rows)
                    {
                        string sa_tempDatabase = DataTools.ToType<string>(dr["databaseName"]);
                        if (sa_tempDatabase.ToLower() == sa_origDatabaseName.ToLower())
                        {
                            dr["databaseName"] = sa_newDatabaseName;
                        }
                    }

                    foreach (DataRow dr in importDS.Tables["UserGLAccessFilters"].Rows)
                    {
                        string sa_tempDatabase = DataTools.ToType<string>(dr["databaseName"]);
                        if (sa_tempDatabase.ToLower() == sa_origDatabaseName.ToLower())
                        {
                            dr["databaseName"] = sa_newDatabaseName;
                        }
                    }
                }                

                DataTable importTable = importDS.Tables["Users"];
                if (!importTable.Columns.Contains("UserName"))
                {
                    BMessageBox.ShowError("Invalid user import file.");
                    return;
                }

                // The current Users table serves twice. Its columns decide which imported columns
                // survive, and its rows are the existing accounts matched by name below.
                DataTable userTable = DataTools.GetDataTable(ApplicationGlobal.AdministrationSettings.DbInfo, "SELECT * FROM Users");

                //Remove columns that don't exist in this db environment
                for (int i = importTable.Columns.Count - 1; i >= 0; i--)
                {
                    DataColumn dc = importTable.Columns[i];
                    if (!userTable.Columns.Contains(dc.ColumnName))
                    {
                        importTable.Columns.Remove(dc);
                    }
                }

                string[] userTables = new string[] { "UserRights", "UserGroupAppSettings", "UserGLAccess", "UserGLAccessFilters" };
                // Maps each child table to the column that holds the owning user's id; for
                // UserGroupAppSettings that column is userOrGroupID. Lookups ignore case.
                Dictionary<string, string> userTableRefFields = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                userTableRefFields["UserRights"] = "userID";
                userTableRefFields["UserGroupAppSettings"] = "userOrGroupID";
                userTableRefFields["UserGLAccess"] = "userID";
                userTableRefFields["UserGLAccessFilters"] = "userID";
                // The id and reference columns are made writable so the negation below can change
                // them.
                importDS.Tables["Users"].Columns["id"].ReadOnly = false;
                foreach (string tablename in userTables)
                {
                    importDS.Tables[tablename].Columns[userTableRefFields[tablename]].ReadOnly = false;
                }

                //switch ids
                foreach (DataRow dr in importDS.Tables["Users"].Rows)
                {
                    // Each imported user id, and each child reference below, is negated so it
                    // can't be mistaken for an id the database assigns. Example: imported user 5
                    // becomes -5. If its insert returns 12, children holding -5 are set to 12. A
                    // later imported user whose original id was 12 is now -12, so it never picks
                    // up those children.
                    dr["id"] = DataTools.ToType<long>(dr["id"]) * -1;
                }

                foreach (string tablename in userTables)
                {
                    foreach (DataRow dr in importDS.Tables[tablename].Rows)
                    {
                        dr[userTableRefFields[tablename]] = DataTools.ToType<long>(dr[userTableRefFields[tablename]]) * -1;
                    }

                    // Only child tables with their own id column get it back as read-only and
                    // auto-increment; the reference columns stay writable for the remapping during
                    // insert.
                    if (importDS.Tables[tablename].Columns.Contains("id"))
                    {
                        importDS.Tables[tablename].Columns["id"].ReadOnly = true;
                        importDS.Tables[tablename].Columns["id"].AutoIncrement = true;
                    }
                }

                importDS.Tables["Users"].Columns["id"].ReadOnly = true;
                importDS.Tables["Users"].Columns["id"].AutoIncrement = true;
                
                //Verify there aren't existing users
                bool existingUsers = false;
                // Holds the negated ids of imported users that are not inserted, so that their
                // child rows are skipped later.
                HashSet<long> droppedIDs = new HashSet<long>();
                foreach (DataRow dr in importTable.Rows)
                {
                    string username = StringTools.GetString(dr["userName"]);
                    foreach (DataRow existingUser in userTable.Rows)
                    {
                        string existingUsername = StringTools.GetString(existingUser["userName"]);
                        if (username.ToLower() == existingUsername.ToLower())
                        {
                            existingUsers = true;
                            break;
                        }
                    }
                    if (existingUsers)
                    {
                        break;
                    }
                }

                if (existingUsers)
                {
                    // Yes sets onlyImportNew, which keeps every imported row except the current
                    // user's: the loop stops right after removing that row. No also removes each
                    // imported user whose name already exists. Either way, the current user's row
                    // is removed.
                    DialogResult dr = BMessageBox.ShowYesNoQuestion("Would you like to overwrite any existing user information with imported user information?");
                    bool onlyImportNew = false;
                    if (dr == DialogResult.Yes)
                    {
                        onlyImportNew = true;
                    }

                    // Walks backwards so RemoveAt doesn't shift rows not yet visited.
                    for (int i = importTable.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow importRow = importTable.Rows[i];
                        string username = StringTools.GetString(importRow["userName"]);

                        //Remove own username regardless
                        if (username.ToLower() == ApplicationGlobal.User.Username.ToLower())
                        {
                            // The recorded id is the negated one, so it matches the negated
                            // references in the child tables.
                            droppedIDs.Add(DataTools.ToType<long>(importRow["id"]));
                            importTable.Rows.RemoveAt(i);
                            if (onlyImportNew)
                            {
                                break;
                            }
                        }
                        else if (!onlyImportNew)
                        {
                            foreach (DataRow existingUser in userTable.Rows)
                            {
                                string existingUsername = StringTools.GetString(existingUser["userName"]);
                                if (username.ToLower() == existingUsername.ToLower())
                                {
                                    droppedIDs.Add(DataTools.ToType<long>(importRow["id"]));
                                    importTable.Rows.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                    }
                }
                
                using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
                {
                    LorreviaProvider provider = conn.Provider;
                    conn.Open();
                    // Every delete and insert below uses this one transaction. Commit runs only
                    // after all child rows are inserted; an exception skips it and jumps to the
                    // error message.
                    IDbTransaction tran = conn.BeginTransaction();

                    importTable.TableName = "Users";
                    foreach (DataRow dr in importTable.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            // An existing user with the same name is removed first. Its child rows
                            // are deleted by that existing user's database id; group rows under the
                            // same id in UserRights and UserGroupAppSettings stay.
                            DataTools.DeleteRecord(conn, tran, "Users", "userName", dr["userName"]);
                            foreach (DataRow existingUser in userTable.Rows)
                            {
                                if (StringTools.GetString(existingUser["userName"]).ToLower() == StringTools.GetString(dr["userName"]).ToLower())
                                {
                                    foreach (string tablename in userTables)
                                    {
                                        // For the two tables shared with groups, the key also
                                        // requires userOrGroup to equal the User mode value, so
                                        // the delete matches on both columns.
                                        Dictionary<string, object> keys = new Dictionary<string, object> { { userTableRefFields[tablename], existingUser["id"] } };
                                        if (tablename == "UserRights" || tablename == "UserGroupAppSettings")
                                        {
                                            keys["userOrGroup"] = (int)LanbeLia.UserManagement.UserGroupMode.User;
                                        }
                                        DataTools.DeleteRecord(conn, tran, tablename, keys);
                                    }
                                }
                            }                            
                            // When the returned value is not null, it is taken as the user's new
                            // database id. Every child row that references this user's negated id
                            // is then pointed at it; a null result leaves those children holding
                            // the negated id.
                            object _newID = DataSetTools.InsertDataRowIntoTable(conn, tran, dr, true);
                            if (_newID != null)
                            {
                                long newID = DataTools.ToType<long>(_newID);
                                foreach (string tablename in userTables)
                                {
                                    foreach (DataRow childRow in importDS.Tables[tablename].Rows)
                                    {
                                        if (DataTools.ToType<long>(childRow[userTableRefFields[tablename]]) == DataTools.ToType<long>(dr["id"]))
                                        {
                                            childRow[userTableRefFields[tablename]] = newID;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Child rows are inserted only after all users, so their references have
                    // already been remapped. Rows whose owner was dropped are recognised by the
                    // negated id and skipped.
                    foreach (string userTable2 in userTables)
                    {
                        foreach (DataRow dr in importDS.Tables[userTable2].Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted && !droppedIDs.Contains(DataTools.ToType<long>(dr[userTableRefFields[userTable2]])))
                            {
                                DataSetTools.InsertDataRowIntoTable(conn, tran, dr, false);                            
                            }
                        }
                    }
                    
                    tran.Commit();
                }
                // The count is every row left in the import table after the drops.
                BMessageBox.ShowInformation(importTable.Rows.Count.ToString() + " Users successfully imported.");
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("An error occurred while importing users from file.", ex);
                return;
            }            
            // This is reached only after a successful import, because the catch returns first.
            using (UserEditForm gppef = new UserEditForm())
            {
                gppef.RecordManager.First();
                gppef.ShowDialog();
            }


        }

        private void ExportUsersToFile()
        {
            string SaveDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
            string strFileName = String.Empty;
            using (SaveFileDialog dg = new SaveFileDialog())
            {
                dg.Title = "Enter the filename you'd like the export the user file to.";
                dg.Filter = "User File (*.uxp)|*.uxp";
                dg.FilterIndex = 0;
                dg.RestoreDirectory = true;
                dg.InitialDirectory = SaveDirectory;
                dg.FileName = "Users.uxp";
                if (dg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                strFileName = dg.FileName;
            }

            try
            {
                // One batch of five queries returns five result sets, in the order the table
                // mappings below expect.
                string strSQL = "SELECT * FROM Users ";
                strSQL += "; SELECT * From UserRights";
                strSQL += "; SELECT * From UserGroupAppSettings";
                strSQL += "; SELECT * From userGLAccess";
                strSQL += "; SELECT * From userGLAccessFilters";
                DataSet ds = new DataSet();
                using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
                {
                    conn.Open();
                    using (LorreviaCommand cmd = new LorreviaCommand(conn.DBType, strSQL, conn))
                    {
                        LorreviaDataAdapter da = new LorreviaDataAdapter(conn.DBType, cmd);
                        // The adapter names result sets Table, Table1, Table2 and so on. Each
                        // suffix is the mapping count before the Add; for example, the second Add
                        // maps Table1 to UserRights. The resulting names match the tables the
                        // import requires.
                        da.TableMappings.Add("Table", "Users");
                        da.TableMappings.Add("Table" + da.TableMappings.Count, "UserRights");
                        da.TableMappings.Add("Table" + da.TableMappings.Count, "UserGroupAppSettings");
                        da.TableMappings.Add("Table" + da.TableMappings.Count, "UserGLAccess");
                        da.TableMappings.Add("Table" + da.TableMappings.Count, "UserGLAccessFilters");

                        foreach (DataTable dt in ds.Tables)
                        {
                            dt.BeginLoadData();
                        }

                        da.Fill(ds);

                        foreach (DataTable dt in ds.Tables)
                        {
                            dt.EndLoadData();
                        }
                    }
                }
                // Writing the schema inline lets the import's ReadXml restore the tables with
                // their column types.
                ds.WriteXml(strFileName, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("An error occurred while saving user export file.", ex);
                return;
            }
            BMessageBox.ShowInformation("User information successfully written to the file:\n\n" + strFileName);
        }
    }
}
