/*
 * Prepares the user security report data. The query overrides narrow what the base fill loads. For
 * one user, UserRights and UserGLAccessFilters are joined to Users and filtered by user name, and
 * rights and categories can be limited to the current application. FillDataSet leaves
 * highestAccessRight out because it is built in memory. OnModifyDataBeforePrint then reworks the
 * tables in a fixed order: no-access rows for catalogued rights, Banking removals, access texts,
 * group merges, highestAccessRight rows per user and application, user exclusions and removal of
 * group rights rows.
 */
using MelveTor.Data.SqlClient;
using MelveTor.Reporting.DataSets;
using MelveTor.Reporting.Options;
using MelveTor.Security.User;
using MelveTor.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace MelveTor.Reporting.DataSources
{
    public class UserSecurityReportDataSources : ReportDataSource
    {
        private string _CurrentApplicationDBName;
        public string CurrentApplicationDBName
        {
            get { return _CurrentApplicationDBName; }
            set { _CurrentApplicationDBName = value; }
        }

        public UserSecurityReportDataSources(IReportView reportView) : base(reportView)
        {
            
        }

        #region Parent Class Overrides

        public override ErrorCode FillDataSet()
        {
            // highestAccessRight is skipped by the base fill; OnModifyDataBeforePrint builds it
            // from the other tables.
            ExcludeTables.Add("highestAccessRight");
            return base.FillDataSet();
        }

        public override void OnModifyDataBeforePrint()
        {
            base.OnModifyDataBeforePrint();

            UserSecurityReportDataSet ds = ReportView.ReportDataSet as UserSecurityReportDataSet;
            UserSecurityReportOptions ro = ReportView.ReportOptions as UserSecurityReportOptions;
            // This is paired with EndLoadData just before the first AcceptChanges, so the many row
            // additions and deletions below run with notifications and index upkeep suspended.
            ds.UserRights.BeginLoadData();

            //if showing all security settings for users then there may be rows in the securityrights table that we don't have
            //rows for in the userrights table, so we need to create them so they are available to the report object
            if (ro.ShowAllSecuritySettings)
            {
                // Reads the whole SecurityRights catalogue, limited to the current application
                // unless all applications are shown, and sorted by description.
                string sql = "SELECT * FROM SecurityRights ";

                if (!ro.ShowAllApplications)
                {
                    sql = sql + " WHERE " + Provider.DelimitEqual("application", ReportView.ApplicationType);
                }

                sql = sql + " ORDER BY " + Provider.DelimitColumn("SecurityRights", "description");

                DataTable securityTable = DataTools.GetDataTable(ReportView.ConnectionInformation, sql);

                foreach (UserSecurityReportDataSet.UsersRow userRow in ds.Users)
                {
                    UserSecurityReportDataSet.UserRightsRow[] rightsArr = userRow.GetUserRightsRows();

                    // Each existing right of the user becomes a key
                    // "application~categoryID~securityID"; for example, application 3, category 10
                    // and security 42 give "3~10~42". Catalogue rows whose key is absent get a new
                    // row with hasAccess false and the text "No".
                    List<string> rightsPermissions = new List<string>();

                    foreach (UserSecurityReportDataSet.UserRightsRow userRightsRow in rightsArr)
                    {
                        rightsPermissions.Add(userRightsRow.application.ToString() + "~" + userRightsRow.categoryID.ToString() + "~" + userRightsRow.securityID.ToString());
                    }


                    foreach (DataRow securityRow in securityTable.Rows)
                    {
                        if (!rightsPermissions.Contains(securityRow["application"].ToString() + "~" + securityRow["categoryID"].ToString() + "~" + securityRow["securityID"].ToString()))
                        {
                            UserSecurityReportDataSet.UserRightsRow rightRow = ds.UserRights.NewUserRightsRow();
                            rightRow.securityID = securityRow["securityID"].ToType<int>();
                            rightRow.userId = userRow.id;
                            // The gap row is stored as the user's own entry, so the group merge
                            // below finds it and can still switch it to "Yes (from group)" when a
                            // group grants the right.
                            rightRow.userOrGroup = false;
                            rightRow.hasAccess = false;
                            rightRow.categoryID = securityRow["categoryID"].ToType<int>();
                            rightRow.application = securityRow["application"].ToType<int>();
                            rightRow.hasAccessString = "No";
                            ds.UserRights.AddUserRightsRow(rightRow);
                        }
                    }
                }

                List<UserSecurityReportDataSet.UserRightsRow> removeRows = new List<UserSecurityReportDataSet.UserRightsRow>();

                // Rights with a related SecurityRightsRow are checked against the Banking
                // constants by both id and description. AccountsPayable drops CreateDeposits and
                // ReconcileDeposits, GeneralLedger and Payroll keep everything, and every other
                // application drops ReconcileChecks and ReconcileDeposits. Matches are collected
                // first and removed after the loop, because removing rows while enumerating the
                // table would break the enumeration.
                foreach (UserSecurityReportDataSet.UserRightsRow right in ds.UserRights)
                {
                    UserSecurityReportDataSet.SecurityRightsRow[] securityRow = right.GetSecurityRightsRows();

                    if (securityRow.Length > 0)
                    {
                        ApplicationType currentApp = right.application.ToType<ApplicationType>();

                        //AP/PR and Banking have different enum values here
                        if (currentApp == ApplicationType.AccountsPayable)
                        {
                            if ((right.securityID == SecurityCategories.Banking.CreateDeposits.Id) && (securityRow[0].description == SecurityCategories.Banking.CreateDeposits.FriendlyName))
                            {
                                removeRows.Add(right);
                            }
                            else if ((right.securityID == SecurityCategories.Banking.ReconcileDeposits.Id) && (securityRow[0].description == SecurityCategories.Banking.ReconcileDeposits.FriendlyName))
                            {
                                removeRows.Add(right);
                            }
                        }
                        else if ((currentApp == ApplicationType.GeneralLedger) || (currentApp == ApplicationType.Payroll))
                        {

                        }
                        else
                        {
                            if ((right.securityID == SecurityCategories.Banking.ReconcileChecks.Id) && (securityRow[0].description == SecurityCategories.Banking.ReconcileChecks.FriendlyName))
                            {
                                removeRows.Add(right);
                            }
                            else if ((right.securityID == SecurityCategories.Banking.ReconcileDeposits.Id) && (securityRow[0].description == SecurityCategories.Banking.ReconcileDeposits.FriendlyName))
                            {
                                removeRows.Add(right);
                            }
                        }
                    }
                }

                foreach (UserSecurityReportDataSet.UserRightsRow right in removeRows)
                {
                    ds.UserRights.RemoveUserRightsRow(right);
                }

                //remove all rights without a corresponding securityrights row
                for (int i = (ds.UserRights.Count - 1); i >= 0; i--)
                {
                    UserSecurityReportDataSet.SecurityRightsRow[] securityRow = ds.UserRights[i].GetSecurityRightsRows();

                    if (securityRow.Length == 0)
                    {
                        ds.UserRights.RemoveUserRightsRow(ds.UserRights[i]);
                    }
                }
            }

            //add the CategoryText column here, so that we don't have to manually specify the column in the file maintenance 
            //report objects, we can simply add the column to them.            
            if (!ds.UserRights.Columns.Contains("categoryText"))
            {
                ds.UserRights.Columns.Add("categoryText", typeof(string));
            }

            //loop through the categories to build a dictionary for fast lookups
            Dictionary<string, string> categoryLookup = new Dictionary<string, string>();

            // The key is "application^categoryID"; if two category rows share it, the later one
            // wins because the indexer overwrites.
            foreach (UserSecurityReportDataSet.SecurityRightCatsRow catRow in ds.SecurityRightCats)
            {
                string lookupValue = catRow.application.ToString() + "^" + catRow.categoryID.ToString();
                categoryLookup[lookupValue] = catRow.categoryText;
            }

            //update the AccessType column into a string value representing the access
            foreach (UserSecurityReportDataSet.UserGroupAppSettingsRow settingsRow in ds.UserGroupAppSettings)
            {
                // The enterprise admin check comes first and applies only to user rows
                // (userOrGroup false). securityAccess values other than the four listed leave
                // AccessType unchanged. The group merge below matches these texts by prefix, so
                // they must stay in step with it.
                if ((settingsRow.UsersRow != null) && (settingsRow.UsersRow.enterpriseAdmin) && (settingsRow.userOrGroup == false))
                {
                    settingsRow.AccessType = "Enterprise Administrator (All Rights Enabled)";
                }
                else if (settingsRow.securityAccess == (int)SecurityAccess.NoAccess)
                {
                    settingsRow.AccessType = "None (No Rights Enabled)";
                }
                else if (settingsRow.securityAccess == (int)SecurityAccess.AdministratorAccess)
                {
                    settingsRow.AccessType = "Administrator (All Rights Enabled)";
                }
                else if (settingsRow.securityAccess == (int)SecurityAccess.SetAccess)
                {
                    settingsRow.AccessType = "Select Access";
                }
                else if (settingsRow.securityAccess == (int)SecurityAccess.NoLogin)
                {
                    settingsRow.AccessType = "Can Not Login";
                }
            }

            //update the HasAccessString column based on the true/false value
            foreach (UserSecurityReportDataSet.UserRightsRow access in ds.UserRights)
            {
                if (access.hasAccess)
                {
                    // userOrGroup true marks a group's own rights row, whose grant is shown as
                    // coming from the group.
                    if (access.userOrGroup)
                    {
                        access.hasAccessString = "Yes (from group)";
                    }
                    else
                    {
                        access.hasAccessString = "Yes";
                    }
                }
                else
                {
                    access.hasAccessString = "No";
                }
            }

            // usersToRemove and usersToRemoveForNoAccess collect users to drop once all rows are
            // built; newUsers collects users kept by the filters.
            List<UserSecurityReportDataSet.UsersRow> usersToRemove = new List<UserSecurityReportDataSet.UsersRow>();
            List<UserSecurityReportDataSet.UsersRow> usersToRemoveForNoAccess = new List<UserSecurityReportDataSet.UsersRow>();
            List<UserSecurityReportDataSet.UsersRow> newUsers = new List<UserSecurityReportDataSet.UsersRow>();

            //collect the applications listed in the user rights table
            List<ApplicationType> availableApplications = new List<ApplicationType>();

            // Only when all applications are shown are the applications taken from the remaining
            // rights rows; rows already marked Deleted are ignored.
            if (ro.ShowAllApplications)
            {
                foreach (UserSecurityReportDataSet.UserRightsRow right in ds.UserRights)
                {
                    if ((right.RowState != DataRowState.Deleted) && (!availableApplications.Contains((ApplicationType)right.application)))
                    {
                        availableApplications.Add((ApplicationType)right.application);
                    }
                }
            }

            foreach (UserSecurityReportDataSet.UsersRow userRow in ds.Users)
            {
                //construct the list of applications that the user has settings in for this connection
                List<ApplicationType> applications = new List<ApplicationType>();

                // With a single application, the list holds only the report's application.
                // Otherwise it is the union, without duplicates, of applications found in rights
                // rows and in the user's own settings rows.
                if (!ro.ShowAllApplications)
                {
                    applications.Add(ReportView.ApplicationType);
                }
                else
                {
                    //add any applications that were listed in the user rights table
                    foreach (ApplicationType app in availableApplications)
                    {
                        if (!applications.Contains(app))
                        {
                            applications.Add(app);
                        }
                    }

                    //add any applications that the user has settings rows for
                    UserSecurityReportDataSet.UserGroupAppSettingsRow[] userSettingsRows = (UserSecurityReportDataSet.UserGroupAppSettingsRow[])ds.UserGroupAppSettings.Select("userOrGroup=0 AND userOrGroupId=" + userRow.id.ToString());

                    foreach (UserSecurityReportDataSet.UserGroupAppSettingsRow userSettingsRow in userSettingsRows)
                    {
                        if ((userSettingsRow.RowState != DataRowState.Deleted) && (!applications.Contains((ApplicationType)userSettingsRow.application)))
                        {
                            applications.Add((ApplicationType)userSettingsRow.application);
                        }
                    }
                }

                // Enterprise administrators get no per-application rows. Their own rights rows are
                // deleted, and one rights row plus one highestAccessRight row, both with
                // application 0, stand for all applications. These users never enter newUsers.
                if (userRow.enterpriseAdmin)
                {
                    if (ro.ShowAllApplications || applications.Count > 0)
                    {
                        //remove any settings rows that were added to userrights above
                        UserSecurityReportDataSet.UserRightsRow[] adminRows = (UserSecurityReportDataSet.UserRightsRow[])ds.UserRights.Select("userId = " + userRow.id.ToString() + " AND userOrGroup = 0");

                        foreach (UserSecurityReportDataSet.UserRightsRow adminRow in adminRows)
                        {
                            if (adminRow.RowState != DataRowState.Deleted)
                            {
                                // Delete removes a row added in this pass outright and marks a
                                // filled row Deleted, which is why later loops test RowState.
                                adminRow.Delete();
                            }
                        }
                    }

                    //add the general rights override row
                    UserSecurityReportDataSet.UserRightsRow emptyRightsRow = ds.UserRights.NewUserRightsRow();
                    emptyRightsRow.userId = userRow.id;
                    emptyRightsRow.userOrGroup = false;
                    emptyRightsRow.hasAccess = false;
                    emptyRightsRow.application = 0;
                    emptyRightsRow.hasAccessString = string.Empty;
                    // The empty hasAccessString sets this override row apart from the gap rows,
                    // which carry "No".
                    ds.UserRights.AddUserRightsRow(emptyRightsRow);

                    //add a new highest access rows
                    UserSecurityReportDataSet.highestAccessRightRow newAccessRow = ds.highestAccessRight.NewhighestAccessRightRow();
                    newAccessRow.userId = userRow.id;
                    newAccessRow.application = 0;
                    newAccessRow.highestAccess = "Enterprise Administrator (All Rights Enabled)";
                    ds.highestAccessRight.AddhighestAccessRightRow(newAccessRow);

                    if (ro.ExcludeAdminUsers)
                    {
                        usersToRemove.Add(userRow);
                    }
                }
                else
                {
                    //add the rows now that we need to 
                    foreach (ApplicationType app in applications)
                    {
                        // Once a user is put in usersToRemove for one application, the remaining
                        // applications of that user are skipped.
                        if (!usersToRemove.Contains(userRow))
                        {
                            // Inside this loop, applications is never empty, so this skips only
                            // AdminDatabase when all applications are shown.
                            if (!((applications.Count > 0) && (app == ApplicationType.AdminDatabase) && ro.ShowAllApplications))
                            {
                                UserSecurityReportDataSet.highestAccessRightRow newAccessRow = ds.highestAccessRight.NewhighestAccessRightRow();
                                newAccessRow.userId = userRow.id;
                                newAccessRow.application = (int)app;
                                // Access starts at no access, then takes the AccessType text of
                                // the user's own settings row for this application when one
                                // exists.
                                newAccessRow.highestAccess = "None (No Rights Enabled)";

                                //find out if user has a settings row for this specified app
                                UserSecurityReportDataSet.UserGroupAppSettingsRow[] settingsRows = (UserSecurityReportDataSet.UserGroupAppSettingsRow[])ds.UserGroupAppSettings.Select("userOrGroup=0 AND userOrGroupId=" + userRow.id.ToString() + " AND application=" + ((int)app).ToString());

                                if (settingsRows.Length > 0)
                                {
                                    newAccessRow.highestAccess = settingsRows[0].AccessType;
                                }

                                if (userRow.enterpriseAdmin)
                                {
                                    newAccessRow.highestAccess = "Enterprise Administrator (All Rights Enabled)";
                                }

                                bool isAdmin = false; //"adminUser" means either EA, Admin, or has a group with Admin in every app. The "none" group is irrelevant.
                                bool isNoAccess = false; //Have no rights at all, including group rights. Don't be confused with individual users with group that have rights.

                                //find the group for the user
                                foreach (UserSecurityReportDataSet.GroupUsersRow loopRow in userRow.GetGroupUsersRows())
                                {
                                    if ((loopRow.RowState != DataRowState.Deleted) && loopRow.GroupsRow != null)
                                    {
                                        //check the settings rows first
                                        if (!newAccessRow.highestAccess.StartsWith("Enterprise Administrator", StringComparison.InvariantCultureIgnoreCase)
                                            && !newAccessRow.highestAccess.StartsWith("Administrator", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            settingsRows = (UserSecurityReportDataSet.UserGroupAppSettingsRow[])ds.UserGroupAppSettings.Select("userOrGroup=1 AND userOrGroupId=" + loopRow.GroupsRow.id.ToString() + " AND application=" + ((int)app).ToString());

                                            if (settingsRows.Length > 0)
                                            {
                                                if (newAccessRow.highestAccess.StartsWith("None (No Rights Enabled)", StringComparison.InvariantCultureIgnoreCase)
                                                    || newAccessRow.highestAccess.StartsWith("Can Not Login", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    // A result that still starts with None or Can Not
                                                    // Login, such as "None (No Rights Enabled) (from
                                                    // group)", can be replaced by a later group. Any
                                                    // other suffixed text no longer equals "Select
                                                    // Access" and stays.
                                                    newAccessRow.highestAccess = settingsRows[0].AccessType + " (from group)";
                                                }
                                                else if (newAccessRow.highestAccess.Equals("Select Access", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    if (!settingsRows[0].AccessType.Equals("None (No Rights Enabled)", StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        newAccessRow.highestAccess = settingsRows[0].AccessType + " (from group)";
                                                    }
                                                }
                                            }
                                        }

                                        //check the rights rows for the group 
                                        UserSecurityReportDataSet.UserRightsRow[] groupRightsRows = loopRow.GroupsRow.GetUserRightsRows();

                                        // Only the group's categorised, non-deleted rows marked as
                                        // group rows are merged. Group rights of every application
                                        // are merged, not only the current application's.
                                        foreach (UserSecurityReportDataSet.UserRightsRow groupRightsRow in groupRightsRows)
                                        {
                                            //if this is a rights row for the group and the rows has data populated in the data column then check it
                                            if ((groupRightsRow.RowState != DataRowState.Deleted) && (groupRightsRow["categoryID"] != DBNull.Value) && (groupRightsRow.userOrGroup))
                                            {
                                                //see if there is a row in the user rights table for the specified criteria already
                                                string selectCommand = "userId=" + userRow.id.ToString() + " AND userOrGroup=0 AND securityId=" + groupRightsRow.securityID.ToString() + " AND categoryId=" + groupRightsRow.categoryID.ToString() + " AND application=" + groupRightsRow.application.ToString();
                                                DataRow[] rows = ds.UserRights.Select(selectCommand);

                                                //if there is no user specified entry then copy the group right onto the user security if the group setting is true
                                                if (rows.Length == 0)
                                                {
                                                    UserSecurityReportDataSet.UserRightsRow newRow = ds.UserRights.NewUserRightsRow();
                                                    newRow.securityID = groupRightsRow.securityID;
                                                    newRow.userId = userRow.id;
                                                    newRow.userOrGroup = false;
                                                    newRow.hasAccess = groupRightsRow.hasAccess;
                                                    newRow.categoryID = groupRightsRow.categoryID;
                                                    newRow.application = groupRightsRow.application;
                                                    if (newRow.hasAccess)
                                                    {
                                                        newRow.hasAccessString = "Yes (from group)";
                                                    }
                                                    else
                                                    {
                                                        newRow.hasAccessString = "No";
                                                    }
                                                    ds.UserRights.AddUserRightsRow(newRow);
                                                }
                                                //if there is an entry then change it to be true if the group setting is true and the user setting is false (meaning the user doesn't have the right but the group does)
                                                else if ((!rows[0]["hasAccess"].ToType<bool>()) && (groupRightsRow.hasAccess))
                                                {
                                                    // A user row that already grants access is left as
                                                    // is, so a group denial never overrides a user
                                                    // grant.
                                                    rows[0]["hasAccess"] = true;
                                                    rows[0]["hasAccessString"] = "Yes (from group)";
                                                }
                                            }
                                        }
                                    }
                                }

                                // isNoAccess needs the exact text, so "None (No Rights Enabled)
                                // (from group)" does not count. isAdmin is a prefix test, so
                                // administrator texts coming from a group do count.
                                if (newAccessRow.highestAccess == "None (No Rights Enabled)")
                                {
                                    isNoAccess = true;
                                }
                                else if (newAccessRow.highestAccess.StartsWith("Enterprise Administrator")
                                    || newAccessRow.highestAccess.StartsWith("Administrator"))
                                {
                                    isAdmin = true;
                                }

                                //If the user is an admin or has group rights but has no rights and the flags are selected to hide these users then hide the user and do not add the user to the final rows
                                if ((isAdmin == false && ro.OnlyShowAdmins) ||
                                    (ro.OnlyShowEnterpriseAdmins && !userRow.enterpriseAdmin) ||
                                    (ro.ExcludeAdminUsers && (userRow.enterpriseAdmin || isAdmin)))
                                {
                                    // The three exclusion filters are checked before the no-access
                                    // one, so a user matched by both lands only in usersToRemove
                                    // for this application. A user can still end up in several
                                    // lists across applications.
                                    usersToRemove.Add(userRow);
                                }
                                else if (ro.ExcludeUsersWithNoAccess & isNoAccess)
                                {
                                    usersToRemoveForNoAccess.Add(userRow);
                                }
                                else
                                {
                                    if (!newUsers.Contains(userRow))
                                    {
                                        newUsers.Add(userRow);
                                    }
                                }


                                // For administrators, for users with no access, or when only
                                // admins are shown, the user's categorised rights for this
                                // application are deleted; uncategorised rows stay.
                                if ((isAdmin || isNoAccess) || ro.OnlyShowAdmins)
                                {
                                    //remove any specific right rights rows that are in the userrights table already
                                    UserSecurityReportDataSet.UserRightsRow[] rightRows = (UserSecurityReportDataSet.UserRightsRow[])ds.UserRights.Select("userId = " + userRow.id.ToString() + " AND userOrGroup = 0 AND application = " + ((int)app).ToString());
                                    foreach (UserSecurityReportDataSet.UserRightsRow rightsRow in rightRows)
                                    {
                                        if (rightsRow.RowState != DataRowState.Deleted && rightsRow["categoryID"] != DBNull.Value)
                                        {
                                            rightsRow.Delete();
                                        }
                                    }

                                    //add an empty userrights table row to allow the original database's query to add a userrole row into the report if necessary to the related data set being displayed
                                    rightRows = (UserSecurityReportDataSet.UserRightsRow[])ds.UserRights.Select("userId = " + userRow.id.ToString() + " AND userOrGroup = 0 AND application = " + ((int)app).ToString());

                                    // A placeholder row with no category is added only if none
                                    // remain, and under only-admins only for administrators, so
                                    // each shown user keeps at least one rights row for the
                                    // application.
                                    if (rightRows.Length == 0)
                                    {
                                        if (isAdmin || !ro.OnlyShowAdmins)
                                        {
                                            UserSecurityReportDataSet.UserRightsRow emptyRow = ds.UserRights.NewUserRightsRow();
                                            emptyRow.userId = userRow.id;
                                            emptyRow.userOrGroup = false;
                                            emptyRow.hasAccess = false;
                                            if (userRow.enterpriseAdmin)
                                            {
                                                emptyRow.application = 0;
                                            }
                                            else
                                            {
                                                emptyRow.application = (int)app;
                                            }
                                            emptyRow.hasAccessString = string.Empty;
                                            ds.UserRights.AddUserRightsRow(emptyRow);
                                        }
                                    }
                                }

                                // Under only-admins, rows built for non-admins are discarded here.
                                if (isAdmin || !ro.OnlyShowAdmins)
                                {
                                    ds.highestAccessRight.AddhighestAccessRightRow(newAccessRow);
                                }
                            }
                        }
                    }
                }
            }

            //assign the CategoryText to the rows that have a CategoryId populated
            foreach (UserSecurityReportDataSet.UserRightsRow right in ds.UserRights)
            {
                if (right.RowState != DataRowState.Deleted && right["categoryId"] != DBNull.Value)
                {
                    string lookupValue = right.application.ToString() + "^" + right.categoryID.ToString();

                    if (categoryLookup.ContainsKey(lookupValue))
                    {
                        right["categoryText"] = categoryLookup[lookupValue];
                    }
                    else
                    {
                        // A missing category falls back to the numeric id, so application 3,
                        // category 10 with no SecurityRightCats row shows "10".
                        right["categoryText"] = right.categoryID.ToString();
                    }
                }
            }

            // No-access exclusions are applied only when a single application is shown.
            if (!ro.ShowAllApplications)
            {
                foreach (UserSecurityReportDataSet.UsersRow removeRow in usersToRemoveForNoAccess)
                {
                    // Rows.Remove takes the user row out of the table at once instead of marking
                    // it Deleted.
                    removeRow.Table.Rows.Remove(removeRow);
                }
            }

            foreach (UserSecurityReportDataSet.UsersRow removeRow in usersToRemove)
            {
                removeRow.Table.Rows.Remove(removeRow);
            }

            foreach (UserSecurityReportDataSet.UsersRow user in newUsers)
            {
                //loop through the removed users to make sure it isn't in this list
                bool addUser = true;

                foreach (UserSecurityReportDataSet.UsersRow removed in usersToRemove)
                {
                    if (user == removed)
                    {
                        addUser = false;
                        break;
                    }
                }

                if (!addUser)
                {
                    foreach (UserSecurityReportDataSet.UsersRow removed in usersToRemoveForNoAccess)
                    {
                        if (user == removed)
                        {
                            addUser = false;
                            break;
                        }
                    }
                }

                foreach (UserSecurityReportDataSet.UsersRow removed in newUsers)
                {
                    if (user == removed)
                    {
                        addUser = false;
                        break;
                    }
                }
                if (addUser)
                {
                    user.Table.Rows.Remove(user);
                }
            }

            // AcceptChanges drops the rows marked Deleted and makes added rows unchanged. It has
            // to come before the loop below, which reads userOrGroup and would fail on a deleted
            // row.
            ds.UserRights.EndLoadData();
            ds.AcceptChanges();

            //remove all the group rows because the report object wasn't formatting data with these rows.
            int count = ds.UserRights.Count;
            // Group rights rows are removed only now, after their grants were merged into user
            // rows; the backward loop keeps indices valid.
            for (int i = (count - 1); i >= 0; i--)
            {
                UserSecurityReportDataSet.UserRightsRow right = ds.UserRights[i];

                if (right.userOrGroup)
                {
                    ds.UserRights.RemoveUserRightsRow(right);
                }
            }

            // Commits the removals so the report sees only current rows.
            ds.AcceptChanges();
        }

        /// <summary>
        /// Only when a single user is chosen are these two tables joined to Users, so that
        /// GetAdditionalWhereClause can filter them on Users.userName. All other cases use the base
        /// statement.
        /// </summary>
        public override string GetSelectFromStatement(DataTable table)
        {
            UserSecurityReportOptions ro = ReportView.ReportOptions as UserSecurityReportOptions;

            if ((!ro.AllUsers) && (table.TableName == "UserRights"))
            {
                return "Select * from UserRights LEFT JOIN Users on UserRights.userId = Users.ID";
            }
            else if ((!ro.AllUsers) && (table.TableName == "UserGLAccessFilters"))
            {
                return "Select * from UserGLAccessFilters LEFT JOIN Users on UserGLAccessFilters.userId = Users.ID";
            }

            return base.GetSelectFromStatement(table);
        }

        public override string GetOrderByStatement(DataTable table)
        {
            // Categories are sorted by their text; other tables keep the base ordering.
            if (table.TableName == "SecurityRightCats")
            {
                return "ORDER BY " + Provider.DelimitColumn("SecurityRightCats", "categoryText") + " ASC";
            }

            return base.GetOrderByStatement(table);
        }

        /// <summary>
        /// Builds the extra filter for the given table, joining conditions with AND and returning
        /// an empty string when none apply.
        /// </summary>
        public override string GetAdditionalWhereClause(DataTable table)
        {
            string whereClause = string.Empty;
            UserSecurityReportOptions ro = ReportView.ReportOptions as UserSecurityReportOptions;

            //add the where clause to limit to a specific user
            if ((!ro.AllUsers) && (table.TableName == "UserRights"))
            {
                if (!string.IsNullOrEmpty(whereClause))
                {
                    whereClause += " AND ";
                }

                // For one user, UserRights keeps that user's rows and every group row, so the
                // group rights needed by the merge in OnModifyDataBeforePrint are still loaded.
                whereClause += string.Format("({0} or {1})", Provider.DelimitEqual("Users", "userName", ro.SpecifiedUserName), Provider.DelimitEqual("UserRights", "userOrGroup", 1));
            }
            else if ((!ro.AllUsers) && ((table.TableName == "Users") || (table.TableName == "UserGLAccessFilters")))
            {
                if (!string.IsNullOrEmpty(whereClause))
                {
                    whereClause += " AND ";
                }

                // Users and UserGLAccessFilters keep only the chosen user; for UserGLAccessFilters
                // this relies on the Users join from GetSelectFromStatement.
                whereClause += Provider.DelimitEqual("Users", "userName", ro.SpecifiedUserName);
            }

            //add the where clause to limit to a specific applicaiton
            if (!ro.ShowAllApplications)
            {
                if (table.TableName == "UserRights" || table.TableName == "SecurityRightCats" ||
                    table.TableName == "SecurityRights")
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause += " AND ";
                    }

                    // With a single application, rights, categories and the catalogue are limited
                    // to the report's application.
                    whereClause += Provider.DelimitEqual(table.TableName, "Application", ReportView.ApplicationType);
                }
            }

            if (table.TableName == "UserGroupAppSettings")
            {
                if (!string.IsNullOrEmpty(whereClause))
                {
                    whereClause += " AND ";
                }

                // UserGroupAppSettings is always limited to rows whose userOrGroup is 0 or 1,
                // whether or not other conditions apply.
                string where = string.Format("({0} OR {1})", Provider.DelimitEqual(table.TableName, "userOrGroup", 0), Provider.DelimitEqual(table.TableName, "userOrGroup", 1));
                whereClause += where;
            }

            return whereClause;
        }

        #endregion
    }
}
