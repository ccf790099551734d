/*
 * Loads group security data for a report in one batched query, then reshapes it in memory before
 * printing. FillDataSet turns the report options into filter clauses, runs four SELECT statements
 * over the admin connection and maps the result sets by position onto the typed dataset, then
 * calls OnModifyDataBeforePrint. That method adds one application security level row per group and
 * in-scope application. It drops a group's privilege rows for an application where its setting is
 * above NoAccess or where it has no setting at all, and fills in application names. Both methods
 * read the dataset and options from ReportView and need the matching typed classes there.
 */
using MelveTor.Data.SqlClient;
using MelveTor.Reporting.DataSets;
using MelveTor.Reporting.Options;
using MelveTor.RecordManagement;
using MelveTor.Security.User;
using MelveTor.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MelveTor.Reporting.DataSources
{
    /// <summary>
    /// Data source for group security summary data
    /// </summary>
    public class GroupSecuritySummaryReportDataSource : ReportDataSource
    {
        public GroupSecuritySummaryReportDataSource(IReportView reportView)
            : base(reportView)
        { 
        }

        public override ErrorCode FillDataSet()
        {
            // Two filters are built because the query has two halves: filter goes after the
            // applies of the first half, while CategoryFilter is appended to the admin-only union
            // half, which already has its own WHERE and so starts with AND. If the options are
            // missing or of another type, neither filter is set and every row comes back. Example:
            // with ShowAllApplications and ShowNoAccessItems both false, filter ends as " WHERE (
            // ( application condition ) AND ( hasAccess condition OR securityAccess condition )
            // )".
            string filter = string.Empty;
            string CategoryFilter = string.Empty;

            GroupSecuritySummaryReportOptions options = ReportView.ReportOptions as GroupSecuritySummaryReportOptions;

            if (options != null)
            {
                if (!options.ShowAllApplications)
                {
                    filter += string.Format("( {0} )", Provider.DelimitEqual("SecurityRightCats", "application", (int)ReportView.ApplicationType));
                    CategoryFilter = string.Format(" AND {0}", Provider.DelimitEqual("SecurityRightCats", "application", (int)ReportView.ApplicationType));
                }

                // Hiding no-access items keeps only rows the group is granted or administers; the
                // union half needs no such condition because every row it returns is Admin.
                if (!options.ShowNoAccessItems)
                {
                    // The AND is only needed when the application condition was already added
                    // above.
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " AND ";
                    }
                    filter += string.Format("( {0} OR {1} )", Provider.DelimitEqual("hasAccess", 1), Provider.DelimitEqual("securityAccess", 1));
                }
            }

            if (!string.IsNullOrEmpty(filter))
            {
                // The whole combined condition goes inside one outer parenthesis, so it applies
                // only to the first half of the union.
                filter = " WHERE ( " + filter + " )";
            }

            // Statement order fixes result set order: Table through Table3 below map to the first
            // through fourth SELECT, so adding or moving a statement shifts every mapping.
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From Groups;");
            sql.Append("Select * From UserGroupAppSettings;");
            sql.Append("Select G.id as GroupId, G.Name, U.userName From GroupUsers GU Join Users U on U.id = GU.userID Join Groups G on G.id = GU.groupID;");
            // The uncorrelated outer apply on Groups pairs each security right with every group,
            // then attaches that group's admin setting for the right's application and its own
            // right entry; AccessType prefers Granted over Admin. The UNION adds an Admin row for
            // each right of every application where the group is admin, and UNION merges it with
            // an identical Admin row from the first half. The final ORDER BY sorts the combined
            // rows.
            sql.AppendFormat(@"Select case when hasAccess=1 then 'Granted' when securityaccess = 1 then 'Admin' else 'No Access' end as AccessType, G.name, G.id, SecurityRightCats.categoryText, SecurityRights.description, SecurityRightCats.application, '' as AppName
            from SecurityRightCats
            Join SecurityRights on SecurityRightCats.application = SecurityRights.application and SecurityRightCats.categoryID = SecurityRights.categoryID
            outer apply (Select name,id from Groups G ) G
            outer apply (Select securityaccess from UserGroupAppSettings UGA where userOrGroup=1 and securityAccess = 1 and UGA.application = SecurityRights.application and UGA.userOrGroupID = G.id ) UGA
            outer Apply ( 
	            Select Coalesce(hasAccess,0) as hasAccess, userOrGroup
	            From UserRights UR 
	            where UR.application = SecurityRights.application and UR.securityID = SecurityRights.securityID and UR.categoryID = SecurityRights.categoryID and userOrGroup = 1 and UR.userId = G.id ) UR
            {0}

            Union select 'Admin' as AccessType, name, Groups.id, categoryText, description, securityrightcats.application, '' as AppName
            From UserGroupAppSettings
            Join Groups on Groups.id = userOrGroupID
            Join SecurityRightCats on UserGroupAppSettings.application = SecurityRightCats.application
            Join SecurityRights on SecurityRights.application = SecurityRightCats.application and SecurityRights.categoryID = SecurityRightCats.categoryID
            where userOrGroup=1 and securityAccess=1 {1}
            order by name, securityrightcats.application, categoryText, description;", filter, CategoryFilter);

            // Connection and command are disposed when the block exits, also when Open or Fill
            // throws; those exceptions are not caught here and reach the caller.
            using (LorreviaConnection oCon = new LorreviaConnection(ReportView.AdminConnectionInformation))
            {
                oCon.Open();
                using (LorreviaCommand oCmd = new LorreviaCommand(oCon.DBType, sql.ToString(), oCon))
                {
                    LorreviaDataAdapter da = new LorreviaDataAdapter(oCon.DBType, oCmd);
                    da.TableMappings.Add("Table", "Groups");
                    da.TableMappings.Add("Table1", "UserGroupAppSettings");
                    da.TableMappings.Add("Table2", "GroupMembership");
                    da.TableMappings.Add("Table3", "GroupPrivileges");

                    // FillingDataSet is true only for the span of the Fill call.
                    FillingDataSet = true;
                    da.Fill(ReportView.ReportDataSet);
                    FillingDataSet = false;
                }
            }

            // The rows are reshaped on every fill, and only then is success returned.
            OnModifyDataBeforePrint();
            return new ErrorCode(true);
        }

        public override void OnModifyDataBeforePrint()
        {
            // If either cast fails, the method leaves the data untouched and also skips the base
            // call at the end.
            GroupSecuritySummaryReportDataSet ds = ReportView.ReportDataSet as GroupSecuritySummaryReportDataSet;
            if (ds == null)
            {
                return;
            }

            GroupSecuritySummaryReportOptions options = ReportView.ReportOptions as GroupSecuritySummaryReportOptions;
            if (options == null)
            {
                return;
            }

            // Remember, a group entry exist for each group defined by the user.

            // Process each user group and adjust the privilege rows 
            foreach (GroupSecuritySummaryReportDataSet.GroupsRow groupRow in ds.Groups)
            {
                // Takes only group settings (userOrGroup true, matching the userOrGroup=1 the
                // query uses for groups) whose id is this group's.
                IEnumerable<GroupSecuritySummaryReportDataSet.UserGroupAppSettingsRow> groups = ds.UserGroupAppSettings.Where(g => { if (g.userOrGroup) { return g.userOrGroupID.Equals(groupRow.id); } return false; } );
                foreach (GroupSecuritySummaryReportDataSet.UserGroupAppSettingsRow userGroupSettingRow in groups)
                {
                    // A level row is added for in-scope applications only, even when the setting
                    // is NoAccess; the second pass relies on that.
                    if (options.ShowAllApplications || (int)ReportView.ApplicationType == userGroupSettingRow.application)
                    {
                        GroupSecuritySummaryReportDataSet.GroupAppSecurityLevelRow securityLevel = ds.GroupAppSecurityLevel.NewGroupAppSecurityLevelRow();
                        securityLevel.application = userGroupSettingRow.application;
                        securityLevel.AppName = ApplicationTypeStrings.GetString((ApplicationType)userGroupSettingRow.application);
                        securityLevel.groupId = userGroupSettingRow.userOrGroupID;
                        securityLevel.securityLevel = StringTools.GetEnumDescription((SecurityAccess)userGroupSettingRow.securityAccess);
                        ds.GroupAppSecurityLevel.AddGroupAppSecurityLevelRow(securityLevel);
                    }
                    
                    // If admin access then delete matching privilege rows
                    if (userGroupSettingRow.securityAccess != (int)SecurityAccess.NoAccess)
                    {
                        // Any setting other than NoAccess removes the group's per-right rows for
                        // that application, leaving the level row to state its access. The
                        // RowState test skips rows already marked by an earlier setting, since
                        // Delete only marks a fetched row until AcceptChanges.
                        foreach (GroupSecuritySummaryReportDataSet.GroupPrivilegesRow privilegeRow in ds.GroupPrivileges.Where(g => (g.RowState != DataRowState.Deleted && g.RowState != DataRowState.Detached && g.Application == userGroupSettingRow.application && g.id == userGroupSettingRow.userOrGroupID)))
                        {
                            privilegeRow.Delete();
                        }
                    }
                }
            }
            // Commits the deletions so the marked rows leave the table, and turns the new level
            // rows into unchanged rows.
            ds.AcceptChanges();

            // If showing only a single app then remove privilege records for apps that don't match the app security setting which indicate those apps with no access.
            IEnumerable<GroupSecuritySummaryReportDataSet.UserGroupAppSettingsRow> apps = ds.UserGroupAppSettings.DistinctBy(u => u.application);
            foreach (GroupSecuritySummaryReportDataSet.GroupsRow groupRow in ds.Groups)
            {
                foreach (GroupSecuritySummaryReportDataSet.UserGroupAppSettingsRow app in apps)
                {
                    if (options.ShowAllApplications || (int)ReportView.ApplicationType == app.application)
                    {
                        // A missing level row means the group has no settings row for this
                        // application. Example: group 5 has settings only for application 2 and
                        // some settings row exists for application 3; with ShowAllApplications,
                        // group 5 gets a NoAccess level row for application 3 and loses its
                        // application 3 privilege rows, while an explicit NoAccess setting would
                        // have kept them.
                        GroupSecuritySummaryReportDataSet.GroupAppSecurityLevelRow securityLevel = ds.GroupAppSecurityLevel.FirstOrDefault(g => (g.application == app.application && g.groupId == groupRow.id));
                        if (securityLevel == null)
                        {
                            securityLevel = ds.GroupAppSecurityLevel.NewGroupAppSecurityLevelRow();
                            securityLevel.application = app.application;
                            securityLevel.AppName = ApplicationTypeStrings.GetString((ApplicationType)app.application);
                            securityLevel.groupId = groupRow.id;
                            securityLevel.securityLevel = StringTools.GetEnumDescription(SecurityAccess.NoAccess);
                            ds.GroupAppSecurityLevel.AddGroupAppSecurityLevelRow(securityLevel);
                            foreach (GroupSecuritySummaryReportDataSet.GroupPrivilegesRow privilegeRow in ds.GroupPrivileges.Where(g => (g.RowState != DataRowState.Deleted && g.RowState != DataRowState.Detached && g.Application == app.application && g.id == groupRow.id)))
                            {
                                privilegeRow.Delete();
                            }
                        }
                    }
                }
            }
            // Must run before the loop below, since writing AppName on a row still marked Deleted
            // throws and AcceptChanges removes those rows.
            ds.AcceptChanges();

            // The query returns an empty AppName, so each surviving privilege row gets its
            // application's display name here.
            foreach (GroupSecuritySummaryReportDataSet.GroupPrivilegesRow row in ds.GroupPrivileges)
            {
                row.AppName = ApplicationTypeStrings.GetString((ApplicationType)row.Application);
            }

            base.OnModifyDataBeforePrint();
        }
    }
}
