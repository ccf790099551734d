/*
 * Moves a workflow record to its next level, to a previous level, or to the cancelled level, and
 * writes workflow history and audit entries and sends notification emails, all on the connection
 * and transaction passed to the constructor. Callers fill Settings and then call one Send method.
 * That method creates a fresh Output, runs VerifySettings to get the record row and current level,
 * and finds the target level. It then calls the abstract verify and update hooks that subclasses
 * supply, writes the new level id into the workflow record, saves, and inserts an audit. Emails go
 * out last, and their failures land in Output.EmailErrors, not in the returned ErrorCode.
 * CreateHistoryWorkFlowEntry reads the level ids from Output, so it needs an Output already filled
 * by a Send call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.SqlDataToolsWrapper;
using MelveTor.Security.User;
using MelveTor.Licensing;
using MelveTor.Data.Auditing;
namespace MelveTor.WorkFlow
{
    /// <summary>
    /// all tools that moves the "work flow" to a new status:
        /// send a record to the next/previous/cancelled level in its workflow
        /// create workflow history entries
        /// create work flow emails
    /// </summary>
    public abstract class WorkFlowStatusChangeToolsBase
    {
        /// <summary>
        /// Direction of a status change, passed on to the history, audit, save and email code; the
        /// email rules branch on Cancel and Previous, and the skipped-level check in
        /// CreateHistoryWorkFlowEntry runs only for Next.
        /// </summary>
        public enum ChangeType
        {
            Next,
            Previous,
            Cancel
        }
        /// <summary>
        /// Caller input for one status change; either RecordRow or a non-negative RecordID must be
        /// given, and the -1 defaults on the id fields mean "not given, work it out".
        /// </summary>
        public class StatusChangeOptions
        {
            //requred values
            public DataRow RecordRow = null;
            public int RecordType;
            public bool FromWeb;
            public bool ForceSendEmailInBatch; //use this value to force emails to be used in "send batch" no matter what the batch length is (under 50)

            //optional values
            public long RecordID = -1;
            /// <summary>
            /// A negative value makes Next take the first level from Tools.GetNextLevels and Cancel
            /// take the node category 2 level, while Previous rejects it outright.
            /// </summary>
            public long NewFlowLevelID = -1;
            /// <summary>
            /// A negative value makes VerifySettings ask Tools.GetCurrentFlowLevelID for the level
            /// stored against the record row.
            /// </summary>
            public long CurrentFlowLevelID = -1;
            /// <summary>
            /// Reason becomes briefReason on history rows and BriefReason on emails; Notes becomes
            /// the history notes and the email LongReason.
            /// </summary>
            public String Reason = String.Empty;
            public String Notes = String.Empty;
            public String AdditionalAuditReferenceField = String.Empty;
            public String AdditionalAuditReferenceFieldLabel = String.Empty;
        }
        /// <summary>
        /// Result of the last Send call; a new instance replaces it at the start of every Send
        /// call. EmailErrors is kept apart so that a mail failure does not turn a saved status
        /// change into a failed one.
        /// </summary>
        public class StatusChangeOutput
        {
            public DataRow RecordRow;
            public ErrorCode Error = new ErrorCode();
            public long NewFlowLevelID = -1;
            public long CurrentFlowLevelID = -1;
            public ErrorCode EmailErrors = new ErrorCode();
        }


        /// <summary>
        /// Set once in the constructor; every load, save, audit insert and email tools object gets
        /// this connection and transaction, so all writes share the caller's transaction.
        /// </summary>
        private LorreviaConnection _Connection;
        private IDbTransaction _Transaction;
        private AdministrationSettings _AdminSettings;
        private User _User;
        private ProgramLicense _License;
        private WorkFlowTools _Tools;
        /// <summary>
        /// settings object
        /// </summary>
        public StatusChangeOptions Settings { get; set; }
        /// <summary>
        /// output object
        /// </summary>
        public StatusChangeOutput Output { get; set; }

        /// <summary>
        /// datatools interface, if the workflowtools isnt set, this will create a new datatools wrapper
        /// </summary>
        public IDataTools DataToolsInterface
        {
            // When Tools is null, each read of this property builds a new DataToolsWrapper, so no
            // state carries over between calls.
            get
            {
                if (Tools != null)
                    return Tools.DataToolsInterface;
                else
                    return new DataToolsWrapper();
            }
        }

        public LorreviaConnection Connection { get { return _Connection; } }
        public IDbTransaction Transaction { get { return _Transaction; } }
        public AdministrationSettings AdminSettings { get { return _AdminSettings; } }
        public User User { get { return _User; } }
        /// <summary>
        /// The only dependency with a setter; CreateWorkFlowEmailTools reads it whenever an email
        /// tools object is built.
        /// </summary>
        public ProgramLicense License { get { return _License; } set { _License = value; } }

        public WorkFlowTools Tools { get { return _Tools; } }
        /// <summary>
        /// These pass-through properties dereference Tools directly, so they need a non-null Tools.
        /// </summary>
        public ApplicationDatabaseSettings DBSettings { get { return Tools.DBSettings; } }

        public ApplicationType ApplicationType { get { return Tools.ApplicationType; } }
        public int WorkFlowType { get { return Tools.WorkFlowType; } }

        public WorkFlowDataSet DataSet { get { return Tools.DataSet; } }

        /// <summary>
        /// Output is not created here; the Send methods create it. CreateSettingsObject is virtual
        /// and is called from this constructor, so a derived override runs before the derived
        /// constructor body and must not rely on fields that body sets.
        /// </summary>
        protected WorkFlowStatusChangeToolsBase(LorreviaConnection connection, IDbTransaction transaction, WorkFlowTools tools, AdministrationSettings adminSettings, User user, ProgramLicense license)
        {
            _Connection = connection;
            _Transaction = transaction;
            _Tools = tools;
            _User = user;
            _AdminSettings = adminSettings;
            _License = license;
            Settings = CreateSettingsObject();
        }

        /// <summary>
        /// create a settings object for this wrapper
        /// </summary>
        /// <returns></returns>
        protected virtual StatusChangeOptions CreateSettingsObject()
        {
            return new StatusChangeOptions();
        }
        /// <summary>
        /// create an output object for this wrapper
        /// </summary>
        /// <returns></returns>
        protected virtual StatusChangeOutput CreateOutputObject()
        {
            // Each Send method calls this first, so a subclass that returns a derived output type
            // gets a fresh instance per call.
            return new StatusChangeOutput();
        }
        /// <summary>
        /// make sure settings are not null and all necessary values are present, fill in any values to the output
        /// object that are already in the settings
        /// (if record row is not specified, load it using settings.recordid)
        /// (if current level is not specified, load it from workflow tools)
        /// </summary>
        /// <returns></returns>
        protected virtual ErrorCode VerifySettings()
        {
            // Checked first because the later record and level lookups go through Tools and its
            // database settings; the message names the application type.
            if (DBSettings == null)
                return new ErrorCode(false, "Unable to load " + ApplicationTypeStrings.GetString(ApplicationType) + " settings.");

            if (Settings == null) return new ErrorCode(false, "Settings not specified.");

            // Output must already exist when this runs; the Send methods assign it on the line
            // just before they call here. An explicitly given RecordRow always takes priority over
            // RecordID.
            Output.RecordRow = Settings.RecordRow;
            // Example: RecordRow null and RecordID 42 loads row 42 of Settings.RecordType through
            // Tools.LoadRecord; a load error is returned unchanged.
            if (Output.RecordRow == null && Settings.RecordID >= 0)
            {
                DataRow row;
                ErrorCode error = Tools.LoadRecord(Connection, Transaction, Settings.RecordID, Settings.RecordType, true, out row);
                if (!error.Success) return error;
                Output.RecordRow = row;
            }

            if (Output.RecordRow == null) return new ErrorCode(false, "Unable to load record.");
            
            // An explicit current level of 0 or more is trusted as given; -1 reads it from the
            // row. GetCurrentFlowLevelID may still return -1, which SendRecordToNextLevel handles
            // by falling back to the root level.
            Output.CurrentFlowLevelID = Settings.CurrentFlowLevelID;
            if (Output.CurrentFlowLevelID < 0)
            {
                long levelID;
                ErrorCode error = Tools.GetCurrentFlowLevelID(Output.RecordRow, out levelID);
                if (!error.Success) return error;
                Output.CurrentFlowLevelID = levelID;
            }
            // The parameterless ErrorCode is returned here as the success result; the callers
            // check Success before going on.
            return new ErrorCode();
        }

        
        /// <summary>
        /// create a work flow history entry using settings in the settings/output object and the status constants.
        /// </summary>
        /// <param name="recordRow">record row</param>
        /// <param name="approvalLevelChangeType">change type. one of the WorkFlowChangeTypes contants.</param>
        /// <returns></returns>
        public virtual ErrorCode CreateHistoryWorkFlowEntry(DataRow recordRow, int approvalLevelChangeType, ChangeType changeType)
        {
            
            //use settings object to get stuff out
            WorkFlowDataSet.FlowLevelsRow currentFlowLevel = DataSet.FlowLevels.FindByid(Output.CurrentFlowLevelID);
            // Either lookup gives null when the id is not in DataSet.FlowLevels (for example -1),
            // and a null row is stored as -1 in the history entry.
            WorkFlowDataSet.FlowLevelsRow newFlowLevel = DataSet.FlowLevels.FindByid(Output.NewFlowLevelID);

            long currentFlowLevelID = Output.CurrentFlowLevelID;
            long newFlowLevelID = Output.NewFlowLevelID;

            string briefReason = Settings.Reason;
            string notes = Settings.Notes;
            bool fromWeb = Settings.FromWeb;

            //in event that the record was sent to a level that was not its "next link" but, one above that, create a work flow
            //history entry for every level skipped, and automatically add the skipped levels to the notes
            bool currentToNewLinkExists = false;
            // Only a Next move can skip levels. Every link whose parent level exists and whose
            // requirements the record meets is checked for a direct current-to-new connection. If
            // none is found, the move counts as a skip. Example: current 10, new 30, links 10→20
            // and 20→30 and no 10→30 gives levelSkipped = true.
            bool levelSkipped = false;
            if (changeType == ChangeType.Next)
            {
                foreach (WorkFlowDataSet.FlowLinksRow link in DataSet.FlowLinks)
                {
                    if (link.FlowLevelsRowByParentFlowLevel != null) //honestly it should never be null
                    {
                        if (Tools.RecordMeetsLinkRequirements(link)) //if the record meets this links requirements
                        {
                            //check if this is the current to new level link, and break it if it is, we got our answer
                            if (link.parentFlowID == Output.CurrentFlowLevelID && link.childFlowID == Output.NewFlowLevelID)
                            {
                                currentToNewLinkExists = true;
                                break;
                            }
                        }
                    }
                }
                if (!currentToNewLinkExists)
                {
                    levelSkipped = true;
                }
            }

            //create history row(s)
            try
            {
                // A separate dataset that holds only the rows this call creates, so the save below
                // writes just these history rows and not anything in Tools.DataSet.
                WorkFlowDataSet historyDS = new WorkFlowDataSet();
                if (levelSkipped)
                {
                    // The walk below overwrites RequirementValues.CurrentWorkFlowLevelID so that
                    // GetNextLevels answers for each step's level; the value saved here is put
                    // back in the branch for an unusable path.
                    long oldLevelID = Tools.RequirementValues.CurrentWorkFlowLevelID;
                    List<WorkFlowDataSet.WorkFlowHistoryRow> historyRows = new List<WorkFlowDataSet.WorkFlowHistoryRow>();
                    long recordCurrentWorkFlowID = Output.CurrentFlowLevelID;
                    long processingLevelID = -1;
                    // Walks forward one level per pass from the current level, adding one history
                    // row per hop until the hop lands on the new level. Example: 10→20→30 with new
                    // level 30 gives rows 10→20 and 20→30.
                    while (processingLevelID != Output.NewFlowLevelID)
                    {
                        WorkFlowDataSet.FlowLevelsRow currentLevel = DataSet.FlowLevels.FindByid(recordCurrentWorkFlowID);

                        Tools.RequirementValues.CurrentWorkFlowLevelID = recordCurrentWorkFlowID;
                        List<WorkFlowDataSet.FlowLevelsRow> nextLevels = new List<WorkFlowDataSet.FlowLevelsRow>();
                        // The answer depends on RequirementValues.CurrentWorkFlowLevelID, which is
                        // set on the line above.
                        Tools.GetNextLevels(out nextLevels, false);
                        // Zero next levels or more than one next level means the path cannot be
                        // followed uniquely. Rows already added are deleted, and because they were
                        // only added, Delete removes them from the table. levelSkipped is reset so
                        // that the single-row branch below records a direct current-to-new entry.
                        if (nextLevels.Count != 1)
                        {
                            //delete all previously created history records
                            foreach (WorkFlowDataSet.WorkFlowHistoryRow hr in historyRows)
                                hr.Delete();

                            Tools.RequirementValues.CurrentWorkFlowLevelID = oldLevelID;
                            //this is an error because...the only way this is happening is if a level was skipped, but the highest shortcut went to the top level, which it never should
                            levelSkipped = false;
                            break;
                        }
                        processingLevelID = nextLevels[0].id;
                        WorkFlowDataSet.FlowLevelsRow nextLevel = nextLevels[0];
                        WorkFlowDataSet.WorkFlowHistoryRow newRow = historyDS.WorkFlowHistory.NewWorkFlowHistoryRow();
                        if (currentLevel == null)
                            newRow.currentApprovalLevelID = -1;
                        else
                            newRow.currentApprovalLevelID = currentLevel.id;


                        // The bool flag is stored as a short through the ToType extension.
                        newRow.fromWeb = fromWeb.ToType<short>();
                        newRow.changeType = approvalLevelChangeType;
                        newRow.workFlowType = this.WorkFlowType;
                        // Local machine time, the same clock used for the audit date below.
                        newRow.entryDate = DateTime.Now;
                        newRow.entryUserName = this.User.Username;
                        newRow.entryUserID = this.User.Id;
                        if (nextLevel == null)
                            newRow.newApprovalLevelID = -1;
                        else
                            newRow.newApprovalLevelID = nextLevel.id;

                        // Every hop row in a multi-level walk carries this prefix ahead of the
                        // caller's notes, so each implied approval shows where it came from.
                        newRow.notes = "*Note: this record approval implicitly approved multiple levels.\r\n\r\n" + notes;
                        newRow.briefReason = briefReason;

                        DataRow workFlowRecord;
                        // Loaded again on every hop. A failure returns before the save below, so
                        // none of the rows built so far reach the database.
                        ErrorCode error = Tools.LoadWorkFlowRecord(recordRow, out workFlowRecord);
                        if (!error.Success) return error;
                        if (workFlowRecord == null) return new ErrorCode(false, "Could not create history entry because work flow record was NULL");
                        // Links the history row to the workflow record's id column, not to the
                        // business record's own id.
                        newRow.associatedRecordID = workFlowRecord[historyDS.WorkFlowRecords.idColumn.ColumnName].ToType<long>();

                        historyDS.WorkFlowHistory.AddWorkFlowHistoryRow(newRow);
                        historyRows.Add(newRow);
                        // The loop ends when this hop's target equals Output.NewFlowLevelID.
                        recordCurrentWorkFlowID = processingLevelID;
                    }
                }
                // Runs for Previous, for Cancel, for a direct Next move, and for a Next walk whose
                // path could not be followed uniquely.
                if (!levelSkipped)
                {
                    WorkFlowDataSet.WorkFlowHistoryRow newRow = historyDS.WorkFlowHistory.NewWorkFlowHistoryRow();
                    if (currentFlowLevel == null)
                        newRow.currentApprovalLevelID = -1;
                    else
                        newRow.currentApprovalLevelID = currentFlowLevel.id;


                    newRow.fromWeb = fromWeb.ToType<short>();
                    newRow.changeType = approvalLevelChangeType;
                    newRow.workFlowType = this.WorkFlowType;
                    newRow.entryDate = DateTime.Now;
                    newRow.entryUserName = this.User.Username;
                    newRow.entryUserID = this.User.Id;
                    if (newFlowLevel == null)
                        newRow.newApprovalLevelID = -1;
                    else
                        newRow.newApprovalLevelID = newFlowLevel.id;

                    // The direct entry stores the caller's notes without the multi-level prefix.
                    newRow.notes = notes;
                    newRow.briefReason = briefReason;

                    DataRow workFlowRecord;
                    ErrorCode error = this.Tools.LoadWorkFlowRecord(recordRow, out workFlowRecord);
                    if (!error.Success) return error;
                    if (workFlowRecord == null) return new ErrorCode(false, "Could not create history entry because work flow record was NULL");
                    newRow.associatedRecordID = workFlowRecord[historyDS.WorkFlowRecords.idColumn.ColumnName].ToType<long>();

                    historyDS.WorkFlowHistory.AddWorkFlowHistoryRow(newRow);
                }

                //create history record in database, and generate audit record
                DataToolsInterface.SaveDataTableToDatabase(Connection, Transaction, historyDS.WorkFlowHistory.Columns["id"].ColumnName, historyDS.WorkFlowHistory, true);


                // After the save writes every row in historyDS.WorkFlowHistory keyed by its id
                // column, the description names the record type in the audit text and label.
                string objectDescription = Tools.GetRecordTypeDescription(recordRow);

                // Only one audit record is written, and it points to the first history row's id as
                // read after the save, even when a walk produced several rows.
                if (historyDS.WorkFlowHistory.Count > 0)
                {
                    AuditRecord auditRecord = new AuditRecord();
                    auditRecord.AuditDate = DateTime.Now;
                    auditRecord.Description = objectDescription + " History Entry Created.";
                    auditRecord.AuditType = AuditTypes.InsertRecord;
                    auditRecord.ReferenceId = historyDS.WorkFlowHistory[0].id.ToType<long>();
                    auditRecord.ReferenceTable = historyDS.WorkFlowHistory.TableName;
                    auditRecord.UserName = this.User.Username;
                    auditRecord.ReferenceFieldLabel1 = objectDescription;
                    auditRecord.ReferenceField1 = Tools.GetRecordIdentifyingName(recordRow);

                    this.DataToolsInterface.InsertAuditRecord(auditRecord, Connection, Transaction);
                }
            }
            catch (Exception e)
            {
                // Any exception from building, saving or auditing is wrapped into a failed
                // ErrorCode with this message instead of being thrown to the caller.
                return new ErrorCode("An error occurred while creating history record.", e);
            }
            return new ErrorCode();
        }

        /// <summary>
        /// send emails for the specified level changed
        /// </summary>
        /// <param name="recordRow"></param>
        /// <param name="changeType"></param>
        /// <returns></returns>
        protected virtual ErrorCode SendEmailsForLevelChanged(DataRow recordRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow, WorkFlowDataSet.FlowLevelsRow newLevelRow, ChangeType changeType)
        {
            // Collects failures from both emails; a failed first email does not stop the second
            // from being attempted.
            ErrorCode errors = new ErrorCode();

            //nodecategory 0 means "root node", there is no corresponding current user/signature for that node, so no "previous level" email should be generated
            bool noPreviousLevelEmail = true;
            // With no current level row the previous-level email is suppressed, the same as for a
            // root node.
            if (currentLevelRow != null)
            {
                noPreviousLevelEmail = (currentLevelRow.nodeCategory == 0);
            }


            //nodecategory 1 means "final node", there is no corresponding next node, so no "new level" email should be generated
            bool noNewLevelEmail = false;
            // With no new level row the new-level email is not suppressed by this flag.
            if (newLevelRow != null)
            {
                noNewLevelEmail = (newLevelRow.nodeCategory == 1);
            }

            //create email
            WorkFlowEmailToolsBase emailSendTools = CreateWorkFlowEmailTools();
            // One email tools object is used for both sends, so NewFlowLevelID set in the first
            // branch is still set when the second send runs.
            emailSendTools.ForceSendInBatch = Settings.ForceSendEmailInBatch;
            if (newLevelRow != null)
                emailSendTools.CurrentFlowLevelID = newLevelRow.id;
            if (currentLevelRow != null)
                emailSendTools.PreviousFlowLevelID = currentLevelRow.id;
            emailSendTools.ChangeType = changeType;
            // Example: Next from a root level to a middle level (category not 1) sends only this
            // mode 0 email, because the requesting-user condition below is false. Cancel never
            // sends this email.
            if (!noNewLevelEmail && changeType != ChangeType.Cancel)
            {
                //email to some level after no longer requesting user
                emailSendTools.RequestingUser = null; //no longer requesting user//
                emailSendTools.NewFlowLevelID = newLevelRow.id;
                emailSendTools.BriefReason = Settings.Reason;
                emailSendTools.LongReason = Settings.Notes;
                ErrorCode newLevelEmailError = emailSendTools.SendEmail(Tools, recordRow, 0);
                if (!newLevelEmailError.Success)
                {
                    errors.CombineErrorCode(newLevelEmailError);
                }
            }

            //send email to requesting user, if level is menat to send notification email, will check the flags
            if (!noPreviousLevelEmail || noNewLevelEmail || changeType == ChangeType.Previous)
            {
                emailSendTools.RequestingUser = User;
                emailSendTools.BriefReason = Settings.Reason;
                emailSendTools.LongReason = Settings.Notes;
                ErrorCode userEmailError = emailSendTools.SendEmail(Tools, recordRow, 1);
                if (!userEmailError.Success) errors.CombineErrorCode(userEmailError);
            }

            return errors;
        }
        /// <summary>
        /// Builds the email tools through Tools from the admin database info (null without
        /// AdminSettings) and License, and gives it this instance's user, connection and
        /// transaction. It is public, so callers can send further workflow emails inside the same
        /// transaction.
        /// </summary>
        public WorkFlowEmailToolsBase CreateWorkFlowEmailTools()
        {
            DatabaseConnectionInformation info = null;
            if (this.AdminSettings != null)
                info = AdminSettings.DbInfo;
            
            WorkFlowEmailToolsBase emailSendTools = Tools.GetWorkFlowEmailTools(info, License);
            // For non-web calls the calling thread's SynchronizationContext is captured; on a
            // thread without one, Current is null.
            if (!Settings.FromWeb) //not from the web,
                emailSendTools.Context = SynchronizationContext.Current;
            emailSendTools.RequestingUser = User;
            emailSendTools.Connection = Connection;
            emailSendTools.Transaction = Transaction;

            return emailSendTools;
        }







        /// <summary>
        /// Subclass hooks for a Next move, called in this order: verify, update the record, then
        /// (after the workflow level id is set) save, then build the audit. A failed verify or
        /// update stops the move before anything is saved.
        /// </summary>
        protected abstract ErrorCode VerifyCurrentFlowLevelReadyToSendToNextLevel(DataRow recordRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow);
        /// <summary>
        /// Runs before the workflow record's currentWorkFlowLevelID is changed, so the workflow
        /// record still holds the old level at this point; nextLevelRow may be null when the id is
        /// not in FlowLevels.
        /// </summary>
        protected abstract ErrorCode UpdateRecordForNextFlowLevel(DataRow dataRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow, WorkFlowDataSet.FlowLevelsRow nextLevelRow);
        /// <summary>
        /// The returned record goes straight to InsertAuditRecord inside the same try block as the
        /// save.
        /// </summary>
        protected abstract AuditRecord GenerateAuditForLevelChanged(DataRow recordRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow, WorkFlowDataSet.FlowLevelsRow newLevelRow, ChangeType changeType);
        /// <summary>
        /// Called after the in-memory changes from the update hook and the new workflow level id
        /// are in place; this class issues no separate save for the workflow record.
        /// </summary>
        protected abstract ErrorCode SaveRecordAfterStatusChanged(DataRow recordRow, ChangeType changeType);
        /// <summary>
        /// send the record to the next level of signatures
        /// </summary>
        /// <returns></returns>
        public virtual ErrorCode SendRecordToNextLevel()
        {
            // Each call starts with a new Output, so ids and errors from an earlier call never
            // leak into this one.
            Output = CreateOutputObject();
            ErrorCode error = VerifySettings();
            if (!error.Success) return error;

            Output.EmailErrors = new ErrorCode();

            // Example: Settings.NewFlowLevelID -1 and next levels [20, 25] resolves to 20; an
            // empty list leaves -1 and fails on the check below.
            Output.NewFlowLevelID = Settings.NewFlowLevelID;
            if (Output.NewFlowLevelID < 0)
            {
                List<WorkFlowDataSet.FlowLevelsRow> nextLevels;
                Tools.GetNextLevels(out nextLevels);
                if (nextLevels.Count > 0)
                {
                    Output.NewFlowLevelID = nextLevels[0].id;
                }
            }
            if (Output.NewFlowLevelID < 0) return new ErrorCode(false, "No valid next level specified.");

            WorkFlowDataSet.FlowLevelsRow currentLevelRow = DataSet.FlowLevels.FindByid(Output.CurrentFlowLevelID);

            // A record with no stored level and no explicit one is treated as sitting on the root
            // level (node category 0), so its first move starts from there.
            if (Output.CurrentFlowLevelID == -1 && currentLevelRow == null)
            {
                Output.CurrentFlowLevelID = Tools.GetFlowLevelIDForNodeCategory(0);
                currentLevelRow = DataSet.FlowLevels.FindByid(Output.CurrentFlowLevelID);
            }
            // Node category 2 is the denied/cancelled level; once a record is there, it cannot
            // move forward.
            if (currentLevelRow != null && currentLevelRow.nodeCategory == 2)
            {
                return new ErrorCode(false, "You may not send this record to the next level because it has already been denied.");
            }

            error = VerifyCurrentFlowLevelReadyToSendToNextLevel(Output.RecordRow, currentLevelRow);
            if (!error.Success) return error;

            // Looked up only after verification; it may be null and is passed to the hooks and
            // email code as it is.
            WorkFlowDataSet.FlowLevelsRow newLevelRow = DataSet.FlowLevels.FindByid(Output.NewFlowLevelID);
            error = UpdateRecordForNextFlowLevel(Output.RecordRow, currentLevelRow, newLevelRow);
            if (!error.Success) return error;

            //and lastly, set current work flow level id
            DataRow workFlowRecord;
            // The new level id is written only into the in-memory workflow record here; nothing in
            // this method saves that record separately.
            error = Tools.LoadWorkFlowRecord(Output.RecordRow, out workFlowRecord);
            if (!error.Success) return error;
            if (workFlowRecord == null) return new ErrorCode(false, "Could not load work flow record when sending to next level");
            workFlowRecord[DataSet.WorkFlowRecords.currentWorkFlowLevelIDColumn.ColumnName] = Output.NewFlowLevelID;

            //save record
            try
            {
                // Save and audit share one try block, so an exception in either returns a failure
                // and no email is sent.
                error = SaveRecordAfterStatusChanged(Output.RecordRow, ChangeType.Next);
                if (!error.Success) return error;

                AuditRecord auditRecord = GenerateAuditForLevelChanged(Output.RecordRow, currentLevelRow, newLevelRow, ChangeType.Next);
                DataToolsInterface.InsertAuditRecord(auditRecord, Connection, Transaction);
            }
            catch (Exception e)
            {
                return new ErrorCode("An error occurred while updating the record.", e);
            }

            try
            {
                // History entries are not written by this method; CreateHistoryWorkFlowEntry is a
                // separate public call. Email failures and exceptions are stored in
                // Output.EmailErrors, and the method still returns success.
                Output.EmailErrors = SendEmailsForLevelChanged(Output.RecordRow, currentLevelRow, newLevelRow, ChangeType.Next);

            }
            catch (Exception e)
            {
                Output.EmailErrors = new ErrorCode("Unexpected error occurred attempting to send email.", e);
            }

            return new ErrorCode(true);
        }
        /// <summary>
        /// send the record to the previous level of signatures
        /// </summary>
        /// <returns></returns>
        protected abstract ErrorCode VerifyRecordReadyToSendToPreviousLevel(DataRow recordRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow);
        /// <summary>
        /// Subclass hook run after the denied check and VerifyRecordReadyToSendToPreviousLevel;
        /// previousLevelRow may be null.
        /// </summary>
        protected abstract ErrorCode UpdateRecordForPreviousFlowLevel(DataRow recordRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow, WorkFlowDataSet.FlowLevelsRow previousLevelRow);
        /// <summary>
        /// Follows the same sequence as SendRecordToNextLevel, except that the target level must be
        /// given explicitly and there is no root-level fallback for the current level.
        /// </summary>
        public virtual ErrorCode SendRecordToPreviousLevel()
        {
            Output = CreateOutputObject();
            ErrorCode error = VerifySettings();
            if (!error.Success) return error;

            Output.EmailErrors = new ErrorCode();

            Output.NewFlowLevelID = Settings.NewFlowLevelID;
            // No target lookup exists for going back; any negative id is rejected.
            if (Settings.NewFlowLevelID < 0) return new ErrorCode(false, "No valid previous level specified.");

            WorkFlowDataSet.FlowLevelsRow currentLevelRow = DataSet.FlowLevels.FindByid(Output.CurrentFlowLevelID);
            // A denied (category 2) record cannot be sent back either.
            if (currentLevelRow != null && currentLevelRow.nodeCategory == 2)
            {
                return new ErrorCode(false, "You may not send this record to the previous level because it has already been denied.");
            }

            error = VerifyRecordReadyToSendToPreviousLevel(Output.RecordRow, currentLevelRow);
            if (!error.Success) return error;

            WorkFlowDataSet.FlowLevelsRow previousLevelRow = DataSet.FlowLevels.FindByid(Output.NewFlowLevelID);



            error = UpdateRecordForPreviousFlowLevel(Output.RecordRow, currentLevelRow, previousLevelRow);
            if (!error.Success) return error;

            //and lastly, set current work flow level id
            DataRow workFlowRecord;
            error = Tools.LoadWorkFlowRecord(Output.RecordRow, out workFlowRecord);
            if (!error.Success) return error;
            if (workFlowRecord == null) return new ErrorCode(false, "Could not load work flow record when sending to previous level");
            // Settings.NewFlowLevelID here equals Output.NewFlowLevelID, which was copied from it
            // above.
            workFlowRecord[DataSet.WorkFlowRecords.currentWorkFlowLevelIDColumn.ColumnName] = Settings.NewFlowLevelID;

            //save record
            try
            {
                error = SaveRecordAfterStatusChanged(Output.RecordRow, ChangeType.Previous);
                if (!error.Success) return error;

                AuditRecord auditRecord = GenerateAuditForLevelChanged(Output.RecordRow, currentLevelRow, previousLevelRow, ChangeType.Previous);
                DataToolsInterface.InsertAuditRecord(auditRecord, Connection, Transaction);
            }
            catch (Exception e)
            {
                return new ErrorCode("An error occurred while updating the record.", e);
            }
            try
            {
                // Because the change type is Previous, the email rules always attempt the
                // requesting-user email, and the new-level email too unless the target is a final
                // level.
                Output.EmailErrors = SendEmailsForLevelChanged(Output.RecordRow, currentLevelRow, previousLevelRow, ChangeType.Previous);

            }
            catch (Exception e)
            {
                Output.EmailErrors = new ErrorCode("Unexpected error occurred attempting to send email.", e);
            }
            return new ErrorCode(true);
        }

        /// <summary>
        /// send the record to the cancelled level
        /// </summary>
        /// <returns></returns>
        protected abstract ErrorCode VerifyRecordReadyToSendToCanceledLevel(DataRow dataRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow, ref bool cancel);
        /// <summary>
        /// Subclass hook for the cancelled move; its third parameter receives the cancelled level
        /// row.
        /// </summary>
        protected abstract ErrorCode UpdateRecordForCancelFlowLevel(DataRow recordRow, WorkFlowDataSet.FlowLevelsRow currentLevelRow, WorkFlowDataSet.FlowLevelsRow previousLevelRow);

        /// <summary>
        /// Moves the record to the denied/cancelled level. The subclass verify hook can stop the
        /// move and still report success.
        /// </summary>
        public virtual ErrorCode SendRecordToCanceledLevel()
        {
            Output = CreateOutputObject();
            ErrorCode error = VerifySettings();
            if (!error.Success) return error;

            Output.EmailErrors = new ErrorCode();
            
            Output.NewFlowLevelID = Settings.NewFlowLevelID;
            // With no explicit target, the level with node category 2 is used; a missing one is
            // reported as an error.
            if (Output.NewFlowLevelID < 0)
            {
                long? levelID = Tools.GetFlowLevelIDForNodeCategory(2);
                if(!levelID.HasValue) return new ErrorCode(false, "Unable to find 'denied/cancelled' level.");
                Output.NewFlowLevelID = levelID.Value;
            }
            if (Output.NewFlowLevelID < 0) return new ErrorCode(false, "No valid 'canceled' level specified.");

            WorkFlowDataSet.FlowLevelsRow currentLevelRow = DataSet.FlowLevels.FindByid(Output.CurrentFlowLevelID);

            // The verify hook may set cancel to true to stop quietly: the method returns a success
            // result before any update, save, audit or email, and Output holds only what
            // VerifySettings and the target lookup filled.
            bool cancel = false;
            error = VerifyRecordReadyToSendToCanceledLevel(Output.RecordRow, currentLevelRow, ref cancel);
            if (!error.Success) return error;
            if (cancel) return new ErrorCode();
            WorkFlowDataSet.FlowLevelsRow cancelledLevelRow = DataSet.FlowLevels.FindByid(Output.NewFlowLevelID);


            error = UpdateRecordForCancelFlowLevel(Output.RecordRow, currentLevelRow, cancelledLevelRow);
            if (!error.Success) return error;

            //and lastly, set current work flow level id
            DataRow workFlowRecord;
            error = Tools.LoadWorkFlowRecord(Output.RecordRow, out workFlowRecord);
            if (!error.Success) return error;
            if (workFlowRecord == null) return new ErrorCode(false, "Could not load work flow record when sending to cancelled level");
            // The id is taken from the looked-up row, so the cancelled level must exist in
            // DataSet.FlowLevels.
            workFlowRecord[DataSet.WorkFlowRecords.currentWorkFlowLevelIDColumn.ColumnName] = cancelledLevelRow.id;

            //save record
            try
            {
                error = SaveRecordAfterStatusChanged(Output.RecordRow, ChangeType.Cancel);
                if (!error.Success) return error;

                AuditRecord auditRecord = GenerateAuditForLevelChanged(Output.RecordRow, currentLevelRow, cancelledLevelRow, ChangeType.Cancel);
                DataToolsInterface.InsertAuditRecord(auditRecord, Connection, Transaction);
            }
            catch (Exception e)
            {
                return new ErrorCode("An error occurred while updating the record.", e);
            }
            try
            {
                // For Cancel the new-level email is always skipped; the requesting-user email is
                // sent only if the old level is not a root or the cancelled level is marked final.
                Output.EmailErrors = SendEmailsForLevelChanged(Output.RecordRow, currentLevelRow, cancelledLevelRow, ChangeType.Cancel);
            }
            catch (Exception e)
            {
                Output.EmailErrors = new ErrorCode("Unexpected error occurred attempting to send email.", e);
            }
            return new ErrorCode(true);
        }
    }
}
