/*
 * Moves users' fund/dept/account access filters between databases through an XML file. Run lets
 * the user pick export or import from a list. Export reads six tables in one batch and writes
 * them, with their schema, to the file. Import reads such a file and can rename one database name
 * in the filter rows. It maps the file's user and group ids to existing ones by name and drops
 * rows with no match. Then, in one transaction, it deletes the matched users' and groups' current
 * filter rows and saves the imported ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using LanbeLia.Dialog.Common;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.TechSupportUtilities
{
	public class ImportExportUserGLAccessFiltersUtility : Utility
	{
		public override string Name
		{
			get { return "Import/Export User Fund/Dept/Acct Filters"; }
		}

        public ImportExportUserGLAccessFiltersUtility()
		{
		}

		public override void Run()
		{
			string importUserFilesText = "Import User Fund/Dept/Account Filters From File.";
			string exportUserFilesText = "Export User Fund/Dept/Account Filters To File.";
			List<string> userOptions = new List<string>();
			userOptions.Add(exportUserFilesText);
			userOptions.Add(importUserFilesText);

			using(GetListItem dlg = new GetListItem(userOptions.ToArray(), "Import/Export User Fund/Dept/Account Filters",
				"Would you like to import or export user Fund/Dept/Account filters?"))
			{
				dlg.ShowDialog();
				if(dlg.DialogResult == DialogResult.OK)
				{
					// The choice is found by comparing the selected text with the option strings.
					// Cancel leads to nothing being done.
					if((string)dlg.SelectedValue == importUserFilesText)
					{
						ImportUsersFromFile();
					}
					else if((string)dlg.SelectedValue == exportUserFilesText)
					{
						ExportUsersToFile();
					}
				}
			}
		}

		/// <summary>
		/// Import users from an external file
		/// </summary>
		private void ImportUsersFromFile()
		{
			string initialdir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
			string fileName = String.Empty;
			using(OpenFileDialog openDialog = new OpenFileDialog())
			{
				openDialog.Title = "Select a file you'd like to import.";
				openDialog.Filter = "User Files (*.uxp)|*.uxp";
				openDialog.FilterIndex = 0;
				openDialog.RestoreDirectory = true;
				openDialog.InitialDirectory = initialdir;
				openDialog.FileName = "UserFilters.uxp";

				if(openDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				fileName = openDialog.FileName;
            }

            // Mapping is optional. If the user answers Yes, both names are required, and
            // cancelling or leaving either one blank aborts the import before the file is read.
            DialogResult dialogResult = BMessageBox.Show("Would you like to map an old database name to a new one for account access filters?", "Import User Files",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            string oldDBName = string.Empty;
            string newDBName = string.Empty;
            if (dialogResult == DialogResult.Yes)
            {
                using (GetValue getInput = new GetValue("Enter original database name", typeof(string)))
                {
                    dialogResult = getInput.ShowDialog();
                    if (dialogResult != DialogResult.OK) { return; }

                    oldDBName = DataTools.ToType<string>(getInput.Value);

                    if (string.IsNullOrEmpty(oldDBName)) { return; }
                }

                using (GetValue getInput = new GetValue("Enter new database name", typeof(string)))
                {
                    dialogResult = getInput.ShowDialog();
                    if (dialogResult != DialogResult.OK) { return; }

                    newDBName = DataTools.ToType<string>(getInput.Value);

                    if (string.IsNullOrEmpty(newDBName)) { return; }
                }

            }

			try
			{
				DataSet userFile = new DataSet();
				userFile.ReadXml(fileName);

				// Verify it's valid:
				if(!userFile.Tables.Contains("Users") ||
					!userFile.Tables.Contains("UserGLAccess") ||
					!userFile.Tables.Contains("UserGLAccessFilters"))
				{
					BMessageBox.ShowError("Invalid user import file.");
					return;
				}

                // Only databaseName values in the two access tables are renamed, and the match
                // ignores case. For example, with old name "Main", a row holding "MAIN" gets the
                // new name.
                if (!string.IsNullOrEmpty(oldDBName) && !string.IsNullOrEmpty(newDBName))
                {
                    foreach (DataRow row in userFile.Tables["UserGLAccess"].Rows)
                    {
                        string val = DataTools.ToType<string>(row["databaseName"]);
                        if (val.ToLower() == oldDBName.ToLower())
                        {
                            row["databaseName"] = newDBName;
                        }
                    }

                    foreach (DataRow row in userFile.Tables["UserGLAccessFilters"].Rows)
                    {
                        string val = DataTools.ToType<string>(row["databaseName"]);
                        if (val.ToLower() == oldDBName.ToLower())
                        {
                            row["databaseName"] = newDBName;
                        }
                    }
                }

				DataTable users = userFile.Tables["Users"];
				// Verify it's valid:
				if(!users.Columns.Contains("UserName"))
				{
					BMessageBox.ShowError("Invalid user import file.");
					return;
				}

				// Get exist user ids/names based on username:
				DataTable existUsers = DataTools.GetDataTable(ApplicationGlobal.AdministrationSettings.DbInfo, "SELECT * FROM Users");
				DataTable existGroups = DataTools.GetDataTable(ApplicationGlobal.AdministrationSettings.DbInfo, "SELECT * FROM Groups");
				Dictionary<long, long> userId = new Dictionary<long, long>();
				Dictionary<long, long> groupId = new Dictionary<long, long>();
				// Maps each file user id to the existing id of the first user whose name matches,
				// ignoring case. For example, file user 7 "admin" and existing user 3 "Admin" give
				// userId[7] = 3. Users with no match get no entry, and their filter rows are
				// removed below.
				foreach(DataRow row in users.Rows)
				{
					long id = row["id"].ToType<long>();
					string userName = row["userName"].ToString();
					foreach(DataRow exist in existUsers.Rows)
					{
						long existId = exist["id"].ToType<long>();
						string existUserName = exist["userName"].ToString();
						if(existUserName.ToLower() == userName.ToLower())
						{
							userId[id] = existId;
							break;
						}
					}
				}

				// Get exist group ids/names based on group name:
				if(userFile.Tables.Contains("Groups"))
				{
					foreach(DataRow row in userFile.Tables["Groups"].Rows)
					{
						long id = row["id"].ToType<long>();
						string group = row["name"].ToString();
						foreach(DataRow exist in existGroups.Rows)
						{
							long existId = exist["id"].ToType<long>();
							string existGroup = exist["name"].ToString();
							if(existGroup.EqualsIgnoreCase(group))
							{
								groupId[id] = existId;
								break;
							}
						}
					}
				}

				// Change ids in DataSet:
				string[] tableNames = new[] { "UserGLAccess", "UserGLAccessFilters" };
				Dictionary<string, string> userIdColumn =
					new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
				userIdColumn["UserGLAccess"] = "userID";
				userIdColumn["UserGLAccessFilters"] = "userID";
				// The id columns loaded from the file can be read-only. They are opened up so that
				// the user ids can be rewritten in place.
				userFile.Tables["Users"].Columns["id"].ReadOnly = false;
				userFile.Tables["Groups"].Columns["id"].ReadOnly = false;
				foreach(string tableName in tableNames)
				{
					userFile.Tables[tableName].Columns[userIdColumn[tableName]].ReadOnly = false;
				}

				foreach(string tableName in tableNames)
				{
					// Walks backward because rows are removed inside the loop. Going from the end
					// keeps the indexes of rows not yet visited unchanged.
					for(int i = userFile.Tables[tableName].Rows.Count - 1; i >= 0; i--)
					{
						bool isGroup = false;
						DataRow row = userFile.Tables[tableName].Rows[i];
						// SetAdded works only on an Unchanged row, so AcceptChanges comes first.
						// After this every row is in the Added state and is treated as new when
						// saved.
						if(row.RowState != DataRowState.Added)
						{
							row.AcceptChanges();
							row.SetAdded();
						}
						// A table without an isGroup column has all its rows treated as user rows.
						if(userFile.Tables[tableName].Columns.Contains("isGroup"))
						{
							isGroup = row["isGroup"].ToType<bool>();
						}

						// Group rows are remapped through groupId and user rows through userId.
						// For example, a user row with userID 7 becomes 3, while a row whose id
						// has no match is removed and not imported.
						if(isGroup)
						{
							long id = row["userID"].ToType<long>();
							if(groupId.ContainsKey(id))
							{
								row["userId"] = groupId[id];
							}
							else
							{
								row.Table.Rows.Remove(row);
							}
						}
						else
						{
							long id = row["userID"].ToType<long>();
							if(userId.ContainsKey(id))
							{
								row["userId"] = userId[id];
							}
							else
							{
								row.Table.Rows.Remove(row);
							}
						}
					}
				}

				using(LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
				{
					LorreviaProvider provider = conn.Provider;
					conn.Open();
					// Both tables' deletes and saves share one transaction, which is committed
					// only after the last table is saved.
					IDbTransaction trans = conn.BeginTransaction();

					// Make list of id's for delete from table for users and groups:
					List<long> userIds = new List<long>();
					List<long> groupIds = new List<long>();
					foreach(long exist in userId.Values) { userIds.Add(exist); }
					foreach(long exist in groupId.Values) { groupIds.Add(exist); }

					// Delete existing, re-add new:
					foreach(string tableName in tableNames)
					{
						// Deletes only rows of matched users with isGroup = 0 and of matched
						// groups with isGroup = 1. For example, users {3, 5} and group {2} clear
						// just those entries before the imported rows are saved.
						string sql =
							"DELETE FROM " + tableName +
							" WHERE (" + provider.DelimitIn("userId", userIds) + " AND isGroup = 0 ) OR (" + provider.DelimitIn("userId", groupIds) + " AND isGroup = 1 )";
						DataTools.ExecuteNonQuery(conn, trans, sql);

						// The id column becomes an auto-increment primary key before saving,
						// because SaveDataTableToDatabase is given "id" as the key column.
						userFile.Tables[tableName].Columns["id"].AutoIncrement = true;
						userFile.Tables[tableName].PrimaryKey = new[] { userFile.Tables[tableName].Columns["id"] };
						DataSetTools.SaveDataTableToDatabase(conn, trans, "id", userFile.Tables[tableName]);
					}

					trans.Commit();
				}

				BMessageBox.ShowInformation("Information imported successfully.");
			}
			catch(Exception exp)
			{
				BMessageBoxWithDetails.ShowError("An error occurred while importing users from file.", exp);
			}
		}

		/// <summary>
		/// Export users to an external text file.
		/// </summary>
		private void ExportUsersToFile()
		{
			string initialDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
			string fileName = String.Empty;
			using(SaveFileDialog saveDialog = new SaveFileDialog())
			{
				saveDialog.Title = "Enter the filename you'd like the export the user fund/dept/account filters file to.";
				saveDialog.Filter = "User File (*.uxp)|*.uxp";
				saveDialog.FilterIndex = 0;
				saveDialog.RestoreDirectory = true;
				saveDialog.InitialDirectory = initialDir;
				saveDialog.FileName = "UserFilters.uxp";

				if(saveDialog.ShowDialog() != DialogResult.OK) { return; }
				fileName = saveDialog.FileName;
			}

			try
			{
				// Six SELECT statements go out as one batch, and each result set fills its own
				// table.
				string sqlCommands = "SELECT * FROM Users ";
				sqlCommands += "; SELECT * From UserRights";
				sqlCommands += "; SELECT * From UserGroupAppSettings";
				sqlCommands += "; SELECT * From userGLAccess";
				sqlCommands += "; SELECT * From userGLAccessFilters";
				sqlCommands += "; SELECT * From Groups";

				DataSet usersDS = new DataSet();
				using(LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
				{
					conn.Open();
					using(LorreviaCommand command = new LorreviaCommand(conn.DBType, sqlCommands, conn))
					{
						LorreviaDataAdapter adapter = new LorreviaDataAdapter(conn.DBType, command);

						// Make table names less generic:
						adapter.TableMappings.Add("Table", "Users");
						// Result sets after the first are named "Table1", "Table2" and so on. The
						// mapping count is 1 when the second mapping is added, so "Table1" maps to
						// UserRights, and the rest follow up to "Table5" mapping to Groups.
						adapter.TableMappings.Add("Table" + adapter.TableMappings.Count, "UserRights");
						adapter.TableMappings.Add("Table" + adapter.TableMappings.Count, "UserGroupAppSettings");
						adapter.TableMappings.Add("Table" + adapter.TableMappings.Count, "UserGLAccess");
						adapter.TableMappings.Add("Table" + adapter.TableMappings.Count, "UserGLAccessFilters");
						adapter.TableMappings.Add("Table" + adapter.TableMappings.Count, "Groups");

						// Perform fill:
						foreach(DataTable table in usersDS.Tables) { table.BeginLoadData(); }
						adapter.Fill(usersDS);
						foreach(DataTable table in usersDS.Tables) { table.EndLoadData(); }
					}
				}
				// The schema is written with the data so that ReadXml on import rebuilds the
				// tables and column types, including the table names the import checks for.
				usersDS.WriteXml(fileName, XmlWriteMode.WriteSchema);
			}
			catch(Exception exp)
			{
				BMessageBoxWithDetails.ShowError("An error occurred while saving user export file.", exp);
				return;
			}
			BMessageBox.ShowInformation("User information successfully written to the file:\n\n" + fileName);
		}
	}
}
