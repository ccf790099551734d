/*
 * Reads and writes the program rights and program-level access settings of one user or group in
 * the admin database, and turns edits to them into audit entries. ApplicationSecurityHelper is
 * built with a mode and an id. Its LoadDetails fills a UserGroupProgramRightsDataSet with the app
 * settings, the right categories, and the rights joined to the current grants as
 * SecurityRightsTemp. UserGroupSecuritySettings carries that set while the caller edits it.
 * SaveSecurityDetails and AddAuditDetails both compare each row's original and current values, so
 * once AcceptChanges has run they find nothing to save or audit. Saving uses the caller's
 * connection and transaction.
 */
using System;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Tools;

using LanbeLia.Settings;

namespace LanbeLia.UserManagement
{
    /// <summary>
    /// Base for program-rights dialogs. It keeps the record view passed to the constructor and
    /// leaves ShowDialog to subclasses.
    /// </summary>
    public abstract class AdvancedUserSecuritySetupBase
    {
        private IRecordView _RecordView;
        /// <summary>
        /// Type form is opened in
        /// </summary>		
        public IRecordView RecordView
        {
            get { return _RecordView; }
        }

        /// <summary>
        /// The view is stored as given and is not checked for null.
        /// </summary>
        public AdvancedUserSecuritySetupBase(IRecordView recordView)
        {
            _RecordView = recordView;
        }

        /// <summary>
        /// Opens the Program Rights Security dialog for the active user
        /// </summary>
        /// <param name="sender"></param>
        public abstract void ShowDialog(object sender);
    }

    /// <summary>
    /// Helper class for manipulating user and group security at the program
    /// level rather than at a continual level.
    /// </summary>
    public class ApplicationSecurityHelper
    {
        /// <summary>
        /// Cast to int, this is written as the userOrGroup column in every query, insert, update
        /// and delete of this helper. It tells whether id belongs to a user or to a group.
        /// </summary>
        private UserGroupMode mode;
        /// <summary>
        /// LoadDetails sends -1 when this is null. The save path passes the nullable value to the
        /// insert, update and delete builders unchanged.
        /// </summary>
        private long? id;
        /// <summary>
        /// Labels indexed by the stored securityAccess number. For example, 0 gives "No Access" and
        /// 3 gives "Disallow Login". Only GetAccessLevelText reads them.
        /// </summary>
        private string[] accessLevelStrings = new string[] { "No Access", "Administrator Access", "Set Access", "Disallow Login" };

        public ApplicationSecurityHelper(UserGroupMode mode, long? id)
        {
            this.id = id;
            this.mode = mode;
        }

        /// <summary>
        /// Loads up details about the current user
        /// </summary>
        /// <returns></returns>
        public UserGroupProgramRightsDataSet LoadDetails()
        {
            // Builds a new data set from three queries run on one open admin connection. Each
            // query is mapped to a named table so that Fill loads its rows into the typed table.
            var dataSet = new UserGroupProgramRightsDataSet();
            // Constraints are switched off before filling and are not switched back on here. The
            // loaded rows are therefore not checked against the typed set's keys or relations.
            dataSet.EnforceConstraints = false;

            // The provider delimits column names and values for the admin database type in all
            // three queries.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
            using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
            {
                conn.Open();

				// Load user group default application settings
				long id = -1;
				// A null id becomes -1 here, both for the settings filter and for the rights join
				// below.
				if (this.id.HasValue)
				{
					id = this.id.Value;
				}
                // Selects the settings of this one user or group for the current application type.
                string where = DataTools.CreateWhereClause(provider,
                                        new string[] { "userOrGroupID", "userOrGroup", "application" },
                                        new object[] {id, (int)this.mode, (int)ApplicationGlobal.ApplicationConstants.ApplicationType });
                LorreviaDataAdapter adapter = new LorreviaDataAdapter(ApplicationGlobal.DatabaseSettings.AdminDatabaseType, "SELECT * FROM UserGroupAppSettings" +
                                                                " WHERE " + where, conn);
                // Maps the adapter's default "Table" result name so that Fill loads into the
                // existing UserGroupAppSettings table instead of creating a new table.
                adapter.TableMappings.Add("Table", "UserGroupAppSettings");
                adapter.Fill(dataSet);

                // Load all the security right categories
                where = DataTools.CreateWhereClause(provider, "application", (int)ApplicationGlobal.ApplicationConstants.ApplicationType);
				// Categories come back sorted by categoryText, and that is the order in which save
				// and audit walk them.
				string orderBy = String.Format("{0}", provider.DelimitColumn("categoryText"));
				adapter = new LorreviaDataAdapter(ApplicationGlobal.DatabaseSettings.AdminDatabaseType, "SELECT * FROM SecurityRightCats WHERE " + where + " ORDER BY " + orderBy, conn);
                adapter.TableMappings.Add("Table", "SecurityRightCats");
                adapter.Fill(dataSet);

                // Load all the security rights
                string select = "SELECT SecurityRights.*, {0} AS hasAccess FROM SecurityRights " +
                                "LEFT OUTER JOIN UserRights " +
                                "ON {1} = {2} AND {3} = {4} AND {5} = {6} AND {7} = {8} AND {9} = {10} WHERE " +
                                " {11} = {12} ORDER BY {13}";
                // The id and mode filters sit in the ON clause, not in WHERE. Because of that, the
                // LEFT OUTER JOIN still lists every right of this application. A right with no
                // matching UserRights row for this id and mode comes back with a null hasAccess.
                // Placeholders {7}/{8} pair userId with id, and {9}/{10} pair userOrGroup with
                // mode.
                string sql = String.Format(select, provider.DelimitColumn("UserRights","hasAccess"),
                                                    provider.DelimitColumn("SecurityRights","application"),
                                                    provider.DelimitColumn("UserRights","application"),
                                                    provider.DelimitColumn("SecurityRights","categoryId"),
                                                    provider.DelimitColumn("UserRights","categoryId"),
                                                    provider.DelimitColumn("SecurityRights","securityId"),
                                                    provider.DelimitColumn("UserRights","securityId"),
                                                    provider.DelimitColumn("UserRights","userId"),
                                                    provider.DelimitValue(id),
                                                    provider.DelimitColumn("UserRights","userOrGroup"),
                                                    provider.DelimitValue((int)this.mode),
                                                    provider.DelimitColumn("SecurityRights", "application"),
                                                    provider.DelimitValue((int)ApplicationGlobal.ApplicationConstants.ApplicationType),
                                                    provider.DelimitColumn("SecurityRights","description"));

                adapter = new LorreviaDataAdapter(ApplicationGlobal.DatabaseSettings.AdminDatabaseType, sql, conn);
                // SecurityRightsTemp is the child table that save and audit reach through the
                // SecurityRightCats_SecurityRightsTemp relation.
                adapter.TableMappings.Add("Table", "SecurityRightsTemp");
                adapter.Fill(dataSet);
            }

            // After Fill the rows hold matching original and current versions. Only the caller's
            // later edits make the two differ.
            return dataSet;
        }

        /// <summary>
        /// Resave security data
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public void SaveSecurityDetails(UserGroupSecuritySettings settings, LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            // With no data set loaded, nothing is written. Every write uses the caller's
            // connection and transaction, so committing or rolling back is left to the caller.
            if (settings.DataSet == null) return;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);

            // For each category row
            foreach (System.Data.DataRow dataSecurityCatRow in settings.DataSet.SecurityRightCats)
            {
                // Only rights rows reached through a category row are visited. A rights row
                // without a parent category is never saved.
                System.Data.DataRow[] dataSecurityRightsTempRows = dataSecurityCatRow.GetChildRows("SecurityRightCats_SecurityRightsTemp");

                // For each security temp row
                foreach (System.Data.DataRow dataSecurityTempRow in dataSecurityRightsTempRows)
                {
                    // The original version is the value as loaded. Comparing it with the current
                    // value turns one checkbox change into one write, and an unchanged row
                    // produces no SQL.
                    bool originalRow = DataTools.ToType<bool>(dataSecurityTempRow["hasAccess", System.Data.DataRowVersion.Original]);
                    bool currentRow = DataTools.ToType<bool>(dataSecurityTempRow["hasAccess"]);
                    int securityId = DataTools.ToType<int>(dataSecurityTempRow["securityId"]);
                    int categoryId = DataTools.ToType<int>(dataSecurityTempRow["categoryId"]);
                    int application = DataTools.ToType<int>(dataSecurityTempRow["application"]);

					string sql = null;

					// If there is a change between original and current rows,
                    // do an insert or delete
                    if (originalRow != currentRow)
                    {
                        // A change from false to true inserts one UserRights row with hasAccess 1.
                        // A change from true to false deletes the row that matches id, mode,
                        // right, category and application.
                        if (currentRow)
                        {
                            // Insert record
                            
							// Setting the ID is erroring out for users that are worthless.  Regardless, the ID probably doesn't belong in the insert command anyways
							SqlInsertCommandString insertCommand = new SqlInsertCommandString("UserRights", ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
							insertCommand.AddField("userId", this.id);
							insertCommand.AddField("userOrGroup", (int)this.mode);
							insertCommand.AddField("securityId", securityId);
							insertCommand.AddField("categoryId", categoryId);
							insertCommand.AddField("application", application);
							insertCommand.AddField("hasAccess", 1);

							// The SQL string is built only on the insert path. The delete path
							// hands its key columns to DeleteRecord instead.
							sql = insertCommand.ToString();

							DataTools.InsertRecord(connection, transaction, sql, "UserRights");
						}
                        else
                        {
                            // Delete user from user_rights
                            System.Collections.Generic.Dictionary<string, object> fieldValues = new System.Collections.Generic.Dictionary<string,object>();
                            // These five values together identify the single grant row to remove.
                            fieldValues.Add("userId", this.id);
                            fieldValues.Add("userOrGroup", (int)this.mode);
                            fieldValues.Add("securityId", securityId);
                            fieldValues.Add("categoryId", categoryId);
                            fieldValues.Add("application", application);
							DataTools.DeleteRecord(connection, transaction, "UserRights", fieldValues);
                        }
                    }
                }
            }

            // Remove all other user group app settings rows that may have been added.  The first row has always been
            // used to save out to the database.
            if (settings.DataSet.UserGroupAppSettings.Rows.Count > 1)
            {
                // The loop runs from the last row down to index 1. Deleting an Added row removes
                // it from the collection, and walking backward keeps the indices of the rows still
                // to be visited valid.
                for (int i = settings.DataSet.UserGroupAppSettings.Rows.Count - 1; i >= 1; i--)
                {
                    // Rows already marked deleted are skipped, because reading their id column
                    // would throw.
                    if (settings.DataSet.UserGroupAppSettings.Rows[i].RowState != System.Data.DataRowState.Deleted)
                    {
                        // The database row is removed by its own id inside the transaction. Only
                        // then is the in-memory row marked deleted.
                        DataTools.ExecuteNonQuery(connection, transaction, "DELETE FROM UserGroupAppSettings WHERE " + provider.DelimitEqual("id", settings.DataSet.UserGroupAppSettings.Rows[i]["id"]));
                        settings.DataSet.UserGroupAppSettings.Rows[i].Delete();
                    }
                }
            }

            // When there is no settings row, no program-level access is written.
            if (settings.DataSet.UserGroupAppSettings.Rows.Count >= 1)
            {
                // Update or add the user group app settings for this program
                if (settings.DataSet.UserGroupAppSettings.Rows[0].RowState != System.Data.DataRowState.Added)
                {
                    // An existing row is updated only when securityAccess changed. allowAutoLogin
                    // is written along with it, but a change to allowAutoLogin alone does not
                    // trigger the update.
                    int originalRow = DataTools.ToType<int>(settings.DataSet.UserGroupAppSettings.Rows[0]["securityAccess", System.Data.DataRowVersion.Original]);
                    int currentRow = DataTools.ToType<int>(settings.DataSet.UserGroupAppSettings.Rows[0]["securityAccess"]);

                    // Only save if there has been a change in the row
                    if (originalRow != currentRow)
                    {
                        // The update matches on id, mode and application type rather than on the
                        // row's own id.
                        string where = DataTools.CreateWhereClause(provider, new string[] { "userOrGroupID", "userOrGroup", "application" },
                                                        new object[] { this.id, (int)this.mode, (int)ApplicationGlobal.ApplicationConstants.ApplicationType });

                        System.Collections.Generic.Dictionary<string, object> fieldValues = new System.Collections.Generic.Dictionary<string, object>();
                        fieldValues.Add("securityAccess", settings.DataSet.UserGroupAppSettings.Rows[0]["securityAccess"]);
                        fieldValues.Add("allowAutoLogin", settings.DataSet.UserGroupAppSettings.Rows[0]["allowAutoLogin"]);

                        DataTools.UpdateRecord(connection, transaction, "UserGroupAppSettings", fieldValues, where);
                    }
                }
                else
                {
					// Setting the ID is erroring out for users that are worthless.  Regardless, the ID probably doesn't belong in the 
					//	insert command anyways
					SqlInsertCommandString insertCommand = new SqlInsertCommandString("UserGroupAppSettings", ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
					// A row in the Added state is inserted as new. Besides the row's values, it
					// records the application type and the main connection's database name, not
					// the admin database's.
					insertCommand.AddField("userOrGroupID", this.id);
					insertCommand.AddField("userOrGroup", (int)this.mode);
					insertCommand.AddField("securityAccess", settings.DataSet.UserGroupAppSettings.Rows[0]["securityAccess"]);
					insertCommand.AddField("allowAutoLogin", settings.DataSet.UserGroupAppSettings.Rows[0]["allowAutoLogin"]);
					insertCommand.AddField("application", (int)ApplicationGlobal.ApplicationConstants.ApplicationType);
					insertCommand.AddField("databaseName", ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseName);

					DataTools.InsertRecord(connection, transaction, insertCommand.ToString(), "UserGroupAppSettings");
                }
            }
        }

        /// <summary>
        /// Adds audit details for the security settings
        /// </summary>
        /// <param name="auditRecord"></param>
        /// <param name="settings"></param>
        public void AddAuditDetails(AuditRecord auditRecord, UserGroupSecuritySettings settings)
        {
            // With no data set there is nothing to compare, so no audit details are added.
            if (settings.DataSet == null) { return; }

            // For each category row
            foreach (System.Data.DataRow dataSecurityCatRow in settings.DataSet.SecurityRightCats)
            {
                // The category text becomes the prefix of each right's display name, for example
                // "Category - Description".
                string categoryName = DataTools.ToType<string>(dataSecurityCatRow["categoryText"]);
                System.Data.DataRow[] dataSecurityRightsTempRows = dataSecurityCatRow.GetChildRows("SecurityRightCats_SecurityRightsTemp");

                // For each security temp row
                foreach (System.Data.DataRow dataSecurityTempRow in dataSecurityRightsTempRows)
                {
                    // Each right adds at most one detail, and only when its hasAccess value
                    // flipped.
                    this.EvaluateAndAddRowChange(auditRecord, categoryName, dataSecurityTempRow);
                }
            }

            // The access level is audited only when exactly one settings row exists. With extra
            // rows, as before a save removes them, no access-level detail is added.
            if (settings.DataSet.UserGroupAppSettings.Rows.Count == 1)
            {
                string originalRow = string.Empty;
                string currentRow = string.Empty;
                bool doAdd = false;

                // For a loaded row, the original and current securityAccess values are compared
                // and turned into their labels.
                if (settings.DataSet.UserGroupAppSettings.Rows[0].RowState != System.Data.DataRowState.Added)
                {
                    int originalSecurityAccesLevel = DataTools.ToType<int>(settings.DataSet.UserGroupAppSettings.Rows[0]["securityAccess", System.Data.DataRowVersion.Original]);
                    int currentSecurityAccesLevel = DataTools.ToType<int>(settings.DataSet.UserGroupAppSettings.Rows[0]["securityAccess"]);

                    if (originalSecurityAccesLevel != currentSecurityAccesLevel)
                    {
                        originalRow = this.GetAccessLevelText(originalSecurityAccesLevel);
                        currentRow = this.GetAccessLevelText(currentSecurityAccesLevel);
                        doAdd = true;
                    }
                }
                else if (settings.DataSet.UserGroupAppSettings.Rows[0].RowState == System.Data.DataRowState.Added)
                {
                    // Originally there was no access level for this row, thus it was not visibile
                    int originalSecurityAccesLevel = 0;
                    // A new row counts as having had level 0. A new row saved with level 1 audits
                    // "No Access" to "Administrator Access", while one saved with 0 adds nothing.
                    int currentSecurityAccesLevel = DataTools.ToType<int>(settings.DataSet.UserGroupAppSettings.Rows[0]["securityAccess"]);

                    if (originalSecurityAccesLevel != currentSecurityAccesLevel)
                    {
                        originalRow = this.GetAccessLevelText(originalSecurityAccesLevel);
                        currentRow = this.GetAccessLevelText(currentSecurityAccesLevel);
                        doAdd = true;
                    }
                }

                if (doAdd)
                {
                    // The prefix is the abbreviation of the row's application, wrapped as "(abbr)
                    // ".
                    string appAbbr = "(" + ApplicationTypeStrings.GetAbbreviationString(DataTools.ToType<ApplicationType>(settings.DataSet.UserGroupAppSettings.Rows[0]["application"])) + ") ";
                    // Recorded under the "Security" table and the "securityAccess" field, keyed by
                    // this helper's id.
                    AuditDetailItem auditItem = new AuditDetailItem(id, "Security", "securityAccess", appAbbr + "Program Access Level", originalRow, currentRow, AuditTypes.UpdateRecord);
                    auditItem.AllowLongDisplayName = true;
                    auditItem.GroupDetailsInPreviewWindow = false;
                    auditRecord.Details.Add(auditItem);
                }
            }
        }

        /// <summary>
        /// Adds a change in the program rights security if there is a change in row
        /// </summary>
        /// <param name="auditRecord"></param>
        /// <param name="categoryName"></param>
        /// <param name="detailRow"></param>
        private void EvaluateAndAddRowChange(AuditRecord auditRecord, string categoryName, System.Data.DataRow detailRow)
        {
            // The access flag is compared before and after and shown as YES or NO. No detail is
            // added when the two agree.
            bool originalHasAccess = DataTools.ToType<bool>(detailRow["hasAccess", System.Data.DataRowVersion.Original]);
            bool currentHasAccess = DataTools.ToType<bool>(detailRow["hasAccess"]);
            string description = DataTools.ToType<string>(detailRow["description"]);
            string originalRow = originalHasAccess ? "YES" : "NO";
            string currentRow = currentHasAccess ? "YES" : "NO";

            if (originalHasAccess != currentHasAccess)
            {
                string appAbbr = "(" + ApplicationTypeStrings.GetAbbreviationString(DataTools.ToType<ApplicationType>(detailRow["application"])) + ") ";
                AuditDetailItem auditItem = new AuditDetailItem(this.id, this.GetReferenceTableName(), "securityRight", appAbbr + this.GetDisplayName(categoryName, description), originalRow, currentRow, AuditTypes.UpdateRecord);
                auditItem.AllowLongDisplayName = true;
                auditItem.GroupDetailsInPreviewWindow = false;
                auditRecord.Details.Add(auditItem);
            }
        }

        /// <summary>
        /// Both parts are trimmed before being joined with " - ", so padded database text does not
        /// appear in the audit.
        /// </summary>
        private string GetDisplayName(string categoryName, string description)
        {
            return categoryName.Trim() + " - " + description.Trim();
        }

        private string GetReferenceTableName()
        {
            return "Security Item";
        }

        /// <summary>
        /// Returns text label for the access level number
        /// </summary>
        /// <param name="accessLevel"></param>
        /// <returns></returns>
        private string GetAccessLevelText(int accessLevel)
        {
            // A negative level gives an empty label. Any other level is used directly as an index
            // into accessLevelStrings.
            if (accessLevel >= 0)
            {
                return accessLevelStrings[accessLevel];
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Object containing the data for user group security settings
    /// </summary>
    public class UserGroupSecuritySettings
    {
        private UserGroupProgramRightsDataSet _DataSet;
        public UserGroupProgramRightsDataSet DataSet
        {
            get { return this._DataSet; }
            // Assigning the same reference again does nothing.
            set { if (this._DataSet == value) return; this._DataSet = value; }
        }

        public UserGroupSecuritySettings()
        {
        }
    }

    public class PickListCategoryStrings
    {
        /// <summary>
        /// Fixed category labels. A label's position in the array is its index.
        /// </summary>
        public static string[] Categories = new string[]
												{
													"Title",
													"Division",
													"Office",
													"User Field 1",
													"User Field 2",
													"Business Franchise",
													"Terms of Sale",
													"Sale Verified By"
												};
    }
}
