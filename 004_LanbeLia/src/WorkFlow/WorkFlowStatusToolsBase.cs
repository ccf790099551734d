/*
 * Moves one workflow record between approval levels: forward to a following level, back to an
 * earlier level, or to cancellation, along with the permission checks and dialogs around each
 * move. Subclasses supply the record-specific parts through the abstract members: loading the row,
 * building the workflow tools, and building the status-change tools that write the move. The
 * record row and the workflow tools are loaded on first use and cached in fields shared by every
 * method. Each move runs in a transaction on a connection built from dbSettings and appType.
 * Errors go to a dialog or, when DontShowErrors is set, into the EmailErrors and NonEmailErrors
 * accumulators.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.SqlDataToolsWrapper;
using MelveTor.WorkFlow;

namespace LanbeLia.WorkFlow
{
    /// <summary>
    /// Holds the record either as an already loaded row or as an ID plus an optional record type
    /// that RecordRow resolves on first read; subclasses decide how each kind of record is loaded
    /// and changed.
    /// </summary>
    public abstract class WorkFlowStatusToolsBase
    {
        /// <summary>
        /// Approval and denial return false at once when this is null, and every connection created
        /// here is built from it together with appType.
        /// </summary>
        protected ApplicationDatabaseSettings dbSettings;
        protected ApplicationType appType;
        /// <summary>
        /// Used only for the lazy load; the row-based constructor leaves recordID at 0 and
        /// recordType null.
        /// </summary>
        protected long recordID;
        protected int? recordType;
        private bool _DontShowErrors;
        /// <summary>
        /// Public cache behind RecordRow; once it holds a row, RecordRow returns that row and never
        /// loads.
        /// </summary>
        public DataRow _RecordRow;
        private WorkFlowTools _WorkFlowTools;
        private bool _ForceSendEmailInBatch;

        /// <summary>
        /// When true, DisplayErrorOrAddToErrorList merges errors into EmailErrors or NonEmailErrors
        /// instead of showing them, so callers can read them afterwards.
        /// </summary>
        public bool DontShowErrors { get { return _DontShowErrors; } set { if (_DontShowErrors == value) return; _DontShowErrors = value; } }
        /// <summary>
        /// Starts as the ErrorCode(true) built by the field initializer; email failures reported by
        /// the status-change tools are combined into it while DontShowErrors is true.
        /// </summary>
        public ErrorCode EmailErrors { get { return _EmailErrors; } set { if (ReferenceEquals(_EmailErrors, value)) return; _EmailErrors = value; } }
        public ErrorCode NonEmailErrors { get { return _NonEmailErrors; } set { if (ReferenceEquals(_NonEmailErrors, value)) return; _NonEmailErrors = value; } }
        /// <summary>
        /// On each read, while the cached row is null, asks the subclass LoadRecordRow to fill it
        /// over a connection built from dbSettings and appType; the bool that LoadRecordRow returns
        /// is not used, so a failed load is tried again on the next read.
        /// </summary>
        public DataRow RecordRow
        {
            get
            {
                if (_RecordRow == null)
                {
                    var dbInfo = ExternalApplicationObjects.GetConnectionInfo(dbSettings, appType);
                    LoadRecordRow(recordID, recordType, dbInfo, out _RecordRow);
                }

                return _RecordRow;
            }
        }
        /// <summary>
        /// Built on first read by the subclass GetWorkFlowTools and cached; the protected setter
        /// lets methods here swap the instance, as DenyRecordWithOptionsPrompt does before every
        /// denial.
        /// </summary>
        public WorkFlowTools WorkFlowTools
        {
            get { if (_WorkFlowTools == null)_WorkFlowTools = GetWorkFlowTools(); return _WorkFlowTools; }
            protected set { _WorkFlowTools = value; }
        }
        /// <summary>
        /// Reuses the workflow tools' data-tools object when there is one, otherwise a fresh
        /// DataToolsWrapper; every connection in the approve and deny paths is created through
        /// this.
        /// </summary>
        public IDataTools DataToolsInterface
        {
            get
            {
                if (WorkFlowTools == null)
                    return new DataToolsWrapper();

                return WorkFlowTools.DataToolsInterface;
            }
        }
        /// <summary>
        /// Copied into the settings of every status-change tools object built here, for approval,
        /// cancellation and return to a previous level.
        /// </summary>
        public bool ForceSendEmailInBatch { get { return _ForceSendEmailInBatch; } set { if (_ForceSendEmailInBatch == value) return; _ForceSendEmailInBatch = value; } }

        /// <summary>
        /// Created with the instance so CombineErrorCode has a target from the start.
        /// </summary>
        private ErrorCode _EmailErrors = new ErrorCode(true);
        private ErrorCode _NonEmailErrors = new ErrorCode(true);

        /// <summary>
        /// Use if the Record Row is known and it is required Status tools
        /// </summary>
        /// <param name="recordRow"></param>
        /// <param name="dbSettings"></param>
        /// <param name="appType"></param>
        public WorkFlowStatusToolsBase(DataRow recordRow, ApplicationDatabaseSettings dbSettings, ApplicationType appType)
        {
            // If recordRow is null, RecordRow will later try to load with recordID 0 and no record
            // type.
            this.dbSettings = dbSettings;
            this.appType = appType;

            _RecordRow = recordRow;
        }

        /// <summary>
        /// use if the record row is unknown but WF Tools are required
        /// </summary>
        /// <param name="recordID"></param>
        /// <param name="dbSettings"></param>
        /// <param name="appType"></param>
        public WorkFlowStatusToolsBase(long recordID, ApplicationDatabaseSettings dbSettings, ApplicationType appType)
            : this(recordID, null, dbSettings, appType)
        {
        }

        /// <summary>
        /// Leaves _RecordRow null, so the first RecordRow read loads the row from recordID and
        /// recordType.
        /// </summary>
        public WorkFlowStatusToolsBase(long recordID, int? recordType, ApplicationDatabaseSettings dbSettings, ApplicationType appType)
        {
            this.dbSettings = dbSettings;
            this.appType = appType;
            this.recordID = recordID;
            this.recordType = recordType;
        }

        /// <summary>
        /// Moves the record forward one approval step. It resolves the current level, runs the
        /// subclass checks, finds the candidate next levels, and lets the user choose one (or, when
        /// silent, takes the first). It then writes the move in a transaction. newApprovalID
        /// receives the level reported by the status tools and is left unchanged on every false
        /// return.
        /// </summary>
        public bool ClickedApproveRecord(ref long? newApprovalID, bool silent)
        {
            if (dbSettings == null)
                return false;

            if (WorkFlowTools == null)
                WorkFlowTools = GetWorkFlowTools();

            var recordDescription = GetRecordDescription();
            var error = new ErrorCode();

            long flowLevelID;
            // An ID that has no matching FlowLevels row is handled just below by the fallback to
            // the category-0 level.
            error = WorkFlowTools.GetCurrentFlowLevelID(RecordRow, out flowLevelID);

            var currentLevel = WorkFlowTools.DataSet.FlowLevels.FindByid(flowLevelID);
            
            // Example: the record sits at level 12 in flow group 3, but
            // GetGroupForCurrentRequirements now returns group 5; the record is treated as if it
            // were at the level returned for node category 0.
            if (currentLevel == null)
            {
                flowLevelID = WorkFlowTools.GetFlowLevelIDForNodeCategory(0);
                currentLevel = WorkFlowTools.DataSet.FlowLevels.FindByid(flowLevelID);
            }
            else
            {
                var groupRow = WorkFlowTools.GetGroupForCurrentRequirements();
                if (groupRow.id != currentLevel.flowGroupID)
                {
                    flowLevelID = WorkFlowTools.GetFlowLevelIDForNodeCategory(0);
                    currentLevel = WorkFlowTools.DataSet.FlowLevels.FindByid(flowLevelID);
                }
            }

            // The subclass hooks run in this order: level checks, next-level search, pre-approve
            // work. Any false stops approval before a connection is opened.
            if (!CheckCurrentLevelProperties(currentLevel, silent))
                return false;

            List<WorkFlowDataSet.FlowLevelsRow> listLevels;
            // GetNextApprovalLevel may pass through single next levels the user may enter, so
            // listLevels can lie several steps beyond flowLevelID.
            var success = GetNextApprovalLevel(silent, flowLevelID, out listLevels);
            if (!success)
                return false;

            if (!DoPreApproveWork(currentLevel, silent, listLevels))
                return false;

            WorkFlowApprovalOptionsForm.Options approvalOptions = null;
            // Interactive mode lets the user choose the level, reason and notes. Silent mode takes
            // the first candidate with no reason or notes; an empty list leaves NextLevelID at
            // whatever Options sets it to.
            if (!silent)
            {
                if (!GetApprovalOptions(currentLevel, listLevels, out approvalOptions))
                    return false;
            }
            else
            {
                approvalOptions = new WorkFlowApprovalOptionsForm.Options();
                if (listLevels.Count > 0)
                    approvalOptions.NextLevelID = listLevels[0].id;
            }

            var dbInfo = ExternalApplicationObjects.GetConnectionInfo(dbSettings, appType);

            using (var connectionOld = DataToolsInterface.CreationNewConnection(dbInfo))
            {
                connectionOld.Open();

                // The status tools write through this connection and transaction, so nothing they
                // change is kept unless Commit runs.
                var transaction = connectionOld.BeginTransaction();

                var statusTools = GetWorkFlowStatusChangeTools(connectionOld, transaction);
                statusTools.Settings.RecordRow = RecordRow;
                statusTools.Settings.NewFlowLevelID = approvalOptions.NextLevelID;
                statusTools.Settings.Reason = approvalOptions.BriefReason;
                statusTools.Settings.Notes = approvalOptions.Notes;
                statusTools.Settings.ForceSendEmailInBatch = this.ForceSendEmailInBatch;

                // Runs after the common settings are filled in, so a subclass can add to them or
                // replace them.
                SetApprovalAdditionalOptions(approvalOptions, statusTools);

                var error2 = statusTools.SendRecordToNextLevel();

                // On failure the transaction is rolled back. The error is shown or collected only
                // when the call is interactive and the error has a message, so silent failures are
                // not recorded even with DontShowErrors set.
                if (!error2.Success)
                {
                    if (transaction != null) transaction.Rollback();

                    if (!silent && !String.IsNullOrEmpty(error2.Message))
                        DisplayErrorOrAddToErrorList(error2, false);

                    return false;
                }

                // Set before Commit, from the status tools' output rather than from the level
                // requested.
                newApprovalID = statusTools.Output.NewFlowLevelID;

                if (transaction != null) transaction.Commit();

                // Email failures are reported after Commit; they neither undo the move nor change
                // the true result.
                if (statusTools.Output.EmailErrors != null && !statusTools.Output.EmailErrors.Success)
                    DisplayErrorOrAddToErrorList(statusTools.Output.EmailErrors, true);
            }

            return true;
        }

        /// <summary>
        /// Cancels the record on a connection and transaction owned by the caller, so committing or
        /// rolling back is left to the caller. The returned ErrorCode is the cancel result; email
        /// failures are only shown or collected. This method makes no permission check of its own.
        /// </summary>
        public ErrorCode DenyRecord(LorreviaConnection connection, IDbTransaction transaction,string briefReason, string notes)
        {
            var statusTools = GetWorkFlowStatusChangeTools(connection, transaction);
            statusTools.Settings.RecordRow = RecordRow;
            statusTools.Settings.Reason = briefReason;
            statusTools.Settings.Notes = notes;
            statusTools.Settings.ForceSendEmailInBatch = this.ForceSendEmailInBatch;
            
            var error2 = statusTools.SendRecordToCanceledLevel();

            if (statusTools.Output.EmailErrors != null && !statusTools.Output.EmailErrors.Success)
                DisplayErrorOrAddToErrorList(statusTools.Output.EmailErrors, true);

            return error2;
        }
	    /// <summary>
	    /// Available user options are
	    /// 1. Previous level - Denys record and returns it to the selected previous level
	    /// 2. Cancel - Denys record and terminates workflow
	    /// </summary>
	    /// <param name="denied">out parameter returns true if a denial occurs</param>
	    /// <returns>false if there is some failure to deny record, appropriate error window should be shown</returns>
        public bool DenyRecordWithOptionsPrompt(ref long? newApprovalID, out bool denied)
        {
            // Runs in this order: subclass veto, fresh workflow tools, previous-level list,
            // permission check, then the denial form. The permission check may limit the form to
            // cancellation. denied and newApprovalID are set only by ProcessDenialOptions, so
            // every earlier false leaves denied false and newApprovalID unchanged.
            denied = false;

            if (dbSettings == null)
                return false;

            if (!CanRecordBeDenied())
            {
                return false;
            }
           
            // Replaces any cached tools with a new instance from the subclass before the previous
            // levels are read.
            WorkFlowTools = GetWorkFlowTools();

            Dictionary<long, string> levels;
            // levels feeds the denial form; an empty dictionary makes the form offer only
            // cancellation, as GetDenialOptionsForm shows.
            WorkFlowTools.GetPreviousLevels(out levels, false);

            var onlyAllowCancellation = false;
            // showMessage true and forEdit false select the deny form of the check, with the
            // refusal dialog shown to the user.
            if (!CanUserEditOrDenyRecord(out onlyAllowCancellation, true,false))
                return false;

            // The connection comes from the dbSettings passed to the constructor, the same
            // settings used to load the record and to approve it.
            var dbInfo = ExternalApplicationObjects.GetConnectionInfo(dbSettings, appType);
            
            using (var denialForm = GetDenialOptionsForm(levels, onlyAllowCancellation))
            {
                // Any result other than OK abandons the denial and returns false.
                var dialogResult = denialForm.ShowDialog();
                if (dialogResult != DialogResult.OK)
                    return false;

                var denyOptions = GetDenialOptionsFromForm(denialForm);

                // ProcessDenialOptions asks for confirmation and does the database work; false
                // there means the user backed out or the change failed.
                bool success = ProcessDenialOptions(dbInfo, denialForm, denyOptions, out newApprovalID, out denied);
	            if (!success)
	            {
		            return false;
	            }
            }
	        return true;
        }

        

        /// <summary>
        /// Checks whether the current user may edit or deny the record, based on the workflow levels and their users.
        /// </summary>
        /// <param name="onlyAllowCancellation"></param>
        /// <param name="showMessage">show users who can deny this record</param>
        /// <returns></returns>
        public bool CanUserEditOrDenyRecord(out bool onlyAllowCancellation, bool showMessage, bool forEdit)
        {
            // Grants access on the first rule that matches, in this order: already approved (edit
            // only), subclass permission to deny every record (deny only), CanApproveAnyRecord,
            // the record's own user when the record has no level row, users of the current level,
            // and users of the nearest previous level. Along the way it gathers the names of users
            // who could act; the edit refusal message lists them.
            if (WorkFlowTools == null)
                WorkFlowTools = GetWorkFlowTools();

            var peopleAllowedToDenyRecord = new List<string>();
            // Both messages are built up front. Only the edit branch at the end uses them, and
            // denialMessage takes the place of the name list when nobody qualifies.
            var denialMessage = "Because of the current stage in the approval process this " + WorkFlowTools.GetRecordTypeDescription(RecordRow) +
                    " may only be modified by an administrator.";
            var canDenyRecordMessage = "Because of the current stage in the approval process this " + WorkFlowTools.GetRecordTypeDescription(RecordRow) + " may only be modified by the following users:";

            // Set true only in the no-level-row branch for the record's own user, which tells the
            // denial form to offer cancellation alone.
            onlyAllowCancellation = false;

            if (forEdit && IsRecordAlreadyApproved())
                return true;

            if (!forEdit && CheckPermissionToDenyAllRecords())
                return true;

	        if (CanApproveAnyRecord())
	        {
		        return true;
	        }

			// checks if the record is in an unsubmitted state
			long recordLevelID;
	        // A failed lookup is shown or collected, and access is refused.
	        var error = WorkFlowTools.GetCurrentFlowLevelID(RecordRow, out recordLevelID);
	        if (!error.Success)
	        {
		        DisplayErrorOrAddToErrorList(error, false);
		        return false;
	        }
	        // A null row means the record's level ID matches no FlowLevels row; the branches below
	        // treat that as the preliminary stage.
	        var levelRow = WorkFlowTools.DataSet.FlowLevels.FindByid(recordLevelID);
	        
	        var username = GetUsernameForRecord();
	        
	        // Example: user A has a record with no level row. User B gets true for an edit but
	        // false, with a message, for a denial. User A reaches the next branch and may deny,
	        // with cancellation only. Names are compared case-insensitively.
	        if (levelRow == null && username.ToLower() != ApplicationGlobal.User.Username.ToLower())
	        {
				//If this worklow is still in preliminary stage, there is no access to deny for anyone other than the creator of the workflow
		        if (forEdit)
		        {
			        return true;
		        }

		        if (showMessage)
		        {
			        BMessageBox.ShowError("You do not have security access to deny this " +
			                              WorkFlowTools.GetRecordTypeDescription(RecordRow).ToLower() + ".");
		        }
		        return false;
	        }
	        else if (levelRow == null)
	        {
		        onlyAllowCancellation = true;
		        return true;
	        }
	        
	        // checks other records
            var flowUsers = levelRow.GetFlowUsersRows();
            // Administrator rights are looked up for the application type the workflow tools
            // report, so they apply per application.
            var isAdministrator = ApplicationGlobal.User.SecurityAccess[WorkFlowTools.ApplicationType] == MelveTor.Security.User.SecurityAccess.AdministratorAccess;

            //Has no flow users but has security access to workflow form
            if (flowUsers.Length == 0 & isAdministrator)
                return true;

            //Has Specific users that match with the flow level
            foreach (var user in flowUsers)
            {
                // Department rows for this flow user with isForGroup 0, selected by putting the
                // numeric id into a DataTable.Select filter.
                var departments = WorkFlowTools.DataSet.FlowDepartments.Select("flowUserID = " + user.id + " and isForGroup = 0") as WorkFlowDataSet.FlowDepartmentsRow[]; 

                // A user matches by ID or by case-insensitive user name. A match qualifies when it
                // is marked for all departments, has no department rows, or lists the department
                // of the current requirements.
                if (user.userID == ApplicationGlobal.User.Id || user.userName.ToLower() == ApplicationGlobal.User.Username.ToLower())
                {
                    if (user.allDepartments == 1 || departments.Length == 0)
                        return true;

                    foreach (var row in departments)
                    {
                        if (WorkFlowTools.RequirementValues.Department == row.department)
                        {
                            return true;
                        }
                    }
                }
                // Users who do not match are still gathered, under the same department rule, for
                // the refusal message; Contains keeps names from repeating.
                if (!peopleAllowedToDenyRecord.Contains(user.userName))
                {
                    if (user.allDepartments == 1 || departments.Length == 0)
                        peopleAllowedToDenyRecord.Add(user.userName);
                    else
                    {
                        foreach (var row in departments)
                        {
                            if (WorkFlowTools.RequirementValues.Department == row.department)
                            {
                                peopleAllowedToDenyRecord.Add(user.userName);
                                break;
                            }
                        }
                    }
                }
            }

            // Previous levels are consulted only when the current level granted nothing.
            error = new ErrorCode(true);
            Dictionary<long, string> dictLevels;
            error = WorkFlowTools.GetPreviousLevels(out dictLevels, false);

            if (error.Success)
            {
                // Only the first previous level, in dictionary order, that exists in FlowLevels is
                // examined, because the break at the end of its block ends the loop.
                foreach (var level in dictLevels)
                {
                    var previousLevelRow = WorkFlowTools.DataSet.FlowLevels.FindByid(level.Key);

                    //The first level is always allowed to edit the entire record
                    if (previousLevelRow != null)
                    {
                        if (forEdit)
                        {
                            // For an edit, a Start-category previous level grants access to
                            // everyone. For a denial it does so only when the requirements'
                            // EnteredBy is the current user.
                            if (previousLevelRow.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (previousLevelRow.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start &&
                                    WorkFlowTools.RequirementValues.EnteredBy.ToLower() == ApplicationGlobal.User.Username.ToLower())
                            {
                                return true;
                            }
                        }

                        // The previous level's users face the same rules as the current level's:
                        // an administrator is granted when the level has no users, and each user
                        // is judged by the same department rule.
                        var previousLevelUsers = previousLevelRow.GetFlowUsersRows();

                        //Has no flow users but has security access to workflow form
                        if (previousLevelUsers.Length == 0 & isAdministrator)
                            return true;

                        foreach (var user in previousLevelUsers)
                        {
                            var depts = WorkFlowTools.DataSet.FlowDepartments.Select("flowUserID = " + user.id + " and isForGroup = 0") as WorkFlowDataSet.FlowDepartmentsRow[];
                            if (user.userID == ApplicationGlobal.User.Id || user.userName.ToLower() == ApplicationGlobal.User.Username.ToLower())
                            {
                                if (user.allDepartments == 1 || depts.Length == 0)
                                    return true;

                                foreach (var row in depts)
                                {
                                    if (WorkFlowTools.RequirementValues.Department == row.department)
                                    {
                                        return true;
                                    }
                                }
                            }
                            if (!peopleAllowedToDenyRecord.Contains(user.userName))
                            {
                                if (user.allDepartments == 1 || depts.Length == 0)
                                    peopleAllowedToDenyRecord.Add(user.userName);
                                else
                                {
                                    foreach (var row in depts)
                                    {
                                        if (WorkFlowTools.RequirementValues.Department == row.department)
                                        {
                                            peopleAllowedToDenyRecord.Add(user.userName);
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                        break;
                    }
                }

                //Allows the person who created the record the ability to delete it if it is not approved yet even if he doesn't have access to it
                if (dictLevels.Keys.Count == 0 && levelRow.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start)
                {
                    // levelRow is non-null here, because both null cases returned earlier. With no
                    // previous levels and a Start-category current level, the record's user may
                    // act; anyone else sees that user's name added to the list.
                    if (ApplicationGlobal.User.Username.ToLower() == username.ToLower())
                    {
                        return true;
                    }
                    peopleAllowedToDenyRecord.Add(username);
                }
            }

            // The name list is shown only for edits. A refused denial always gets the plain access
            // message, whatever names were gathered.
            if (showMessage)
            {
                if (forEdit)
                {
                    if (peopleAllowedToDenyRecord.Count == 0)
                    {
                        canDenyRecordMessage = denialMessage;
                    }
                    else
                    {
                        // Example: names A and B give the base text, a newline, then "A, B".
                        canDenyRecordMessage += "\n";
                        var firstRun = true;
                        foreach (var str in peopleAllowedToDenyRecord)
                        {
                            if (!firstRun)
                            {
                                canDenyRecordMessage += ", ";
                            }
                            canDenyRecordMessage += str;
                            firstRun = false;
                        }
                    }
                    BMessageBox.ShowError(canDenyRecordMessage);
                }
                else
                {
                    BMessageBox.ShowError("You do not have security access to deny this " +
                                      WorkFlowTools.GetRecordTypeDescription(RecordRow).ToLower() + ".");
                }
            }

            return false;
        }

        /// <summary>
        /// Example: type description Order and identifying name 1001 give Order '1001'.
        /// </summary>
        protected string GetRecordDescription()
        {
            return WorkFlowTools.GetRecordTypeDescription(RecordRow) + " '" + WorkFlowTools.GetRecordIdentifyingName(RecordRow) + "'";
        }

        /// <summary>
        /// With DontShowErrors false, every error goes straight to a dialog; otherwise it is merged
        /// into the email or non-email accumulator that isEmailError selects.
        /// </summary>
        protected void DisplayErrorOrAddToErrorList(ErrorCode error, bool isEmailError)
        {
            if (!DontShowErrors)
            {
                MiscTools.DisplayError(error, false, false);
            }
            else
            {
                if (isEmailError)
                    EmailErrors.CombineErrorCode(error);
                else
                    NonEmailErrors.CombineErrorCode(error);
            }
        }


        /// <summary>
        /// The subclass supplies these hooks: deny-all permission, workflow tools, row loading,
        /// status-change tools, the deny veto, the approved test and the record's user name.
        /// </summary>
        protected abstract bool CheckPermissionToDenyAllRecords();

        protected abstract WorkFlowTools GetWorkFlowTools();
        protected abstract bool LoadRecordRow(long recordID, int? recordType, DatabaseConnectionInformation dbInfo, out DataRow recordRow);

        /// <summary>
        /// Public, so callers can build status-change tools on their own connection and
        /// transaction. The cancel path in ProcessDenialOptions passes a null transaction and runs
        /// inside a TransactionScope instead.
        /// </summary>
        public abstract WorkFlowStatusChangeToolsBase GetWorkFlowStatusChangeTools(LorreviaConnection connection, IDbTransaction transaction);
        protected abstract bool CanRecordBeDenied();
        protected abstract bool IsRecordAlreadyApproved();

        /// <summary>
        /// By default enterprise administrators pass CanUserEditOrDenyRecord outright; subclasses
        /// may change who qualifies.
        /// </summary>
        protected virtual bool CanApproveAnyRecord()
        {
            return ApplicationGlobal.User.EnterpriseAdministrator;
        }
        

        protected abstract string GetUsernameForRecord();

        /// <summary>
        /// Empty by default. It is called after the common settings are filled in and before
        /// SendRecordToNextLevel.
        /// </summary>
        protected virtual void SetApprovalAdditionalOptions(WorkFlowApprovalOptionsForm.Options approvalOptions, WorkFlowStatusChangeToolsBase statusTools)
        {
        }

        /// <summary>
        /// Returns false unless the form is closed with OK, which stops ClickedApproveRecord before
        /// any database change.
        /// </summary>
        protected virtual bool GetApprovalOptions(WorkFlowDataSet.FlowLevelsRow levelRow, List<WorkFlowDataSet.FlowLevelsRow> listLevels, out WorkFlowApprovalOptionsForm.Options approvalOptions)
        {
            approvalOptions = new WorkFlowApprovalOptionsForm.Options();

            using (var approvalForm = new WorkFlowApprovalOptionsForm(listLevels))
            {
                var dialogResult = approvalForm.ShowDialog();

                if (dialogResult != DialogResult.OK)
                    return false;

                approvalOptions = approvalForm.Settings;
            }

            return true;
        }

        /// <summary>
        /// The default accepts every level; returning false stops approval before any database
        /// change.
        /// </summary>
        protected virtual bool CheckCurrentLevelProperties(WorkFlowDataSet.FlowLevelsRow levelRow, bool silent)
        {
            return true;
        }

        /// <summary>
        /// The default does nothing; returning false stops approval after the next levels are known
        /// but before the options dialog.
        /// </summary>
        protected virtual bool DoPreApproveWork(WorkFlowDataSet.FlowLevelsRow levelRow, bool silent, List<WorkFlowDataSet.FlowLevelsRow> listLevels)
        {
            return true;
        }

        /// <summary>
        /// Finds the levels the user must choose from. Starting at levelID, a level is passed
        /// through automatically while it is the only next level, the user may move to it, and it
        /// is not an End node; the search then repeats from it. Example: 10 leads only to 11, which
        /// the user may enter, and 11 leads to 12 and 13, so listLevels becomes {12, 13}.
        /// </summary>
        protected virtual bool GetNextApprovalLevel(bool silent, long levelID, out List<WorkFlowDataSet.FlowLevelsRow> listLevels)
        {
            var error = new ErrorCode(true);
            var flowLevelID = levelID;

            // GetNextLevels reads its starting point from RequirementValues, so the loop advances
            // by overwriting CurrentWorkFlowLevelID, which keeps its last value after return.
            WorkFlowTools.RequirementValues.CurrentWorkFlowLevelID = flowLevelID;
            error = WorkFlowTools.GetNextLevels(out listLevels);

            bool allLevelsAreAutomatic;
            do
            {
                allLevelsAreAutomatic = false;

                if (listLevels.Count == 1)
                {
                    var nextLevel = listLevels[0];
                    // The move check uses the administration database connection when
                    // administration settings exist, and null otherwise.
                    DatabaseConnectionInformation adminConnInfo = null;

                    if (ApplicationGlobal.AdministrationSettings != null)
                        adminConnInfo = ApplicationGlobal.AdministrationSettings.DbInfo;

                    var nextLevelEval = WorkFlowTools.CanUserMoveToNextLevel(adminConnInfo, ApplicationGlobal.User, nextLevel.id);

                    // A single End level is left in listLevels rather than passed through.
                    if (nextLevelEval.Success && nextLevel.nodeCategory != (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.End)
                    {
                        WorkFlowTools.RequirementValues.CurrentWorkFlowLevelID = nextLevel.id;
                        error = WorkFlowTools.GetNextLevels(out listLevels);

                        if (!error.Success)
                        {
                            if (!silent)
                                DisplayErrorOrAddToErrorList(error, false);

                            return false;
                        }

                        allLevelsAreAutomatic = true;
                    }
                }
            }
            while (allLevelsAreAutomatic);

            // Handles a failure of the first GetNextLevels call; failures inside the loop have
            // already returned false.
            if (!error.Success)
            {
                if (!silent)
                    DisplayErrorOrAddToErrorList(error, false);

                return false;
            }
            return true;
        }

        protected virtual BRALANORForm GetDenialOptionsForm(Dictionary<long, string> dictLevels, bool onlyAllowCancellation)
        {
            // Cancellation-only mode is requested when there are no previous levels or the
            // permission check asked for it; the non-short-circuit | gives the same result as ||
            // here.
            var denialForm = new WorkFlowDenialOptionsForm(dictLevels, (dictLevels.Count == 0 | onlyAllowCancellation));
            denialForm.PermanentlyCancelText = "Permanently Cancel " + WorkFlowTools.GetRecordTypeDescription(RecordRow);

            return denialForm;
        }

        protected virtual WorkFlowDenialOptionsForm.Options GetDenialOptionsFromForm(BRALANORForm denialForm)
        {
            // Returns null for any form that is not a WorkFlowDenialOptionsForm.
            var denialFormExt = denialForm as WorkFlowDenialOptionsForm;

            if (denialFormExt == null)
                return null;

            return denialFormExt.Settings;
        }

        protected virtual bool ProcessDenialOptions(DatabaseConnectionInformation dbInfo, BRALANORForm denialForm, WorkFlowDenialOptionsForm.Options denyOptions, out long? newApprovalID, out bool denied)
        {
            // A permanent denial takes precedence over a previous-level choice. With neither
            // chosen (a negative PreviousLevelID), the method returns true with denied false and
            // newApprovalID at -1, which is also what every false return leaves.
            denied = false;
            newApprovalID = -1;


            if (denyOptions.PermanentDeny)
            {
                var msg = "You are about to deny " + GetRecordDescription() +
                               ".  This is an irreversible process.\n\nAre you sure you wish to continue?";

                // Continuing requires the user to tick the confirmation box and answer Yes;
                // anything else returns false with nothing changed.
                var cboxConfirmation = BMessageBox.ShowCheckBoxConfirmation(msg, "Deny " + WorkFlowTools.GetRecordTypeDescription(RecordRow),
                                                                            "Yes, I wish to deny this " +
                                                                            WorkFlowTools.GetRecordTypeDescription(RecordRow).ToLower() + ".");

                if (cboxConfirmation != DialogResult.Yes)
                {
                    return false;
                }

                var error = new ErrorCode();

                // ReadCommitted with a 60-minute timeout. The connection is opened inside the
                // scope, and the status tools receive a null transaction.
                var transactionOptions = new TransactionOptions
                {
                    IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                    Timeout = new TimeSpan(0, 60, 0)
                };

                try
                {
                    using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                    {
                        using (var connectionOld = DataToolsInterface.CreationNewConnection(dbInfo))
                        {
                            connectionOld.Open();
                            var statusTools = GetWorkFlowStatusChangeTools(connectionOld, null);
                            statusTools.Settings.RecordRow = RecordRow;
                            statusTools.Settings.Reason = denyOptions.BriefReason;
                            statusTools.Settings.Notes = denyOptions.Notes;
                            statusTools.Settings.ForceSendEmailInBatch = this.ForceSendEmailInBatch;

                            error = statusTools.SendRecordToCanceledLevel();

                            // The scope is handed to MiscTools.DisposeTransactionScope only on
                            // success; otherwise the using block disposes it.
                            if (error.Success)
                                MiscTools.DisposeTransactionScope(scope, connectionOld, true);

                            if (statusTools.Output.EmailErrors != null && !statusTools.Output.EmailErrors.Success)
                                DisplayErrorOrAddToErrorList(statusTools.Output.EmailErrors, true);
                        }
                    }
                }
                catch (Exception eo)
                {
                    // Exceptions, including any raised while the scope or connection is disposed,
                    // become an ErrorCode with a fixed message, so the failure handling below
                    // covers both.
                    error = new ErrorCode("An error has occurred while denying the selected record", eo);
                }

                if (!error.Success)
                {
                    if (!String.IsNullOrEmpty(error.Message))
                        DisplayErrorOrAddToErrorList(error, false);

                    return false;
                }
                // After a cancellation, the reported level is whatever
                // GetFlowLevelIDForNodeCategory returns for category 2.
                newApprovalID = WorkFlowTools.GetFlowLevelIDForNodeCategory(2);
                denied = true;
            }
            else if (denyOptions.PreviousLevelID >= 0)
            {
                // A return to an earlier level uses a plain connection transaction. On success it
                // is committed, and newApprovalID becomes the chosen level.
                using (var connection = DataToolsInterface.CreationNewConnection(dbInfo))
                {
                    connection.Open();
                    var transaction = connection.BeginTransaction();
                    
                    var statusTools = GetWorkFlowStatusChangeTools(connection, transaction);
                    statusTools.Settings.NewFlowLevelID = denyOptions.PreviousLevelID;
                    statusTools.Settings.RecordRow = RecordRow;
                    statusTools.Settings.Reason = denyOptions.BriefReason;
                    statusTools.Settings.Notes = denyOptions.Notes;
                    statusTools.Settings.ForceSendEmailInBatch = this.ForceSendEmailInBatch;

                    var error = statusTools.SendRecordToPreviousLevel();

                    if (!error.Success)
                    {
                        // Errors without a message are not shown, but the method still returns
                        // false.
                        if (!String.IsNullOrEmpty(error.Message))
                            DisplayErrorOrAddToErrorList(error, false);

                        return false;
                    }
                    if (transaction != null) transaction.Commit();

                    newApprovalID = denyOptions.PreviousLevelID;

                    // As with approval, email failures are reported after Commit and leave the
                    // result true.
                    if (statusTools.Output.EmailErrors != null && !statusTools.Output.EmailErrors.Success)
                        DisplayErrorOrAddToErrorList(statusTools.Output.EmailErrors, true);
                }
            }
	        return true;
        }

	}
}
