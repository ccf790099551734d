/*
 * Runs an approval workflow over a graph of levels (FlowLevels) joined by directed links
 * (FlowLinks), loaded per application from the database into a WorkFlowDataSet that the instance
 * keeps. Subclasses bind it to one kind of record by supplying requirements read from a record
 * row, link tests, record loading and the record-to-workflow id link. The base class walks the
 * graph: it finds start levels, next and previous levels by depth, the highest level a user may
 * approve and who may approve a level. Per-record state lives in RequirementValues, and most
 * queries read its CurrentWorkFlowLevelID, so SetRequirementsBasedOnRow or an assignment must come
 * first; some methods move that id temporarily and others permanently. Each record row is tied to
 * one WorkFlowRecords row through a relation added on demand to the record's own DataSet, so
 * loading, creating, updating and saving go through that relation before the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Licensing;
using MelveTor.ProgramLinking;
using MelveTor.Security.User;
using MelveTor.SqlDataToolsWrapper;
using MelveTor.Tools;
using MelveTor.Settings;

namespace MelveTor.WorkFlow
{
    /// <summary>
    /// Subclasses tie the shared level graph to one record type by providing the requirements, link
    /// tests, record loading and record-to-workflow id bookkeeping that the concrete methods below
    /// call back into.
    /// </summary>
    public abstract class WorkFlowTools
    {
        private const string AllAdminUsers = "All Admin Users";
        /// <summary>
        /// Static, so one timestamp is shared by every instance and subclass in the process; it
        /// starts at DateTime.MinValue.
        /// </summary>
        public static DateTime staticDateLastLoadUserSettings = DateTime.MinValue;
        /// <summary>
        /// Static map from a long key to UserApplicationSettings, shared by every instance and
        /// subclass in the process.
        /// </summary>
        public static Dictionary<long, UserApplicationSettings> staticDictUserApplicationSettings = new Dictionary<long, UserApplicationSettings>();
        /// <summary>
        /// Used here only as a schema source, for the WorkFlowRecords table name, its column names
        /// and the table copied into record DataSets; this class adds no rows to it.
        /// </summary>
        private static WorkFlowDataSet staticWorkFlowDataSet = new WorkFlowDataSet();

        /// <summary>
        /// Backing field for DataToolsInterface; it stays null until the first read, when the
        /// getter creates a DataToolsWrapper.
        /// </summary>
        private IDataTools _DataToolsInterface = null;
        /// <summary>
        /// When true, AddParentsOrChildrenToList follows parent links into levels of a different
        /// node type while collecting previous levels.
        /// </summary>
        private bool _WhenGettingPreviousLevelsIgnoreNodeType = false;
        private ApplicationDatabaseSettings _DBSettings = null;
        private WorkFlowDataSet _DataSet = null;
        /// <summary>
        /// Per-record state read by most level queries; GetCurrentLevel looks up its
        /// CurrentWorkFlowLevelID, and several methods write that id.
        /// </summary>
        private WorkFlowRequirement _RequirementValues = null;
        private bool _GettingEmailAddressForNextLevel = false;

        /// <summary>
        /// Chooses the connection settings through ExternalApplicationObjects.GetConnectionInfo, is
        /// stamped on new workflow records and keys the user's SecurityAccess lookup in the admin
        /// checks.
        /// </summary>
        public abstract ApplicationType ApplicationType { get; }
        public abstract WorkFlowEmailToolsBase GetWorkFlowEmailTools(DatabaseConnectionInformation adminDBInfo, ProgramLicense license);
        /// <summary>
        /// SetRequirementsBasedOnRow stores the result as RequirementValues.
        /// </summary>
        public abstract WorkFlowRequirement GetRequirementsForRow(DataRow recordRow);
        public abstract string GetRecordTypeDescription(DataRow recordRow);
        public abstract string GetRecordIdentifyingName(DataRow recordRow);
        public abstract DataSet GetNewRecordDataSetType();
        public abstract string GetRecordTableName();
        /// <summary>
        /// GetFlowLevelIDForInitialSave also uses this value as the node type when it picks the
        /// start level.
        /// </summary>
        public abstract int GetRecordType(DataRow recordRow);
        /// <summary>
        /// Supplies the group for the public GetFlowLevelIDForNodeCategory overloads; a null group
        /// makes them return -1.
        /// </summary>
        public abstract WorkFlowDataSet.FlowGroupsRow GetGroupForCurrentRequirements();
        /// <summary>
        /// Consulted for every link followed in GetNextLevels and the depth walks unless
        /// requirements are ignored; the one-argument overload passes false for skipSiblingCheck.
        /// </summary>
        public abstract bool RecordMeetsLinkRequirements(WorkFlowDataSet.FlowLinksRow linkRow, bool skipSiblingCheck);
        public abstract bool UsesApprovalLevels();
        public abstract ErrorCode LoadRecord(LorreviaConnection connection, IDbTransaction transaction, long recordID, int recordType, bool loadWithAllDetails, out DataRow row);
        public abstract ErrorCode GetRecordsNeedingMoveToNextLevel(DatabaseConnectionInformation adminDBInfo, User user, out DataSet dataSet, bool getRecordsForAllUsers, bool onlyLoadingForRecordCount);
        /// <summary>
        /// Makes the record row carry the given workflow record id; a failure here stops
        /// SetCurrentFlowLevelID before RequirementValues changes.
        /// </summary>
        public abstract ErrorCode UpdateFlowRecordID(DataRow recordRow, long flowRecordID);
        /// <summary>
        /// LoadWorkFlowRecord treats a negative id from here as nothing to load and fails.
        /// </summary>
        public abstract ErrorCode GetFlowRecordID(DataRow recordRow, out long flowRecordID);
        /// <summary>
        /// The relation pairs this column with WorkFlowRecords.id, so it must hold the workflow
        /// record's id.
        /// </summary>
        public abstract DataColumn GetWorkFlowRecordParentColumn(DataRow recordRow);

        /// <summary>
        /// Record writes, the IsLevelInUse count and the connections opened in this class go
        /// through this object, so assigning another IDataTools redirects them; assigning null
        /// makes the next read create a fresh DataToolsWrapper.
        /// </summary>
        public IDataTools DataToolsInterface
        {
            get
            {
                if (_DataToolsInterface == null)
                {
                    _DataToolsInterface = new DataToolsWrapper();
                }

                return _DataToolsInterface;
            }
            set
            {
                if (_DataToolsInterface == value)
                {
                    return;
                }

                _DataToolsInterface = value;
            }
        }

        public bool WhenGettingPreviousLevelsIgnoreNodeType
        {
            get
            {
                return _WhenGettingPreviousLevelsIgnoreNodeType;
            }
            set
            {
                if (_WhenGettingPreviousLevelsIgnoreNodeType == value)
                {
                    return;
                }

                _WhenGettingPreviousLevelsIgnoreNodeType = value;
            }
        }

        /// <summary>
        /// Defaults to false, which makes LoadWorkFlowDataSet load every group's rows unfiltered; a
        /// subclass returns true to restrict that load to WorkFlowType.
        /// </summary>
        public virtual bool UseWorkFlowType
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Stamped on new workflow records and history rows and always part of the history query
        /// filter; it filters the level graph only when UseWorkFlowType is true.
        /// </summary>
        public virtual int WorkFlowType
        {
            get
            {
                return 0;
            }
        }

        public ApplicationDatabaseSettings DBSettings
        {
            get
            {
                return _DBSettings;
            }
            private set
            {
                _DBSettings = value;
            }
        }

        /// <summary>
        /// The loaded level graph. Its setter is private, so only the constructors assign it, and
        /// the public constructor leaves it null; GetCurrentLevel then returns null, and members
        /// that read DataSet.FlowLevels directly need it non-null.
        /// </summary>
        public WorkFlowDataSet DataSet
        {
            get
            {
                return _DataSet;
            }
            private set 
            {
                if (_DataSet == value)
                {
                    return;
                }

                _DataSet = value;            
            }
        }

        /// <summary>
        /// Replaced as a whole by SetRequirementsBasedOnRow. It must be non-null before any level
        /// query, because they read CurrentWorkFlowLevelID, Department and EnteredBy from it
        /// without a null check.
        /// </summary>
        public WorkFlowRequirement RequirementValues
        {
            get
            {
                return _RequirementValues;
            }
            set
            {
                if (_RequirementValues == value)
                {
                    return;
                }

                _RequirementValues = value;
            }
        }

        public bool GettingEmailAddressForNextLevel
        {
            get
            {
                return _GettingEmailAddressForNextLevel;
            }
            set
            {
                if (_GettingEmailAddressForNextLevel == value)
                {
                    return;
                }

                _GettingEmailAddressForNextLevel = value;
            }
        }

        /// <summary>
        /// use when logging into an application
        /// </summary>
        /// <param name="dbSettings"></param>
        public WorkFlowTools(ApplicationDatabaseSettings dbSettings) : this(dbSettings, null)
        {

        }

        /// <summary>
        /// use when logging into an application and the database does not exist yet
        /// </summary>
        /// <param name="dbSettings"></param>
        /// <param name="dataSet"></param>
        protected WorkFlowTools(ApplicationDatabaseSettings dbSettings, WorkFlowDataSet dataSet)
        {
            // Both values are stored as given; nothing is loaded or validated here.
            DBSettings = dbSettings;
            DataSet = dataSet;
        }

        /// <summary>
        /// Avoids the need to pass the skipSiblingCheck flag everytime
        /// </summary>
        /// <param name="linkRow"></param>
        /// <returns></returns>
        public virtual bool RecordMeetsLinkRequirements(WorkFlowDataSet.FlowLinksRow linkRow)
        {
            return RecordMeetsLinkRequirements(linkRow, false);
        }

        public virtual long GetRecordID(DataRow recordRow)
        {
            // Reads the record's "id" column and converts it with ToType<long>; the method is
            // virtual, so a subclass can read another column.
            return recordRow["id"].ToType<long>();
        }

        public virtual string GetChangeTypeText(int changeType)
        {
            // Maps 2 to "Cancelled/Denied" and 1 to "Denied"; every other value, including 0 and
            // negatives, reads as "Approved".
            if (changeType == 2)
            {
                return "Cancelled/Denied";
            }
            else if (changeType == 1)
            {
                return "Denied";
            }
            else
            {
                return "Approved";
            }
        }

        public virtual WorkFlowDataSet.FlowLevelsRow GetCurrentLevel()
        {
            // With no level graph loaded there is no current level, so callers get the same null
            // as for an unknown id.
            if (DataSet == null)
            {
                return null;
            }

            // FindByid returns null when CurrentWorkFlowLevelID matches no level, for example the
            // -1 that new workflow records start with.
            return DataSet.FlowLevels.FindByid(RequirementValues.CurrentWorkFlowLevelID);
        }

        /// <summary>
        /// gets the requirements from the row
        /// sets the RequirementValues property
        /// </summary>
        /// <param name="recordRow"></param>
        /// <returns></returns>
        public virtual ErrorCode SetRequirementsBasedOnRow(DataRow recordRow)
        {
            // The previous RequirementValues object is replaced, including any
            // CurrentWorkFlowLevelID set on it; this method always reports success, so problems
            // can surface only as exceptions from GetRequirementsForRow.
            RequirementValues = GetRequirementsForRow(recordRow);
            return new ErrorCode(true);
        }

        /// <summary>
        /// Empty hook; a subclass can add default rows to a newly created group.
        /// </summary>
        public virtual void AddDefaultsToWorkFlowGroup(WorkFlowDataSet dataSet, WorkFlowDataSet.FlowGroupsRow groupRow)
        {

        }

        /// <summary>
        /// uses the current Group requirements
        /// </summary>
        /// <param name="nodeCategory"></param>
        /// <returns></returns>
        public virtual long GetFlowLevelIDForNodeCategory(int nodeCategory)
        {
            // Resolves the group from the current requirements, so RequirementValues must already
            // describe the record; a null group yields -1.
            WorkFlowDataSet.FlowGroupsRow groupRow = GetGroupForCurrentRequirements();
            return (GetFlowLevelIDForNodeCategory(groupRow, nodeCategory));
        }

        /// <summary>
        /// uses the current Group requirements
        /// this one uses the node type specified (NULL will use the node type of the node category node otherwise it will run a recursive search for the first node of 
        /// the type specified)
        /// </summary>
        /// <param name="nodeCategory"></param>
        /// <returns></returns>
        public virtual long GetFlowLevelIDForNodeCategory(int nodeCategory, int? nodeType)
        {
            WorkFlowDataSet.FlowGroupsRow groupRow = GetGroupForCurrentRequirements();
            return (GetFlowLevelIDForNodeCategory(groupRow, nodeCategory, nodeType));
        }

        protected virtual long GetFlowLevelIDForNodeCategory(WorkFlowDataSet.FlowGroupsRow groupRow, int nodeCategory)
        {
            // Passing no node type returns the first level of the category as it stands, with no
            // descendant search.
            return GetFlowLevelIDForNodeCategory(groupRow, nodeCategory, null);
        }

        protected virtual long GetFlowLevelIDForNodeCategory(WorkFlowDataSet.FlowGroupsRow groupRow, int nodeCategory, int? nodeType)
        {
            // -1 is the not-found result: for a null group, for no level with that category, or
            // for a Start level whose descendants have no level of the requested type.
            long flowLevelID = -1;
            if (groupRow == null)
            {
                return flowLevelID;
            }

            // Deleted level rows are skipped, so a level removed in memory but not yet saved
            // cannot be chosen.
            var query = from l in groupRow.GetFlowLevelsRows()
                        where l.RowState != DataRowState.Deleted && l.nodeCategory == nodeCategory
                        select l;

            foreach (WorkFlowDataSet.FlowLevelsRow nodeRow in query)
            {
                // Both branches return, so only the first level of the category is examined.
                // Example: asking for Start with nodeType 3 when the start level has nodeType 0
                // takes the else branch and searches its descendants; asking for Start with
                // nodeType 0, or for any other category, returns that first level directly.
                if (nodeCategory != (int)NodeCategory.Start || !nodeType.HasValue || (nodeRow.nodeType == nodeType.Value))
                {
                    return nodeRow.id;
                }
                else
                {
                    var childRow = GetFirstChildLevelRowOfType(nodeRow, nodeType.Value);
                    return (childRow == null ? flowLevelID : childRow.id);
                }
            }

            return flowLevelID;
        }

        // finds the first descendant level of the specified node type
        private WorkFlowDataSet.FlowLevelsRow GetFirstChildLevelRowOfType(WorkFlowDataSet.FlowLevelsRow levelRow, int nodeType)
        {
            // Starts from an empty visited set, so each search is independent of earlier ones.
            return GetFirstChildLevelRowOfType(levelRow, nodeType, new HashSet<long>());
        }

        /// <summary>
        /// Checks all direct children first and returns the first of the type in link order; only
        /// then does it recurse into each child in turn, so one child's whole subtree is searched
        /// before the next child's. Example: Start→A (type 1), Start→B (type 2), A→C (type 2):
        /// asking for type 2 returns B, a direct child, not C.
        /// </summary>
        private WorkFlowDataSet.FlowLevelsRow GetFirstChildLevelRowOfType(WorkFlowDataSet.FlowLevelsRow levelRow, int nodeType, HashSet<long> visited)
        {
            // HashSet.Add returns false for an id already seen, which ends the search on cyclic
            // links instead of recursing forever; the level passed in is marked as well, so a loop
            // back to it is not searched again.
            if (!visited.Add(levelRow.id))
            {
                return null;
            }

            List<WorkFlowDataSet.FlowLevelsRow> children = new List<WorkFlowDataSet.FlowLevelsRow>();
            // Follows each outgoing link to its child level; link requirements are not checked
            // here, so every linked child counts.
            children.AddRange(levelRow.GetFlowLinksRowsByParentFlowLevel().Select(l => l.FlowLevelsRowByChildFlowLevel ));

            WorkFlowDataSet.FlowLevelsRow firstChild = children.FirstOrDefault(l => l.nodeType == nodeType);
            if (firstChild != null)
            {
                return firstChild;
            }

            foreach (WorkFlowDataSet.FlowLevelsRow child in children)
            {
                WorkFlowDataSet.FlowLevelsRow childRow = GetFirstChildLevelRowOfType(child, nodeType, visited);
                if (childRow != null)
                {
                    return childRow;
                }
            }

            return null;
        }

        /// <summary>
        /// checks the passed in user and determines if the user can move the department
        /// </summary>
        /// <param name="adminDBInfo"></param>
        /// <param name="userRow"></param>
        /// <param name="levelRow"></param>
        /// <returns></returns>
        protected virtual ErrorCode UserCanMoveDepartmentToNextLevel(DatabaseConnectionInformation adminDBInfo, WorkFlowDataSet.FlowUsersRow userRow, WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            // A user flagged for all departments, or a record with no department, passes without
            // any department rows being read.
            if (userRow.allDepartments == 1 || string.IsNullOrEmpty(RequirementValues.Department))
            {
                return new ErrorCode(true);
            }

            WorkFlowDataSet dataSet = userRow.Table.DataSet as WorkFlowDataSet;
            // Only the user's own non-deleted rows count; rows with isForGroup set are ignored.
            EnumerableRowCollection<WorkFlowDataSet.FlowDepartmentsRow> departmentRows = dataSet.FlowDepartments.Where(d => d.RowState != DataRowState.Deleted && d.flowUserID == userRow.id && d.isForGroup == 0);
            // A user with no department rows of their own is treated as unrestricted.
            if (departmentRows.Count() == 0)
            {
                return new ErrorCode(true);
            }

            // The match ignores case here, whereas GetUsersToMoveToNextLevel and the
            // backup-department check in CanUserMoveToNextLevel compare department names exactly.
            WorkFlowDataSet.FlowDepartmentsRow foundRow = departmentRows.FirstOrDefault(d => d.department.EqualsIgnoreCase(RequirementValues.Department));
            if (foundRow != null)
            {
                return new ErrorCode(true);
            }

            return new ErrorCode(false, "The user '" + userRow.userName + "' does not have access to approve level '" + levelRow.name + "' for department '" + RequirementValues.Department + "'.");

        }

        public ErrorCode GetUsersToMoveToNextLevel(DatabaseConnectionInformation dbAdminInfo, out List<UserInfo> usersWhoCanApprove, bool forceReturnEmailAddresses)
        {
            // Loads the admin database's Users table and passes it on to the overload that does
            // the work.
            DataTable usersTable = DataTools.GetDataTable(dbAdminInfo, "Users", string.Empty);
            return GetUsersToMoveToNextLevel(dbAdminInfo, usersTable, out usersWhoCanApprove, forceReturnEmailAddresses);
        }

        public ErrorCode GetUsersToMoveToNextLevel(DatabaseConnectionInformation dbAdminInfo, DataTable usersTable, out List<UserInfo> usersWhoCanApprove)
        {
            return GetUsersToMoveToNextLevel(dbAdminInfo, usersTable, out usersWhoCanApprove, false);
        }

        public ErrorCode GetUsersToMoveToNextLevel(DatabaseConnectionInformation dbAdminInfo, DataTable usersTable, out List<UserInfo> usersWhoCanApprove, bool forceReturnEmailAddresses)
        {
            // The out list is created first, so callers get an empty list rather than null even
            // when the users table is missing.
            usersWhoCanApprove = new List<UserInfo>();

            if (usersTable == null)
            {
                return new ErrorCode(false, "Cannot get Users to move to the next level because the users table is NULL.");
            }

            // Uses the record's current level; the five-argument overload accepts any level.
            WorkFlowDataSet.FlowLevelsRow currentLevel = GetCurrentLevel();
            return GetUsersToMoveToNextLevel(dbAdminInfo, usersTable, usersWhoCanApprove, forceReturnEmailAddresses, currentLevel);
        }

        public ErrorCode GetUsersToMoveToNextLevel(DatabaseConnectionInformation dbAdminInfo, DataTable usersTable, List<UserInfo> usersWhoCanApprove, bool forceReturnEmailAddresses, WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            // A Start level can be left freely only when AlwaysAllowMovingFromStartNode agrees;
            // the flag stays false for a null level, and the null test below runs before any
            // member of levelRow is read.
            bool alwaysAllowMovingFromStartNode = (levelRow != null && levelRow.nodeCategory == (int)NodeCategory.Start && AlwaysAllowMovingFromStartNode(levelRow));
            // A missing level, a Cancel level or a freely movable Start level all end here with
            // one entry and no per-user checks.
            if ((levelRow == null || levelRow.nodeCategory == (int)NodeCategory.Cancel) || alwaysAllowMovingFromStartNode)
            {
                // On a Start level the person who entered the record is the approver; their email
                // is blank when they are not in the users table or are marked inactive. Without an
                // enterer, or on a null or Cancel level, the placeholder is returned instead.
                if (alwaysAllowMovingFromStartNode && !RequirementValues.EnteredBy.IsNullOrEmpty())
                {
                    string emailAddress = string.Empty;
                    DataRow[] rows = usersTable.Select("userName = '" + RequirementValues.EnteredBy.Escape() + "'");
                    if (rows.Length > 0)
                    {
                        // The inactive column is optional; a table without it treats everyone as
                        // active.
                        if (!usersTable.Columns.Contains("inactive") || !rows[0]["inactive"].ToType<bool>())
                        {
                            emailAddress = rows[0]["emailAddress"].ToType<string>();
                        }
                    }

                    usersWhoCanApprove.Add(new UserInfo(RequirementValues.EnteredBy, emailAddress));
                }
                else
                {
                    usersWhoCanApprove.Add(new UserInfo(AllAdminUsers, string.Empty));
                }
                return new ErrorCode(true);
            }

            // A level with nobody assigned also falls back to the placeholder.
            WorkFlowDataSet.FlowUsersRow[] userRows = levelRow.GetFlowUsersRows();
            if (userRows.Length == 0)
            {
                usersWhoCanApprove.Add(new UserInfo(AllAdminUsers, string.Empty));
                return new ErrorCode(true);
            }

            // Assigned users whose own departments exist but do not include the record's
            // department; they are held back and reconsidered only when nobody else qualifies.
            Dictionary<WorkFlowDataSet.FlowUsersRow, DataRow> dictInactive = new Dictionary<WorkFlowDataSet.FlowUsersRow, DataRow>();
            // Set from the first assigned user found in the users table; it stays null when none
            // of them exist there, which skips the fallback pass.
            WorkFlowDataSet dataSet = null;
            foreach (WorkFlowDataSet.FlowUsersRow userRow in userRows)
            {
                // Looks the user up by the table's primary key first (Rows.Find throws
                // MissingPrimaryKeyException when the table has none), then by userName, so a row
                // is still found when userID misses but the name matches.
                DataRow usersTableRow = usersTable.Rows.Find(userRow.userID);
                if (usersTableRow == null)
                {
                    DataRow[] rows = usersTable.Select("userName = '" + userRow.userName.Escape() + "'");
                    if (rows.Length > 0)
                    {
                        usersTableRow = rows[0];
                    }
                }

                if (usersTableRow == null)
                {
                    // An assigned user missing from the users table is still listed, with no
                    // email, no permission check, IsBackupApprover false and UserID -1.
                    usersWhoCanApprove.Add(new UserInfo(userRow.userName, string.Empty));
                    continue;
                }

                dataSet = userRow.Table.DataSet as WorkFlowDataSet;
                EnumerableRowCollection<WorkFlowDataSet.FlowDepartmentsRow> departmentRows = dataSet.FlowDepartments.Where(d => d.RowState != DataRowState.Deleted && d.flowUserID == userRow.id && d.isForGroup == 0);

                // A user goes on to the permission check when they have no department rows of
                // their own, or one whose name equals the record's department exactly.
                if (departmentRows.Count() == 0 || departmentRows.Count(d => d.department == RequirementValues.Department) > 0)
                {
                    // A fresh User is authenticated by name only when admin connection details are
                    // given; otherwise the check runs on the newly constructed User as it is.
                    User user = new User();
                    if (dbAdminInfo != null)
                    {
                        user.Authenticate(dbAdminInfo, userRow.userName);
                    }
                    // This overload checks RequirementValues.CurrentWorkFlowLevelID rather than
                    // levelRow, so the permission tested is for the record's current level even
                    // when levelRow is a different level.
                    ErrorCode errorCode = CanUserMoveToNextLevel(dbAdminInfo, user);
                    if (errorCode.Success)
                    {
                        bool isBackupApprover = false;
                        // A user whose matching department row has isBackupDepartment set is
                        // reported as a backup approver.
                        if (departmentRows.Count(d => d.department == RequirementValues.Department) > 0 && departmentRows.First(d => d.department == RequirementValues.Department).isBackupDepartment == 1)
                        {
                            isBackupApprover = true;
                        }

                        // Levels flagged not to receive emails get blank addresses unless the
                        // caller forces them; inactive users also get a blank address but stay in
                        // the list.
                        if (levelRow.dontSendEmailsToLevel == 1 && !forceReturnEmailAddresses)
                        {
                            usersWhoCanApprove.Add(new UserInfo(userRow.userName, string.Empty, isBackupApprover, userRow.userID));
                        }
                        else
                        {
                            string emailAddress = usersTableRow["emailAddress"].ToType<string>();
                            if (usersTableRow.Table.Columns.Contains("inactive") && usersTableRow["inactive"].ToType<bool>())
                            {
                                emailAddress = string.Empty;
                            }
                            usersWhoCanApprove.Add(new UserInfo(userRow.userName, emailAddress, isBackupApprover, userRow.userID));
                        }
                    }
                }
                else if (departmentRows.Count() > 0)
                {
                    // Example: record department "South", level users A (North only) and B
                    // (South). A is parked here and B is checked; if B fails the permission check
                    // the list is empty and the loop below retries A.
                    dictInactive[userRow] = usersTableRow;
                }
            }

            // The fallback runs only when the first pass added nobody; entries already in the
            // caller's list count as somebody.
            if (usersWhoCanApprove.Count == 0 && dataSet != null && dictInactive.Keys.Count > 0)
            {
                foreach (KeyValuePair<WorkFlowDataSet.FlowUsersRow, DataRow> kvp in dictInactive)
                {
                    DataRow usersTableRow = kvp.Value;
                    WorkFlowDataSet.FlowUsersRow userRow = kvp.Key;

                    EnumerableRowCollection<WorkFlowDataSet.FlowDepartmentsRow> departmentRows = dataSet.FlowDepartments.Where(d => d.RowState != DataRowState.Deleted && d.flowUserID == userRow.id && d.isForGroup == 0);

                    // Held-back users always have department rows and none equal the record's
                    // department, so each of them reaches the permission check here.
                    if (departmentRows.Count() > 0 && departmentRows.Count(d => d.department != RequirementValues.Department) > 0)
                    {
                        User user = new User();
                        if (dbAdminInfo != null)
                        {
                            user.Authenticate(dbAdminInfo, userRow.userName);
                        }
                        ErrorCode errorCode = CanUserMoveToNextLevel(dbAdminInfo, user);
                        if (errorCode.Success)
                        {
                            bool isBackupApprover = false;
                            if (departmentRows.Count(d => d.department == RequirementValues.Department) > 0 && departmentRows.First(d => d.department == RequirementValues.Department).isBackupDepartment == 1)
                            {
                                isBackupApprover = true;
                            }

                            if (levelRow.dontSendEmailsToLevel == 1 && !forceReturnEmailAddresses)
                            {
                                // Here UserID comes from the users table's id column rather than
                                // from the FlowUsers row, as it does in the first pass.
                                usersWhoCanApprove.Add(new UserInfo(userRow.userName, string.Empty, isBackupApprover, usersTableRow["id"].ToType<long>()));
                            }
                            else
                            {
                                string emailAddress = usersTableRow["emailAddress"].ToType<string>();
                                if (usersTableRow.Table.Columns.Contains("inactive") &&
                                    usersTableRow["inactive"].ToType<bool>())
                                {
                                    emailAddress = string.Empty;
                                }
                                usersWhoCanApprove.Add(new UserInfo(userRow.userName, emailAddress, isBackupApprover, usersTableRow["id"].ToType<long>()));
                            }
                        }
                    }
                }
            }

            // Success is returned even when the list ends up empty, so callers must check its
            // count.
            return new ErrorCode(true);
        }

        /// <summary>
        /// sets the default flow level on the work flow record of the record row
        /// </summary>
        /// <param name="recordRow"></param>
        /// <returns></returns>
        public ErrorCode SetDefaultFlowLevelID(DataRow recordRow, long defaultFlowLevelID)
        {
            DataRow workFlowRow = null;
            ErrorCode errorCode = LoadWorkFlowRecord(recordRow, out workFlowRow);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            if (workFlowRow == null)
            {
                return new ErrorCode(false, "Could not load work flow record for " + GetRecordTypeDescription(recordRow) + " " + GetRecordIdentifyingName(recordRow));
            }

            // The column name comes from the static schema, so it matches the WorkFlowRecords
            // table copied into the record's DataSet.
            string columnName = staticWorkFlowDataSet.WorkFlowRecords.currentWorkFlowLevelIDColumn.ColumnName;
            // Sets the DataColumn default on the record DataSet's workflow table, which applies to
            // rows created from that table afterwards.
            workFlowRow.Table.Columns[columnName].DefaultValue = defaultFlowLevelID;

            // An existing row changes only while it holds no level yet, meaning a negative id such
            // as the -1 from CreateNewWorkFlowRecord; a real level is kept.
            if (workFlowRow[columnName].ToType<long>() < 0)
            {
                workFlowRow[columnName] = defaultFlowLevelID;
            }

            return new ErrorCode(true);
        }

        public ErrorCode GetCurrentFlowLevelID(DataRow recordRow, out long currentLevelID)
        {
            // -1 comes back through the out value whenever the workflow row cannot be found or
            // loaded.
            currentLevelID = -1;
            DataRow workFlowRow = null;
            ErrorCode errorCode = LoadWorkFlowRecord(recordRow, out workFlowRow);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            if (workFlowRow == null)
            {
                return new ErrorCode(false, "Could not load work flow record for " + GetRecordTypeDescription(recordRow) + " " + GetRecordIdentifyingName(recordRow));
            }

            currentLevelID = workFlowRow[staticWorkFlowDataSet.WorkFlowRecords.currentWorkFlowLevelIDColumn.ColumnName].ToType<long>();

            return new ErrorCode(true);
        }

        public ErrorCode SetCurrentFlowLevelID(DataRow recordRow, long currentLevelID)
        {
            // Without a connection the new level is set only in memory and nothing is written to
            // the database.
            return SetCurrentFlowLevelID(recordRow, currentLevelID, null, null);
        }

        public ErrorCode SetCurrentFlowLevelID(DataRow recordRow, long currentLevelID, LorreviaConnection connection, IDbTransaction transaction)
        {
            DataRow workFlowRow = null;
            ErrorCode errorCode = LoadWorkFlowRecord(recordRow, out workFlowRow);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            if (workFlowRow == null)
            {
                return new ErrorCode(false, "Could not load work flow record for " + GetRecordTypeDescription(recordRow) + " " + GetRecordIdentifyingName(recordRow));
            }

            // The in-memory row changes first, so it keeps the new level even if the database
            // update below fails.
            workFlowRow[staticWorkFlowDataSet.WorkFlowRecords.currentWorkFlowLevelIDColumn.ColumnName] = currentLevelID;

            // Only with a connection is the single row written back, keyed on its id, inside the
            // given transaction, which may be null.
            if (connection != null)
            {
                try
                {
                    DataToolsInterface.UpdateDataRowToTable(connection, transaction, "id", workFlowRow);
                }
                catch (Exception ex)
                {
                    return new ErrorCode(false, "Could not update work flow record level for " + GetRecordTypeDescription(recordRow) + " " + GetRecordIdentifyingName(recordRow)).CombineErrorCode(ExceptionTools.GetErrorCode(ex, true));
                }
            }

            // Re-links the record row to this workflow row's id through the subclass, so the
            // record carries the id even when the workflow row is new and its id is a negative
            // temporary one.
            errorCode = UpdateFlowRecordID(recordRow, workFlowRow[staticWorkFlowDataSet.WorkFlowRecords.idColumn.ColumnName].ToType<long>());
            if (!errorCode.Success)
            {
                return errorCode;
            }

            // Only after every step succeeds does RequirementValues follow, so GetCurrentLevel and
            // the level walks then start from the new level.
            RequirementValues.CurrentWorkFlowLevelID = currentLevelID;

            return new ErrorCode(true);
        }

        /// <summary>
        /// finds the initial workflow level
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public ErrorResult<long> GetFlowLevelIDForInitialSave(DataRow row)
        {
            // Requirements are rebuilt from the row, so any CurrentWorkFlowLevelID set earlier is
            // discarded.
            ErrorCode errorCode = SetRequirementsBasedOnRow(row);
            if (!errorCode.Success)
            {
                return new ErrorResult<long>(-1, errorCode);
            }

            // The record type serves as the node type, so the start level of that type, or its
            // first descendant of that type, is chosen; the result is -1 if the group or such a
            // level is missing.
            long defaultLevelID = GetFlowLevelIDForNodeCategory((int)NodeCategory.Start, GetRecordType(row));

            WorkFlowDataSet.FlowLevelsRow defaultLevelRow = DataSet.FlowLevels.FindByid(defaultLevelID);
            if (defaultLevelRow != null)
            {
                WorkFlowDataSet.FlowUsersRow[] levelUsersRows = defaultLevelRow.GetFlowUsersRows();
                // A start level with assigned users needs someone to act on it, so the record
                // stays there.
                if (levelUsersRows.Length > 0)
                {
                    return new ErrorResult<long>(defaultLevelID);
                }
            }

            // This is written on RequirementValues and not restored: after this call the current
            // level is the start level, even when the result is the next level.
            RequirementValues.CurrentWorkFlowLevelID = defaultLevelID;
            List<WorkFlowDataSet.FlowLevelsRow> listNextLevels = null;
            // Only links whose requirements the record meets count. With defaultLevelID -1 this
            // call fails, and -1 is returned with that error.
            errorCode = GetNextLevels(out listNextLevels);
            if (!errorCode.Success)
            {
                return new ErrorResult<long>(defaultLevelID, errorCode);
            }

            if (listNextLevels.Count != 1) // no next node or multiple start nodes
            {
                return new ErrorResult<long>(defaultLevelID);
            }

            // A start level leading straight to an End level is not skipped, so the record is not
            // completed on its first save.
            if (listNextLevels[0].nodeCategory == (int)NodeCategory.End)
            {
                return new ErrorResult<long>(defaultLevelID);
            }

            // With exactly one non-End next level, the unstaffed start level is skipped and the
            // record begins at that level.
            return new ErrorResult<long>(listNextLevels[0].id);
        }

        public ErrorCode GetHighestLevelUserCanSendTo(DatabaseConnectionInformation adminDBInfo, User user, out long highestLevel)
        {
            return GetHighestLevelUserCanSendTo(adminDBInfo, user, out highestLevel, null);
        }

        /// <summary>
        /// Finds the highest level that a user can send to.  This is the highest node the user can send the function to.
        /// </summary>
        /// <param name="adminDBInfo"></param>
        /// <param name="user"></param>
        /// <param name="highestLevel"></param>
        /// <returns></returns>
        public ErrorCode GetHighestLevelUserCanSendTo(DatabaseConnectionInformation adminDBInfo, User user, out long highestLevel, WorkFlowDataSet.FlowLevelsRow highestLevelRow)
        {
            highestLevel = -1;
            // The cap row is passed through, so the approval walk stops at highestLevelRow if it
            // gets that far.
            ErrorCode errorCode = GetHighestLevelUserCanApprove(adminDBInfo, user, out highestLevel, highestLevelRow);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            // If the user can currently approve to an End Node and is an Admin they should be able to approve to it.
            if (highestLevel == -1)
            {
                WorkFlowDataSet.FlowLevelsRow currentLevelRow = GetCurrentLevel();
                if (currentLevelRow != null && currentLevelRow.nodeCategory == (int)NodeCategory.End)
                {
                    highestLevel = currentLevelRow.id;
                    return new ErrorCode(true);
                }
            }

            // The current level moves to the highest approvable level for the next-level lookup
            // and is put back in finally, so callers see RequirementValues unchanged whichever way
            // this returns.
            long prevLevelID = RequirementValues.CurrentWorkFlowLevelID;
            RequirementValues.CurrentWorkFlowLevelID = highestLevel;
            try
            {
                // When the highest approvable level is itself an End level, it is the answer as it
                // stands.
                WorkFlowDataSet.FlowLevelsRow currentLevelRow = GetCurrentLevel();
                if (currentLevelRow != null && currentLevelRow.nodeCategory == (int)NodeCategory.End)
                {
                    // Then they user can't go forward from this level
                    return new ErrorCode(true);
                }

                List<WorkFlowDataSet.FlowLevelsRow> nextLevels = null;
                // Only links the record meets count, and the first in link order becomes the
                // answer. Example: the user may approve up to L2, and L2 links to L3 and then L4,
                // so the result is L3.
                errorCode = GetNextLevels(out nextLevels, false);
                if (!errorCode.Success)
                {
                    return errorCode;
                }

                // With no qualifying next level the result stays at the highest approvable level.
                if (nextLevels.Count > 0)
                {
                    highestLevel = nextLevels[0].id;
                }

                return new ErrorCode(true);
            }
            finally
            {
                RequirementValues.CurrentWorkFlowLevelID = prevLevelID;
            }
        }

        public ErrorCode GetHighestLevelUserCanApprove(DatabaseConnectionInformation adminDBInfo, User user, out long highestLevel)
        {
            return GetHighestLevelUserCanApprove(adminDBInfo, user, out highestLevel, null);
        }

        /// <summary>
        /// This method will find the level with the highest depth that the user can approve from starting at the current level.
        /// </summary>
        /// <param name="adminDBInfo"></param>
        /// <param name="user"></param>
        /// <param name="highestLevel"></param>
        /// <param name="highestLevelRow"></param>
        /// <returns></returns>
        public ErrorCode GetHighestLevelUserCanApprove(DatabaseConnectionInformation adminDBInfo, User user, out long highestLevel, WorkFlowDataSet.FlowLevelsRow highestLevelRow)
        {
            highestLevel = -1;

            Dictionary<long, string> dictLevels = null;
            // Collects every level reachable from the current one through links the record meets,
            // nearest first, without the current level itself.
            ErrorCode errorCode = GetAllNextLevels(out dictLevels, false);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            long? currentLevelID = null;
            // Walks outward and stops at the first level the user cannot move from, so a gap ends
            // the search even if later levels would pass. Example: next levels A (depth 1), B
            // (depth 2) and C (depth 3); the user passes A and B but not C, giving B.
            foreach (long levelID in dictLevels.Keys)
            {
                // Each candidate is checked with admins allowed, but for any level other than the
                // current one the admin shortcut in CanUserMoveToNextLevel does not apply.
                ErrorCode moveErrorCode = CanUserMoveToNextLevel(adminDBInfo, user, levelID);
                if (!moveErrorCode.Success)
                {
                    break;
                }

                currentLevelID = levelID;
                // Stops at the caller's cap once that level has been accepted.
                if (highestLevelRow != null && highestLevelRow.id == levelID)
                {
                    break;
                }
            }

            if (currentLevelID.HasValue)
            {
                highestLevel = currentLevelID.Value;
                return new ErrorCode(true);
            }

            // An End current level has no next levels; success with -1 tells
            // GetHighestLevelUserCanSendTo to use the current level.
            if (dictLevels.Count == 0)
            {
                WorkFlowDataSet.FlowLevelsRow levelRow = GetCurrentLevel();
                if (levelRow != null && levelRow.nodeCategory == (int)NodeCategory.End)
                {
                    highestLevel = -1;
                    return new ErrorCode(true);           
                }
            }

            // Reached both when there are no next levels and when the very first next level
            // failed; in either case the user's right to move the current level decides.
            if (!currentLevelID.HasValue)
            {
                // This is the case where the current level doesn't have any next levels.
                ErrorCode moveErrorCode = CanUserMoveToNextLevel(adminDBInfo, user);
                if (moveErrorCode.Success)
                {
                    highestLevel = RequirementValues.CurrentWorkFlowLevelID;
                    return new ErrorCode(true);
                }
            }

            return new ErrorCode(false, "No level found the current user can approve record '" + RequirementValues.ApprovalObjectIdentifier + "'.");
        }

        public bool CanUserAdvanceAnyLevels(User user)
        {
            return CanUserAdvanceAnyLevels(user, true);
        }

        public bool CanUserAdvanceAnyLevels(User user, bool letAdminsApprovalAll)
        {
            // Enterprise administrators pass at once unless the caller turns the admin allowance
            // off.
            if (user.EnterpriseAdministrator && letAdminsApprovalAll)
            {
                return true;
            }

            // Scans every loaded level of every group, not only the record's group, so the answer
            // concerns the user in general.
            foreach (WorkFlowDataSet.FlowLevelsRow levelRow in DataSet.FlowLevels)
            {
                WorkFlowDataSet.FlowUsersRow[] userRows = levelRow.GetFlowUsersRows();

                // An unstaffed level counts for an administrator of this ApplicationType, matching
                // the admin rule in CanUserMoveToNextLevel.
                if (userRows.Length == 0 && letAdminsApprovalAll && user.SecurityAccess.ContainsKey(ApplicationType) && user.SecurityAccess[ApplicationType] == SecurityAccess.AdministratorAccess)
                {
                    return true;
                }

                // Names are compared after ToLower, so membership ignores case.
                if (userRows.Count(u => u.userName.ToLower() == user.Username.ToLower()) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public ErrorCode SaveWorkFlowRecord(DataRow recordRow, LorreviaConnection connection, IDbTransaction transaction)
        {
            DataRow workFlowRow = null;
            // Makes sure the workflow row is in the record's DataSet, loading it from the database
            // if needed.
            ErrorCode errorCode = LoadWorkFlowRecord(recordRow, out workFlowRow);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            try
            {
                // if the workflow record was not found in the database when it was attempted to be loaded from the database then we don't want to overwrite an entry that was made
                if (workFlowRow != null && workFlowRow.Table.ExtendedProperties.ContainsKey("NewWorkFlowRecord") &&
                    recordRow.RowState == DataRowState.Added && workFlowRow.RowState == DataRowState.Unchanged)
                {
                    // SetAdded turns the Unchanged row into an Added one, so the save below treats
                    // it as new rather than already stored. This happens only when the table
                    // carries the NewWorkFlowRecord flag set by CreateNewWorkFlowRecord and the
                    // record itself is new.
                    workFlowRow.SetAdded();
                }

                // Saves the whole workflow table keyed on id, not just this row, inside the
                // caller's transaction.
                DataToolsInterface.SaveDataTableToDatabase(connection, transaction, "id", workFlowRow.Table, true);
                // AcceptChanges marks every row in the table Unchanged, clearing the pending state
                // that the save just handled.
                workFlowRow.Table.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Any exception from the save becomes a failed ErrorCode; AcceptChanges is then
                // skipped and the rows keep their pending state.
                return ExceptionTools.GetErrorCode(ex, true);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// sets the parameter with the work flow row if one has been saved in the database, otherwise it returns null via the out variable
        /// </summary>
        /// <param name="recordRow"></param>
        /// <param name="workFlowRecord"></param>
        /// <returns></returns>
        public ErrorCode LoadWorkFlowRecord(DataRow recordRow, out DataRow workFlowRecord)
        {
            // The in-memory row wins; the database is consulted only when the record's DataSet has
            // no related workflow row.
            ErrorCode errorCode = TryGetWorkFlowFromRecordRow(recordRow, out workFlowRecord);
            if (!errorCode.Success || workFlowRecord != null)
            {
                return errorCode;
            }

            // Opens its own connection for ApplicationType, so this overload cannot join a
            // transaction; the other overload takes one.
            DatabaseConnectionInformation dbInfo = ExternalApplicationObjects.GetConnectionInfo(DBSettings, ApplicationType);
            if (dbInfo == null)
            {
                return new ErrorCode(false, "Cannot load flow record for current " + GetRecordTypeDescription(recordRow) + " " + GetRecordIdentifyingName(recordRow) + " - Cannot determine connection settings.");
            }

            // The connection is disposed after the load returns, by which time the row has already
            // been copied into the record's DataSet.
            using (LorreviaConnection connection = DataToolsInterface.CreationNewConnection(dbInfo))
            {
                connection.Open();
                return LoadWorkFlowRecord(recordRow, connection, null, out workFlowRecord);
            }
        }

        /// <summary>
        /// sets the parameter with the work flow row if one has been saved in the database, otherwise it returns null via the out variable
        /// </summary>
        /// <param name="recordRow"></param>
        /// <param name="workFlowRecord"></param>
        /// <returns></returns>
        public ErrorCode LoadWorkFlowRecord(DataRow recordRow, LorreviaConnection connection, IDbTransaction transaction, out DataRow workFlowRecord)
        {
            ErrorCode errorCode = TryGetWorkFlowFromRecordRow(recordRow, out workFlowRecord);
            if (!errorCode.Success || workFlowRecord != null)
            {
                return errorCode;
            }
            
            // LoadFlow Record by id instead of recordid and recordtype easier
            long flowRecordID;
            // The subclass reports which workflow record the row points at; a negative id means
            // none has been saved, which is an error here because there is nothing to load.
            errorCode = GetFlowRecordID(recordRow, out flowRecordID);
            if (!errorCode.Success)
            {
                return errorCode;
            }
            
            if (flowRecordID < 0)
            {
                return new ErrorCode(false, "Cannot load flow record for " + GetRecordTypeDescription(recordRow) + " '" + GetRecordIdentifyingName(recordRow) + "'.");
            }

            // Loads into a throwaway WorkFlowDataSet, so only the one row is imported into the
            // record's DataSet.
            WorkFlowDataSet dataSet = new WorkFlowDataSet();
            LorreviaProvider provider = connection.Provider;
            
            // Selects one row by primary key, with the table and column delimited by the provider
            // for the connection's database type.
            string selectQuery = "Select * from " + provider.DelimitTable(dataSet.WorkFlowRecords.TableName) + 
                " where " + provider.DelimitEqual(dataSet.WorkFlowRecords.TableName, dataSet.WorkFlowRecords.idColumn.ColumnName, flowRecordID);

            LorreviaDataAdapter adapter = new LorreviaDataAdapter(connection.DBType, selectQuery, connection);
            // Maps the adapter's first result set onto the WorkFlowRecords table.
            adapter.TableMappings.Add("Table", dataSet.WorkFlowRecords.TableName);

            try
            {
                adapter.SelectCommand.CommandText = selectQuery;
                adapter.SelectCommand.Transaction = transaction;
                adapter.Fill(dataSet);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Cannot load flow record for " + GetRecordTypeDescription(recordRow) + " '" + GetRecordIdentifyingName(recordRow) + "'.").
                    CombineErrorCode(ExceptionTools.GetErrorCode(ex, true));
            }

            // No row for the id counts as a failure rather than a null result.
            if (dataSet.WorkFlowRecords.Count == 0)
            {
                return new ErrorCode(false, "Cannot load flow record for " + GetRecordTypeDescription(recordRow) + " '" + GetRecordIdentifyingName(recordRow) + "'.");
            }

            DataSet dataSetReceiving = recordRow.Table.DataSet;
            // ImportRow keeps the Unchanged state the row got from Fill, so it is not taken as new
            // when saved. The target table exists because the relation lookup above added it.
            dataSetReceiving.Tables[dataSet.WorkFlowRecords.TableName].ImportRow(dataSet.WorkFlowRecords[0]);
            // Re-resolved through the relation, so the row returned is the one related to this
            // record.
            workFlowRecord = GetWorkFlowRecordFromRecordRow(recordRow);
            if (workFlowRecord == null)
            {
                // Fallback when the relation does not find it: the table's first row, which is the
                // imported one only if the table was empty before.
                workFlowRecord = dataSetReceiving.Tables[dataSet.WorkFlowRecords.TableName].Rows[0];
            }

            return new ErrorCode(true);
        }

        private ErrorCode TryGetWorkFlowFromRecordRow(DataRow recordRow, out DataRow workFlowRecord)
        {
            // The out value is null on every path except a relation hit, and a null record row is
            // the only failure.
            workFlowRecord = null;
            if (recordRow == null)
            {
                return new ErrorCode(false, "Could not load work flow record.  RecordRow is NULL.");
            }

            // Also adds the workflow table and both relations to the record's DataSet on first
            // use.
            workFlowRecord = GetWorkFlowRecordFromRecordRow(recordRow);
            return new ErrorCode(true);
        }

        /// <summary>
        /// creates a new row in the workflowtable and imports it in the dataset passed to the funciton with the record row
        /// </summary>
        /// <param name="recordRow"></param>
        /// <returns></returns>
        public ErrorCode CreateNewWorkFlowRecord(DataRow recordRow)
        {
            long recordID = -1;
            // A failure to read the flow record id stops creation before anything is added.
            ErrorCode errorCode = GetFlowRecordID(recordRow, out recordID);
            if (!errorCode.Success)
            {
                return errorCode;
            }
            
            // An already related workflow row is kept, so calling this twice still leaves one row.
            DataRow workFlowRow = GetWorkFlowRecordFromRecordRow(recordRow);
            if (workFlowRow != null)
            {
                return new ErrorCode(true);
            }

            DataSet dataSetReceiving = recordRow.Table.DataSet;
            WorkFlowDataSet dataSet = new WorkFlowDataSet();
            // Built through the typed table's NewWorkFlowRecordsRow in a separate WorkFlowDataSet,
            // then copied into the record's DataSet by ImportRow.
            WorkFlowDataSet.WorkFlowRecordsRow newRow = dataSet.WorkFlowRecords.NewWorkFlowRecordsRow();
            // ApplicationType fills both the creating and the current application; the subclass's
            // WorkFlowType is stamped next.
            newRow.creationApplication = (int)ApplicationType;
            newRow.currentApplication = (int)ApplicationType;
            newRow.workFlowType = WorkFlowType;
            // Temporary ids are negative: counting starts at -2 and moves down past any id already
            // in the record DataSet's workflow table. Example: with -2 and -3 present, the new row
            // gets -4. LoadWorkFlowRecord rejects negative flow record ids, so this row is reached
            // only through the relation.
            int id = -2;
            while (dataSetReceiving.Tables[dataSet.WorkFlowRecords.TableName].Compute("count( id )", "id = " + id.ToString()).ToType<int>() != 0)
            {
                id--;
            }

            newRow.id = id;
            // -1 means no level yet; SetDefaultFlowLevelID replaces any negative level.
            newRow.currentWorkFlowLevelID = -1;
            dataSet.WorkFlowRecords.AddWorkFlowRecordsRow(newRow);
            // ImportRow copies the row along with its Added state, so it is pending as new when
            // SaveWorkFlowRecord runs.
            dataSetReceiving.Tables[dataSet.WorkFlowRecords.TableName].ImportRow(newRow);

            // if the workflow record was not found in the database when it was attempted to be loaded from the database then we don't want to overwrite an entry that was made
            if (!dataSetReceiving.Tables[dataSet.WorkFlowRecords.TableName].ExtendedProperties.ContainsKey("NewWorkFlowRecord"))
            {
                dataSetReceiving.Tables[dataSet.WorkFlowRecords.TableName].ExtendedProperties["NewWorkFlowRecord"] = true;
            }

            // Writes the temporary id onto the record so the relation links the two rows.
            return UpdateFlowRecordID(recordRow, newRow.id);
        }

        /// <summary>
        /// Adds a WorkFlowRecords table and two relations to the record's DataSet where they are
        /// missing. Example: for a record table "Orders" the relations are "Orders_WorkFlowRecord"
        /// (record to workflow) and "WorkFlowRecord_Orders" (the reverse).
        /// </summary>
        private void AddWorkFlowTableAndRelationship(DataRow recordRow)
        {
            DataSet dataSet = recordRow.Table.DataSet;
            if (!dataSet.Tables.Contains(staticWorkFlowDataSet.WorkFlowRecords.TableName))
            {
                // Copy takes the static table's schema; this class adds no rows to that table, so
                // the copy starts empty here.
                dataSet.Tables.Add(staticWorkFlowDataSet.WorkFlowRecords.Copy());
            }

            DataTable workFlowTable = dataSet.Tables[staticWorkFlowDataSet.WorkFlowRecords.TableName];

            DataColumn parentColumn = GetWorkFlowRecordParentColumn(recordRow);
            DataColumn childColumn = workFlowTable.Columns[staticWorkFlowDataSet.WorkFlowRecords.idColumn.ColumnName];

            string relationName = GetWorkFlowRecordRelationName(recordRow);
            string reverseRelationName = GetReverseWorkFlowRecordRelationName(recordRow);
            if (!dataSet.Relations.Contains(relationName))
            {
                // createConstraints is false, so no unique or foreign key constraint is added and
                // either side may hold ids with no match, such as a record whose workflow row has
                // not been loaded yet.
                dataSet.Relations.Add(new DataRelation(relationName, parentColumn, childColumn, false));
            }
            if (!dataSet.Relations.Contains(reverseRelationName))
            {
                dataSet.Relations.Add(new DataRelation(reverseRelationName, childColumn, parentColumn, false));
            }
        }

        /// <summary>
        /// Returns the first child row through the record-to-workflow relation, or null when there
        /// is none.
        /// </summary>
        private DataRow GetWorkFlowRecordFromRecordRow(DataRow recordRow)
        {
            if (recordRow == null)
            {
                return null;
            }

            string relationName = GetWorkFlowRecordRelationName(recordRow);
            DataSet dataSet = recordRow.Table.DataSet;
            // Only the relation name is tested; the helper also adds the table or the reverse
            // relation if either is missing.
            if (!dataSet.Relations.Contains(relationName))
            {
                AddWorkFlowTableAndRelationship(recordRow);
            }

            DataRow[] rows = recordRow.GetChildRows(relationName);
            if (rows.Length == 0)
            {
                return null;
            }

            return rows[0];
        }

        protected string GetWorkFlowRecordRelationName(DataRow recordRow)
        {
            return recordRow.Table.TableName + "_WorkFlowRecord";
        }

        protected string GetReverseWorkFlowRecordRelationName(DataRow recordRow)
        {
            return "WorkFlowRecord_" + recordRow.Table.TableName;
        }

        /// <summary>
        /// reorders the tables so that if enforce constraints is true then there won't be any errors
        /// does not delete from the database
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="listTableOrder"></param>
        public void ReorderDatasetForAdd(DataSet dataSet, ref List<string> listTableOrder)
        {
            // Appends the known flow tables in parent-before-child order to whatever the list
            // already holds, then every other table in the DataSet's own order. Each known name is
            // added only when the DataSet has that table.
            if (dataSet.Tables.Contains("FlowGroups"))
            {
                listTableOrder.Add("FlowGroups");
            }

            if (dataSet.Tables.Contains("FlowGroupProperties"))
            {
                listTableOrder.Add("FlowGroupProperties");
            }

            if (dataSet.Tables.Contains("FlowLevels"))
            {
                listTableOrder.Add("FlowLevels");
            }

            if (dataSet.Tables.Contains("FlowLevelProperties"))
            {
                listTableOrder.Add("FlowLevelProperties");
            }

            if (dataSet.Tables.Contains("FlowLinks"))
            {
                listTableOrder.Add("FlowLinks");
            }

            if (dataSet.Tables.Contains("FlowLinkProperties"))
            {
                listTableOrder.Add("FlowLinkProperties");
            }

            if (dataSet.Tables.Contains("FlowUsers"))
            {
                listTableOrder.Add("FlowUsers");
            }

            if (dataSet.Tables.Contains("FlowDepartments"))
            {
                listTableOrder.Add("FlowDepartments");
            }

            if (dataSet.Tables.Contains("FlowDistributions"))
            {
                listTableOrder.Add("FlowDistributions");
            }

            if (dataSet.Tables.Contains("COApprovalUsers"))
            {
                listTableOrder.Add("COApprovalUsers");
            }

            if (dataSet.Tables.Contains("FlowLinksUserFieldValues"))
            {
                listTableOrder.Add("FlowLinksUserFieldValues");
            }

            // if there are any other tables, then add them at the end
            for (int i = 0; i < dataSet.Tables.Count; i++)
            {
                // Tables named above, and any names the caller already put in the list, are
                // skipped, so this loop adds no name twice.
                DataTable table = dataSet.Tables[i];
                if (!listTableOrder.Contains(table.TableName))
                {
                    listTableOrder.Add(table.TableName);
                }
            }
        }

        public WorkFlowDataSet LoadWorkFlowDataSet(ApplicationDatabaseSettings dbSettings)
        {
            // Without connection settings an empty WorkFlowDataSet is returned instead of an
            // error.
            DatabaseConnectionInformation dbInfo = ExternalApplicationObjects.GetConnectionInfo(dbSettings, ApplicationType);
            if (dbInfo == null)
            {
                return new WorkFlowDataSet();
            }

            using (LorreviaConnection connection = DataToolsInterface.CreationNewConnection(dbInfo))
            {
                connection.Open();
                return LoadWorkFlowDataSet(connection, null);
            }
        }

        /// <summary>
        /// if the database is not setup yet this function will fail
        /// </summary>
        /// <returns></returns>
        public WorkFlowDataSet LoadWorkFlowDataSet(LorreviaConnection connection, IDbTransaction transaction)
        {
            WorkFlowDataSet dataSet = new WorkFlowDataSet();
            // The hook runs on the empty dataset before the query is built, so it can change the
            // tables or columns the Fill will target.
            ModifyDataSetBeforeLoad(dataSet);
            LorreviaProvider provider = connection.Provider;

            // Every filtered select restricts on the joined FlowGroups.workFlowType, so child rows
            // come only from groups of this WorkFlowType; combined with this WHERE, the LEFT JOIN
            // drops rows that have no group.
            string whereCommand = provider.DelimitEqual("FlowGroups", "workFlowType", WorkFlowType);

            // The statements are joined by semicolons into one batch, and their order must match
            // the table mappings added below.
            string selectCommand = "SELECT DISTINCT " + dataSet.FlowGroups.TableName + ".* FROM " + dataSet.FlowGroups.TableName +
                                            " WHERE " + whereCommand;

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowGroupProperties.TableName + ".* FROM " + dataSet.FlowGroupProperties.TableName +
                " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowGroupProperties.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowLevels.TableName + ".* FROM " + dataSet.FlowLevels.TableName +
                            " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowLevels.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowLevelProperties.TableName + ".* FROM " + dataSet.FlowLevelProperties.TableName +
                " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowLevelProperties.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowLinks.TableName + ".* FROM " + dataSet.FlowLinks.TableName +
                            " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowLinks.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowLinkProperties.TableName + ".* FROM " + dataSet.FlowLinkProperties.TableName +
                " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowLinkProperties.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            // users
            selectCommand += ";SELECT DISTINCT " + dataSet.FlowUsers.TableName + ".* FROM " + dataSet.FlowUsers.TableName +
                            " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowUsers.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand + " ORDER BY " + provider.DelimitColumn(dataSet.FlowUsers.TableName, dataSet.FlowUsers.userNameColumn.ColumnName) + " ASC ";

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowDepartments.TableName + ".* FROM " + dataSet.FlowDepartments.TableName +
                            " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowDepartments.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowLinksUserFieldValues.TableName + ".* FROM " + dataSet.FlowLinksUserFieldValues.TableName +
                " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowLinksUserFieldValues.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            selectCommand += ";SELECT DISTINCT " + dataSet.FlowDistributions.TableName + ".* FROM " + dataSet.FlowDistributions.TableName +
                " LEFT JOIN FlowGroups ON " + provider.DelimitEqual("FlowGroups", "id", dataSet.FlowDistributions.TableName, "flowGroupID") +
                                           " WHERE " + whereCommand;

            // Without UseWorkFlowType the filtered batch is discarded and replaced by plain
            // selects of all rows in the same table order, with no DISTINCT and no ordering of
            // FlowUsers.
            if (!UseWorkFlowType)
            {
                selectCommand = "SELECT " + dataSet.FlowGroups.TableName + ".* FROM " + dataSet.FlowGroups.TableName;
                selectCommand += ";SELECT " + dataSet.FlowGroupProperties.TableName + ".* FROM " + dataSet.FlowGroupProperties.TableName;
                selectCommand += ";SELECT " + dataSet.FlowLevels.TableName + ".* FROM " + dataSet.FlowLevels.TableName;
                selectCommand += ";SELECT " + dataSet.FlowLevelProperties.TableName + ".* FROM " + dataSet.FlowLevelProperties.TableName;
                selectCommand += ";SELECT " + dataSet.FlowLinks.TableName + ".* FROM " + dataSet.FlowLinks.TableName;
                selectCommand += ";SELECT " + dataSet.FlowLinkProperties.TableName + ".* FROM " + dataSet.FlowLinkProperties.TableName;
                selectCommand += ";SELECT " + dataSet.FlowUsers.TableName + ".* FROM " + dataSet.FlowUsers.TableName;
                selectCommand += ";SELECT " + dataSet.FlowDepartments.TableName + ".* FROM " + dataSet.FlowDepartments.TableName;
                selectCommand += ";SELECT " + dataSet.FlowLinksUserFieldValues.TableName + ".* FROM " + dataSet.FlowLinksUserFieldValues.TableName;
                selectCommand += ";SELECT " + dataSet.FlowDistributions.TableName + ".* FROM " + dataSet.FlowDistributions.TableName;
            }

            LorreviaDataAdapter adapter = new LorreviaDataAdapter(connection.DBType, selectCommand, connection);
            adapter.TableMappings.Add("Table", dataSet.FlowGroups.TableName);
            // Result sets arrive named Table, Table1, Table2 and so on; each mapping takes the
            // current count as its suffix, so the second mapping gets Table1 and the tenth gets
            // Table9.
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowGroupProperties.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLevels.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLevelProperties.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLinks.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLinkProperties.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowUsers.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowDepartments.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLinksUserFieldValues.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowDistributions.TableName);

            // Subclasses can change the batch and its mappings here; any statements they add need
            // matching mappings.
            ModifyLoadWorkFlowDataSetQuery(ref selectCommand, ref adapter);

            try
            {
                // Constraints are off during Fill, because child tables can arrive before their
                // parents. They are switched back on afterwards, which checks every relation at
                // once. If the fill or that check fails, the catch turns them on again and the
                // error reaches the caller.
                dataSet.EnforceConstraints = false;
                adapter.SelectCommand.CommandText = selectCommand;
                adapter.SelectCommand.Transaction = transaction;
                adapter.Fill(dataSet);
                dataSet.EnforceConstraints = true;
            }
            catch (Exception)
            {
                // The loop only visits rows that carry a RowError while a debugger is attached and
                // changes nothing; the exception is rethrown below in either case.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    foreach (DataTable table in dataSet.Tables)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            if (!string.IsNullOrEmpty(row.RowError))
                            {
                                // for debugging
                            }
                        }
                    }
                }

                dataSet.EnforceConstraints = true;
                throw;
            }

            // Runs only after a successful fill with constraints back on.
            ModifyDataSetAfterLoad(dataSet);

            return dataSet;
        }

        public WorkFlowDataSet.WorkFlowHistoryDataTable LoadWorkFlowHistoryTable(long associatedRecordID)
        {
            // Without connection settings an empty history table is returned.
            DatabaseConnectionInformation dbInfo = ExternalApplicationObjects.GetConnectionInfo(DBSettings, ApplicationType);
            if (dbInfo == null)
            {
                WorkFlowDataSet tempDataSet = new WorkFlowDataSet();
                return tempDataSet.WorkFlowHistory;
            }

            using (LorreviaConnection connection = DataToolsInterface.CreationNewConnection(dbInfo))
            {
                connection.Open();
                return LoadWorkFlowHistoryTable(associatedRecordID, connection, null);
            }
        }

        public WorkFlowDataSet.WorkFlowHistoryDataTable LoadWorkFlowHistoryTable(long associatedRecordID, LorreviaConnection connection, IDbTransaction transaction)
        {
            WorkFlowDataSet dataSet = new WorkFlowDataSet();
            LorreviaProvider provider = connection.Provider;
            // History is always filtered by WorkFlowType, whether or not UseWorkFlowType is set.
            string whereCommand = provider.DelimitEqual("WorkFlowHistory", "workFlowType", WorkFlowType);

            whereCommand += " AND " + provider.DelimitEqual("WorkFlowHistory", "associatedRecordID", associatedRecordID);

            // Entries come back in ascending id order.
            string selectCommand = "SELECT " + dataSet.WorkFlowHistory.TableName + ".* FROM " + dataSet.WorkFlowHistory.TableName +
                " WHERE " + whereCommand + " ORDER BY " + provider.DelimitColumn(dataSet.WorkFlowHistory.TableName, dataSet.WorkFlowHistory.idColumn.ColumnName) + " ASC";

            LorreviaDataAdapter adapter = new LorreviaDataAdapter(connection.DBType, selectCommand, connection);
            adapter.TableMappings.Add("Table", dataSet.WorkFlowHistory.TableName);

            // Unlike LoadWorkFlowDataSet, the catch below does not rethrow, so a failed load
            // returns the table as Fill left it, possibly empty.
            try
            {                
                adapter.SelectCommand.CommandText = selectCommand;
                adapter.SelectCommand.Transaction = transaction;
                adapter.Fill(dataSet);
                dataSet.EnforceConstraints = true;
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    foreach (DataTable table in dataSet.Tables)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            if (!string.IsNullOrEmpty(row.RowError))
                            {
                                // for debugging
                            }
                        }
                    }
                }

                dataSet.EnforceConstraints = true;
            }

            // The table is returned on its own but still belongs to the new WorkFlowDataSet.
            return dataSet.WorkFlowHistory;


        }

        public ErrorCode AddResetApprovalProcessHistoryEntry(DataRow recordRow, long prevLevelID, long newLevelID, int approvalLevelChangeType, User user)
        {
            // Copies the instance DataSet's WorkFlowHistory table into the record's DataSet on
            // first use.
            if (!recordRow.Table.DataSet.Tables.Contains(DataSet.WorkFlowHistory.TableName))
            {
                recordRow.Table.DataSet.Tables.Add(DataSet.WorkFlowHistory.Copy());    
            }

            // The row is created in the instance DataSet, which must be non-null; it is added only
            // once the workflow record has been found, so a failure below leaves both datasets
            // untouched.
            WorkFlowDataSet.WorkFlowHistoryRow workFlowHistoryRow = DataSet.WorkFlowHistory.NewWorkFlowHistoryRow();
            workFlowHistoryRow.fromWeb = 0;
            workFlowHistoryRow.changeType = approvalLevelChangeType;
            workFlowHistoryRow.workFlowType = WorkFlowType;
            // entryDate uses local time.
            workFlowHistoryRow.entryDate = DateTime.Now;
            workFlowHistoryRow.entryUserName = user.Username;
            workFlowHistoryRow.entryUserID = user.Id;
            workFlowHistoryRow.newApprovalLevelID = newLevelID;

            workFlowHistoryRow.currentApprovalLevelID = prevLevelID;
            workFlowHistoryRow.newApprovalLevelID = newLevelID;
            workFlowHistoryRow.notes = "The approval process has been reset due a change in the approval path caused by a change to the record.";
            workFlowHistoryRow.briefReason = string.Empty;

            DataRow workFlowRecord = null;
            // The history entry is tied to the workflow record, which is loaded from the database
            // if the record's DataSet lacks it.
            ErrorCode errorCode = LoadWorkFlowRecord(recordRow, out workFlowRecord);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            if (workFlowRecord == null)
            {
                return new ErrorCode(false, "Could not create history entry because work flow record was NULL");
            }

            // associatedRecordID holds the workflow record's id, not the record's own id;
            // LoadWorkFlowHistoryTable filters on this value.
            workFlowHistoryRow.associatedRecordID = workFlowRecord[DataSet.WorkFlowRecords.idColumn.ColumnName].ToType<long>();
            DataSet.WorkFlowHistory.AddWorkFlowHistoryRow(workFlowHistoryRow);
            // ImportRow puts a copy into the record's DataSet, and the original stays in the
            // instance DataSet's history table.
            recordRow.Table.DataSet.Tables[DataSet.WorkFlowHistory.TableName].ImportRow(workFlowHistoryRow);

            return new ErrorCode(true);
        }

        public virtual ErrorCode GetRecordsNeedingMoveToNextLevel(DatabaseConnectionInformation adminDBInfo, User user, out DataSet dataSet)
        {
            return GetRecordsNeedingMoveToNextLevel(adminDBInfo, user, out dataSet, false, false);
        }

        /// <summary>
        /// Empty hook called once the batch and its table mappings exist, just before Fill; both
        /// are passed by ref so a subclass can replace them.
        /// </summary>
        protected virtual void ModifyLoadWorkFlowDataSetQuery(ref string selectCommand, ref LorreviaDataAdapter adapter)
        { 

        }

        /// <summary>
        /// Empty hook run on the new dataset before the select batch is built.
        /// </summary>
        protected virtual void ModifyDataSetBeforeLoad(WorkFlowDataSet dataSet)
        {

        }

        /// <summary>
        /// Empty hook run after a successful fill, before the dataset is returned.
        /// </summary>
        protected virtual void ModifyDataSetAfterLoad(WorkFlowDataSet dataSet)
        {

        }

        public void AddNewWorkFlowGroup(WorkFlowDataSet dataSet, string groupName)
        {
            // The public entry always creates a non-default group; the row goes into the given
            // dataset only, and nothing is saved.
            AddNewWorkFlowGroup(dataSet, groupName, false);
        }

        private void AddNewWorkFlowGroup(WorkFlowDataSet dataSet, string groupName, bool isDefault)
        {
            WorkFlowDataSet.FlowGroupsRow newGroupRow = dataSet.FlowGroups.NewFlowGroupsRow();
            newGroupRow.groupName = groupName;
            if (isDefault)
            {
                newGroupRow.isDefaultGroup = 1;
            }
            else
            {
                newGroupRow.isDefaultGroup = 0;
            }
            dataSet.FlowGroups.AddFlowGroupsRow(newGroupRow);
        }

        /// <summary>
        /// gets the node text for the diagram
        /// </summary>
        /// <param name="flowRow"></param>
        /// <returns></returns>
        public virtual string GetLevelNameForDiagram(WorkFlowDataSet.FlowLevelsRow flowRow)
        {
            if (flowRow == null)
            {
                return string.Empty;
            }
            return flowRow.name;
        }

        /// <summary>
        /// currently it checks the database for a record with the id
        /// </summary>
        /// <param name="levelID"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public virtual bool IsLevelInUse(long levelID, out int count)
        {
            count = 0;
            // Negative ids, such as -1 for no level, are reported as not in use without a query.
            if (levelID < 0)
            {
                return false;
            }

            DatabaseConnectionInformation dbInfo = ExternalApplicationObjects.GetConnectionInfo(DBSettings, ApplicationType);
            if (dbInfo == null)
            {
                return false;
            }

            // The provider is chosen from the database type only to delimit names; the scalar call
            // below connects through dbInfo.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbInfo.DBType);
            string selectQuery = "SELECT COUNT(" + provider.DelimitColumn(staticWorkFlowDataSet.WorkFlowRecords.TableName, staticWorkFlowDataSet.WorkFlowRecords.idColumn.ColumnName) + 
                ") FROM " + staticWorkFlowDataSet.WorkFlowRecords.TableName;

            // Counts workflow records whose current level is this level; records that merely
            // passed through it are not counted.
            selectQuery += " WHERE " + provider.DelimitEqual(staticWorkFlowDataSet.WorkFlowRecords.TableName, staticWorkFlowDataSet.WorkFlowRecords.currentWorkFlowLevelIDColumn.ColumnName, levelID);

            try
            {
                // A failed query leaves count at 0, so the method then answers false.
                count = DataToolsInterface.ExecuteScalar(dbInfo, selectQuery).ToType<int>();
            }
            catch (Exception)
            {
            }

            return count > 0;
        }

        public ErrorCode CanUserMoveToNextLevel(DatabaseConnectionInformation adminDBInfo, User user)
        {
            // Uses the record's current level with the admin allowance on.
            return CanUserMoveToNextLevel(adminDBInfo, user, RequirementValues.CurrentWorkFlowLevelID);
        }

        public ErrorCode CanUserMoveToNextLevel(DatabaseConnectionInformation adminDBInfo, User user, long workFlowLevelID)
        {
            return CanUserMoveToNextLevel(adminDBInfo, user, workFlowLevelID, true);
        }

        public ErrorCode CanUserMoveToNextLevel(DatabaseConnectionInformation adminDBInfo, User user, bool letAdminsApprovalAll)
        {
            return CanUserMoveToNextLevel(adminDBInfo, user, RequirementValues.CurrentWorkFlowLevelID, letAdminsApprovalAll);
        }

        /// <summary>
        /// Virtual hook. When it returns true, a Start level can be left by the record's enterer,
        /// or by anyone if no enterer is recorded, and GetUsersToMoveToNextLevel reports the
        /// enterer as the approver.
        /// </summary>
        protected virtual bool AlwaysAllowMovingFromStartNode(WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            return true;
        }

        /// <summary>
        /// checks the user to see if they can approve the specified node
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public ErrorCode CanUserMoveToNextLevel(DatabaseConnectionInformation adminDBInfo, User user, long moveFromWorkFlowLevelID, bool letAdminsApprovalAll)
        {
            // Find flow level being moved from
            WorkFlowDataSet.FlowLevelsRow levelRow = DataSet.FlowLevels.FindByid(moveFromWorkFlowLevelID);
            // Checks run in this order, and the first decisive one wins: missing or Cancel level,
            // a group needing no approvals, the Start-level enterer, admin rights, then the user's
            // listing, departments, subclass checks and backup status.
            if (levelRow == null || levelRow.nodeCategory == (int)NodeCategory.Cancel)
            {
                return new ErrorCode(false, "Users are not allowed to move from the specified level.");
            }

            // A group marked as not requiring approvals lets any user move on from any of its
            // non-Cancel levels, End levels included.
            if (levelRow.FlowGroupsRow != null && levelRow.FlowGroupsRow.GetProperty<short>(WorkFlowDataSet.DoesNotRequireApprovalsProperty) == 1)
            {
                return new ErrorCode(true);
            }

            // On a Start level the enterer, compared without case, or anyone when no enterer is
            // known, may move on; other users fall through to the normal checks.
            if (levelRow.nodeCategory == (int)NodeCategory.Start && AlwaysAllowMovingFromStartNode(levelRow))
            {
                if (string.IsNullOrEmpty(RequirementValues.EnteredBy) || user.Username.ToLower() == RequirementValues.EnteredBy.ToLower())
                {
                    return new ErrorCode(true);
                }
            }

            // Check for permissions for the flow level
            WorkFlowDataSet.FlowUsersRow[] userRows = levelRow.GetFlowUsersRows();

            // Check for admin permissions
            if ((user.EnterpriseAdministrator && letAdminsApprovalAll) ||
                (userRows.Length == 0 && user.SecurityAccess.ContainsKey(ApplicationType) && user.SecurityAccess[ApplicationType] == SecurityAccess.AdministratorAccess))
            {
                // Admins are refused at End levels. Example: an enterprise administrator on the
                // current Step level passes; on a level that is not current, or as an application
                // administrator on an unstaffed Start level with letAdminsApprovalAll false, they
                // fall through to the listing check.
                if (levelRow.nodeCategory == (int)NodeCategory.End)
                {
                    return new ErrorCode(false, "The Level '" + levelRow.name + "' already signifies completion of the process.");
                }
                else if ((levelRow.nodeCategory != (int)NodeCategory.Start || letAdminsApprovalAll) && RequirementValues.CurrentWorkFlowLevelID == moveFromWorkFlowLevelID)
                {
                    return new ErrorCode(true);
                }
            }

            // The listing is matched by lower-cased name.
            WorkFlowDataSet.FlowUsersRow userRow = userRows.FirstOrDefault(u => u.userName.ToLower() == user.Username.ToLower());
            if (userRow == null)
            {
                return new ErrorCode(false, "The user '" + user.Username + "' does not have access to approve level '" + levelRow.name + "'.");
            }

            // Department restrictions come next, then the subclass hook, and either can refuse a
            // listed user.
            ErrorCode errorCode = UserCanMoveDepartmentToNextLevel(adminDBInfo, userRow, levelRow);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            errorCode = PerformAdditionalUserMoveToNextLevelChecks(userRow, levelRow);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            // An exact department name match with isBackupDepartment set marks the user as a
            // backup approver for this record.
            bool isBackUpDept = false;
            foreach (WorkFlowDataSet.FlowDepartmentsRow departmentRow in userRow.GetFlowDepartmentsRows())
            {
                if (departmentRow.department == RequirementValues.Department &&
                    departmentRow.isBackupDepartment == 1)
                {
                    isBackUpDept = true;
                    break;
                }
            }

            if (isBackUpDept)
            {
                // A backup approver passes only for the record's current level and only with the
                // admin allowance on, so GetHighestLevelUserCanApprove never credits them with a
                // level beyond the current one.
                if (!(RequirementValues.CurrentWorkFlowLevelID == moveFromWorkFlowLevelID && letAdminsApprovalAll))
                {
                    return new ErrorCode(false, "The user '" + user.Username + "' does not have access to approve level '" + levelRow.name + "'.");
                }
            }

            // Falls through to a default-constructed ErrorCode, the same value that GetNextLevels
            // and GetNextPreviousLevelsHelper end with.
            return new ErrorCode();
        }

        /// <summary>
        /// Empty hook; a subclass can refuse a listed user who passed the department check.
        /// </summary>
        protected virtual ErrorCode PerformAdditionalUserMoveToNextLevelChecks(WorkFlowDataSet.FlowUsersRow userRow, WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            return new ErrorCode();
        }

        public ErrorCode GetPreviousLevels(out Dictionary<long, string> dictLevels)
        {
            return GetPreviousLevels(out dictLevels, false);
        }

        /// <summary>
        /// used to find the previous level
        /// uses the current node and calls GetNextPreviousLevelsHelper
        /// </summary>
        /// <param name="dictLevels"></param>
        /// <returns></returns>
        public ErrorCode GetPreviousLevels(out Dictionary<long, string> dictLevels, bool ignoreRequirements)
        {
            // Walks parent links instead of child links.
            return GetNextPreviousLevelsHelper(out dictLevels, ignoreRequirements, true);
        }

        /// <summary>
        /// used to find the next node
        /// uses the current node and its links to child levels
        /// </summary>
        /// <param name="listLevels"></param>
        /// <returns></returns>
        public ErrorCode GetNextLevels(out List<WorkFlowDataSet.FlowLevelsRow> listLevels)
        {
            return GetNextLevels(out listLevels, false);
        }

        /// <summary>
        /// used to find the next node
        /// uses the current node and its links to child levels
        /// </summary>
        /// <param name="listLevels"></param>
        /// <returns></returns>
        public ErrorCode GetNextLevels(out List<WorkFlowDataSet.FlowLevelsRow> listLevels, bool ignoreRequirements)
        {
            // The list is created before any check, so callers never get null.
            listLevels = new List<WorkFlowDataSet.FlowLevelsRow>();

            WorkFlowDataSet.FlowLevelsRow currentLevelRow = GetCurrentLevel();
            if (currentLevelRow == null)
            {
                return new ErrorCode(false, "Unable to locate information on current level.");
            }

            // End and Cancel levels yield no next levels even if links leave them.
            if (currentLevelRow.nodeCategory == (int)NodeCategory.End)
            {
                return new ErrorCode(false, "The Level '" + currentLevelRow.name + "' already signifies completion of the process.");
            }
            else if (currentLevelRow.nodeCategory == (int)NodeCategory.Cancel)
            {
                return new ErrorCode( false, "The Level '" + currentLevelRow.name + "' already signifies cancellation of the process.");
            }

            // Only direct children through outgoing links are taken, in link order.
            WorkFlowDataSet.FlowLinksRow[] linkRows = currentLevelRow.GetFlowLinksRowsByParentFlowLevel();
            foreach (WorkFlowDataSet.FlowLinksRow linkRow in linkRows)
            {
                // With ignoreRequirements every linked child is listed, whatever the record holds.
                if (ignoreRequirements || RecordMeetsLinkRequirements(linkRow))
                {
                    WorkFlowDataSet.FlowLevelsRow levelParentRow = linkRow.FlowLevelsRowByChildFlowLevel;
                    listLevels.Add(levelParentRow);
                }
            }

            return new ErrorCode();
        }

        public ErrorCode GetAllNextLevels(out Dictionary<long, string> dictLevels, bool ignoreRequirements)
        {
            return GetNextPreviousLevelsHelper(out dictLevels, ignoreRequirements, false);
        }

        private ErrorCode GetNextPreviousLevelsHelper(out Dictionary<long, string> dictLevels, bool ignoreRequirements, bool isPreviousLevels)
        {
            // The dictionary is created first, so callers never get null.
            dictLevels = new Dictionary<long, string>();
            
            WorkFlowDataSet.FlowLevelsRow currentLevelRow = GetCurrentLevel();
            if (currentLevelRow == null)
            {
                return new ErrorCode(false, "Unable to locate information on current level.");
            }

            List<LevelInfo> listLevels = new List<LevelInfo>();
            // A depth-first walk from the current level at depth 0 records each level once, at the
            // depth where it was first reached. Example: with links C→A, A→B and C→B, and C→A
            // listed first, B is recorded at depth 2 through A, and the direct link is then
            // skipped.
            AddParentsOrChildrenToList(isPreviousLevels, currentLevelRow, listLevels, 0, ignoreRequirements);

            int maxDepth = 0;
            if (listLevels.Count > 0)
            {
                maxDepth = listLevels.Max(l => l.Depth);
            }

            // Rebuilds the result depth by depth, so callers enumerate the nearest levels first;
            // within one depth the walk's order is kept.
            for (int depth = 0; depth <= maxDepth; depth++)
            {
                // The current level at depth 0 is left out.
                IEnumerable<LevelInfo> currentLevels = listLevels.Where(l => (l.Depth == depth && l.Id != RequirementValues.CurrentWorkFlowLevelID));
                foreach (LevelInfo levelInfo in currentLevels)
                {
                    dictLevels.Add(levelInfo.Id, levelInfo.Name);
                }
            }

            return new ErrorCode();
        }

        private void AddParentsOrChildrenToList(bool getParent, WorkFlowDataSet.FlowLevelsRow levelRow, List<LevelInfo> listLevels, int currentDepth, bool ignoreRequirements)
        {
            // An already listed level stops the recursion, which guards against cycles and keeps
            // the first depth found.
            if (listLevels.Count(l => l.Id == levelRow.id) > 0)
            {
                return;
            }

            listLevels.Add(new LevelInfo(levelRow.id, currentDepth, levelRow.name));
            currentDepth++;

            WorkFlowDataSet.FlowLinksRow[] linkRows = null;
            if (getParent)
            {
                linkRows = levelRow.GetFlowLinksRowsByChildFlowLevel();
            }
            else
            {
                linkRows = levelRow.GetFlowLinksRowsByParentFlowLevel();
            }

            foreach (WorkFlowDataSet.FlowLinksRow linkRow in linkRows)
            {
                if (ignoreRequirements || RecordMeetsLinkRequirements(linkRow))
                {
                    WorkFlowDataSet.FlowLevelsRow levelParentRow = null;
                    if (getParent)
                    {
                        levelParentRow = linkRow.FlowLevelsRowByParentFlowLevel;
                        // Going backwards, a parent of a different node type is skipped unless
                        // requirements are ignored or WhenGettingPreviousLevelsIgnoreNodeType is
                        // set; the forward walk has no such rule.
                        if (!ignoreRequirements && !WhenGettingPreviousLevelsIgnoreNodeType && levelParentRow.nodeType != levelRow.nodeType)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        levelParentRow = linkRow.FlowLevelsRowByChildFlowLevel;
                    }

                    AddParentsOrChildrenToList(getParent, levelParentRow, listLevels, currentDepth, ignoreRequirements);
                }
            }
        }

        /// <summary>
        /// Holds one level found by the walk together with the depth at which it was first reached.
        /// </summary>
        internal class LevelInfo
        {
            public long Id { get; private set; }
            public Int32 Depth { get; private set; }
            public string Name { get; private set; }

            public LevelInfo(long id, Int32 depth, string name)
            {
                Id = id;
                Depth = depth;
                Name = name;
            }
        }

        /// <summary>
        /// One candidate approver as returned by GetUsersToMoveToNextLevel; UserName may be the All
        /// Admin Users placeholder, and Email may be empty.
        /// </summary>
        public class UserInfo
        {
            public string UserName { get; set; }
            public string Email { get; set; }
            public bool IsBackupApprover { get; set; }
            public long UserID { get; set; }
            /// <summary>
            /// Short form for entries without a known user row: not a backup approver, with UserID
            /// -1.
            /// </summary>
            public UserInfo(string userName, string email) : this(userName, email, false, -1) {}

            public UserInfo(string userName, string email, bool isBackupApprover, long userID)
            {
                UserName = userName;
                Email = email;
                IsBackupApprover = isBackupApprover;
                UserID = userID;
            }
        }

        /// <summary>
        /// Values are stored as ints in FlowLevels.nodeCategory and compared after a cast.
        /// </summary>
        public enum NodeCategory
        {
            Start = 0,
            End = 1,
            Cancel = 2,
            Step = 3,
            // The names the setup screens use for the same values: the first level, the
            // denied/cancelled level and an ordinary level.
            Action = Start,
            AdditionalInfo = Cancel,
            Null = Step
        }

        public enum WorkFlowEmailOptions
        {
            DontSendEmails = 0,
            SendWhenStatusChanged = 1,
            SendInBatch = 2,
        }
    }
}
