/*
 * Tracks the attachments touched during one record edit and settles them in the database when the
 * record view commits or cancels. Callers report changes through AttachmentAdded,
 * AttachmentUpdated and AttachmentDeleted, which fill an in-memory map keyed by attachment ID.
 * Record view events then mark attachments of deleted rows and record, for each saved row, the
 * identity that replaces its pre-save id. On commit, each tracked attachment is deleted,
 * re-pointed to its new key or left alone; on cancel, marked and negative-key attachments are
 * deleted. Both paths end by clearing all tracked state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelveTor.Tools;
using MelveTor.Interfaces.ControlInterfaces;
using MelveTor.Infrastructure.DataValidation;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
namespace MelveTor.Interfaces
{
    public class RecordAttachmentManager
    {
        /// <summary>
        /// Attachments queued by AddAttachmentToDeletionList; only a commit deletes them, and a
        /// cancel just drops the list.
        /// </summary>
        List<Attachment> listDeleteOnSave = new List<Attachment>();
        /// <summary>
        /// Attachments whose owning row was deleted during the edit, filled by
        /// recordView_RecordDeleted.
        /// </summary>
        List<Attachment> listDeletedAttachments = new List<Attachment>();
        /// <summary>
        /// Maps a row's id before the save to the identity the save produced, for example -3 to
        /// 1024.
        /// </summary>
        Dictionary<long, long> dictForeignKeys = new Dictionary<long, long>();
        Dictionary<long, Attachment> dictAttachments = new Dictionary<long, Attachment>();
        /// <summary>
        /// Foreign type to table name. An attachment with a listed type matches only rows of that
        /// table, while unlisted types match rows of any table.
        /// </summary>
        Dictionary<int, string> dictForeignTypeTables;
        IRecordView _RecordView;
        DatabaseConnectionInformation adminDBInfo;
        string attachmentDirectory;
        string fullDatabaseName;
        ApplicationType applicationType;
        bool sortAttachmentsByYearAdded;

        public IRecordView RecordView
        {
            get { return _RecordView; }
        }

        public int AttachmentCount
        {
            get { return dictAttachments.Count; }
        }

        /// <summary>
        /// Builds a fresh list on each call, so changing it does not affect tracking.
        /// </summary>
        public List<Int64> AttachmentIDs
        {
            get
            {
                List<Int64> rList = new List<Int64>();
                foreach (Int64 testInt64 in dictAttachments.Keys)
                    rList.Add(testInt64);
                return rList;
            }
        }

        /// <summary>
        /// Single-type form: wraps the one foreign type and table in a dictionary and shares
        /// Initialize with the other constructor.
        /// </summary>
        public RecordAttachmentManager(IRecordView recordView, DatabaseConnectionInformation adminDBInfo, string attachmentDirectory, string fullDatabaseName,
        ApplicationType applicationType, int foreignType, string foreignTypeTable, bool sortAttachmentsByYearAdded = false)
        {
            Dictionary<int, string> dTables = new Dictionary<int, string>();
            dTables[foreignType] = foreignTypeTable;
            Initialize(recordView, adminDBInfo, attachmentDirectory, fullDatabaseName, applicationType, dTables, sortAttachmentsByYearAdded);
        }

        public RecordAttachmentManager(IRecordView recordView, DatabaseConnectionInformation adminDBInfo, string attachmentDirectory, string fullDatabaseName,
        ApplicationType applicationType, Dictionary<int, string> foreignTypeTable, bool sortAttachmentsByYearAdded = false)
        { 
            Initialize(recordView, adminDBInfo, attachmentDirectory, fullDatabaseName, applicationType, foreignTypeTable, sortAttachmentsByYearAdded); 
        }

        private void Initialize(IRecordView recordView, DatabaseConnectionInformation adminDBInfo, string attachmentDirectory, string fullDatabaseName,
        ApplicationType applicationType, Dictionary<int, string> dictForeignTypeTables, bool sortAttachmentsByYearAdded = false)
        {
            this.dictForeignTypeTables = dictForeignTypeTables;
            _RecordView = recordView;
            this.adminDBInfo = adminDBInfo;
            this.attachmentDirectory = attachmentDirectory;
            this.fullDatabaseName = fullDatabaseName;
            this.applicationType = applicationType;
            this.sortAttachmentsByYearAdded = sortAttachmentsByYearAdded;

            // With a null view no handlers are attached, and commit and cancel then run only
            // through direct calls to the public handlers.
            if (recordView != null)
            {
                // Removing each handler before adding it keeps this instance subscribed at most
                // once per event.
                recordView.ChildIdentityCreated -= new ChildIdentityCreatedEvent(recordView_ChildIdentityCreated);
                recordView.IdentityCreated -= new ChildIdentityCreatedEvent(recordView_OnIdentityCreated);
                recordView.RecordCanceled -= new EventHandler(recordView_RecordCanceled);
                recordView.RecordDeleted -= new RecordUpdateEvent(recordView_RecordDeleted);
                recordView.RecordSaveCommited -= new EventHandler(recordView_RecordSaveCommitted);

                recordView.ChildIdentityCreated += new ChildIdentityCreatedEvent(recordView_ChildIdentityCreated);
                recordView.IdentityCreated += new ChildIdentityCreatedEvent(recordView_OnIdentityCreated);
                recordView.RecordCanceled += new EventHandler(recordView_RecordCanceled);
                recordView.RecordDeleted += new RecordUpdateEvent(recordView_RecordDeleted);
                recordView.RecordSaveCommited += new EventHandler(recordView_RecordSaveCommitted);
            }
        }

        /// <summary>
        /// Counts only attachments tracked in memory for this edit, matching both foreign key and
        /// foreign type.
        /// </summary>
        public int GetCountForRecord(Int64 recordKey, int attachmentType)
        {
            int rCount = 0;
            foreach (Attachment attach in dictAttachments.Values)
            {
                if (attach.ForeignKey == recordKey && attach.ForeignType == attachmentType)
                    rCount++;
            }
            return rCount;
        }

        public void UpdateAttachmentDirectory(string attachmentDirectory)
        {
            this.attachmentDirectory = attachmentDirectory;
        }

        private void ClearData()
        {
            dictAttachments.Clear();
            dictForeignKeys.Clear();
            listDeletedAttachments.Clear();
            listDeleteOnSave.Clear();
        }

        #region Attachment Views
        public void AttachmentAdded(Attachment newAttachment)
        {
            // In View mode nothing is tracked; an attachment whose ID is already present replaces
            // the earlier entry.
            if (RecordView != null && RecordView.RecordEditMode == RecordEditMode.View)
                return;

            dictAttachments[newAttachment.ID] = newAttachment;
        }
        public void AttachmentUpdated(Attachment updatedAttachment)
        {
            if (RecordView != null && RecordView.RecordEditMode == RecordEditMode.View)
                return;

            // Only the four display fields are copied onto the tracked instance; an untracked ID
            // is ignored.
            if (dictAttachments.ContainsKey(updatedAttachment.ID))
            {
                var testAttach = dictAttachments[updatedAttachment.ID];
                testAttach.Caption = updatedAttachment.Caption;
                testAttach.Description = updatedAttachment.Description;
                testAttach.PrintImage = updatedAttachment.PrintImage;
                testAttach.ShowToPublic = updatedAttachment.ShowToPublic;
            }
        }
        /// <summary>
        /// Unlike add and update, removal ignores the edit mode, and it only stops tracking without
        /// deleting anything.
        /// </summary>
        public void AttachmentDeleted(Attachment oldAttachment)
        {
            if (dictAttachments.ContainsKey(oldAttachment.ID))
                dictAttachments.Remove(oldAttachment.ID);
        }
        #endregion

        #region RecordView Events
        /// <summary>
        /// Marks every tracked attachment whose foreign key matches the deleted row's id; each is
        /// deleted when the save commits or the edit is cancelled. When the attachment's foreign
        /// type has a mapped table, the row's table name must match it, and unmapped types match
        /// any table.
        /// </summary>
        private bool recordView_RecordDeleted(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            foreach (KeyValuePair<Int64, Attachment> kvp in dictAttachments)
            {
                Attachment attach = kvp.Value;
                if(dictForeignTypeTables.ContainsKey(attach.ForeignType))
                {
                    var testString = dictForeignTypeTables[attach.ForeignType];
                    if (testString != row.Table.TableName)
                        continue;
                }
                // Reading the Original version works even when the row is marked deleted, where
                // reading its current values throws.
                if (attach.ForeignKey == DataTools.ToType<long>(row["id", DataRowVersion.Original]))
                {
                    listDeletedAttachments.Add(attach);
                }
            }
            return true;
        }
        //Fires after the lead record is saved but before child
        //tables are resolved.
        public bool recordView_OnIdentityCreated(object identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            foreach (KeyValuePair<Int64, Attachment> kvp in dictAttachments)
            {
                Attachment attach = kvp.Value;
                if (dictForeignTypeTables.ContainsKey(attach.ForeignType))
                {
                    var testString = dictForeignTypeTables[attach.ForeignType];
                    if (testString != row.Table.TableName)
                        continue;
                }
                // The first match records the mapping and ends the loop. The mapping is keyed by
                // the old foreign key, so every other attachment sharing that key is still
                // re-pointed at commit.
                if (attach.ForeignKey == DataTools.ToType<long>(row["id"]))
                {
                    dictForeignKeys[attach.ForeignKey] = DataTools.ToType<long>(identity);
                    break;
                }
            }
            return true;
        }
        /// <summary>
        /// Same matching and mapping as recordView_OnIdentityCreated, applied to child-table rows
        /// as they receive identities.
        /// </summary>
        private bool recordView_ChildIdentityCreated(object identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            foreach (KeyValuePair<Int64, Attachment> kvp in dictAttachments)
            {
                Attachment attach = kvp.Value;
                if (dictForeignTypeTables.ContainsKey(attach.ForeignType))
                {
                    var testString = dictForeignTypeTables[attach.ForeignType];
                    if (testString != row.Table.TableName)
                        continue;
                }
                if (attach.ForeignKey == DataTools.ToType<long>(row["id"]))
                {
                    dictForeignKeys[attach.ForeignKey] = DataTools.ToType<long>(identity);
                    break;
                }
            }
            return true;
        }

        //The user Cancelled out of a record.
        public void recordView_RecordCanceled(object sender, EventArgs e)
        {
            // A new AttachmentManager is built for each event from the stored settings, using the
            // admin connection string.
            AttachmentManager attachManager = new AttachmentManager(adminDBInfo, attachmentDirectory, adminDBInfo.ConnectionString, fullDatabaseName, applicationType, sortAttachmentsByYearAdded);
            foreach (KeyValuePair<Int64, Attachment> kvp in dictAttachments)
            {
                Attachment attach = kvp.Value;
                // Attachments marked through row deletion and those still holding a negative
                // foreign key are deleted; others are left as they are.
                if (listDeletedAttachments.Contains(attach))
                    attachManager.DeleteAttachment(attach.ID);
                else if (attach.ForeignKey < 0)
                    attachManager.DeleteAttachment(attach.ID);
            }
            // Clearing also discards listDeleteOnSave, so attachments queued for deletion are kept
            // after a cancel.
            ClearData();
        } // End of the recordView_RecordCanceled() method.

        //Pass IDs from CommitSave back to the object.
        public void recordView_RecordSaveCommitted(object sender, EventArgs e)
        {
            AttachmentManager attachManager = new AttachmentManager(adminDBInfo, attachmentDirectory, adminDBInfo.ConnectionString, fullDatabaseName, applicationType, sortAttachmentsByYearAdded);
            foreach (KeyValuePair<Int64, Attachment> kvp in dictAttachments)
            {
                Attachment attach = kvp.Value;
                // Branch order matters. A deleted row's attachment is removed even if its key was
                // remapped. Otherwise a remapped key is written back, so ForeignKey -3 becomes
                // 1024 and is saved through UpdateAttachment. A still-negative key is deleted, and
                // a non-negative unmapped key is left untouched.
                if (listDeletedAttachments.Contains(attach))
                {
                    attachManager.DeleteAttachment(attach.ID);  
                    // The loop enumerates dictAttachments, so removing from listDeletedAttachments
                    // does not disturb it.
                    listDeletedAttachments.Remove(attach);
                }
                else if (dictForeignKeys.ContainsKey(attach.ForeignKey))
                {
                    attach.ForeignKey = dictForeignKeys[attach.ForeignKey];
                    attachManager.UpdateAttachment(attach);
                }
                else if (attach.ForeignKey < 0)
                    attachManager.DeleteAttachment(attach.ID);
            }
            // Queued deletions run after the tracked attachments are settled, whether or not each
            // attachment is still tracked.
            foreach (Attachment attach in listDeleteOnSave)
            {
                attachManager.DeleteAttachment(attach.ID);
            }
            // Resetting all four collections readies the manager for the next edit of the same
            // view.
            ClearData();
        } // End of the recordView_RecordSaveCommitted() method.
        #endregion

        /// <summary>
        /// The attachment is deleted only when the save commits; a cancel discards the request.
        /// </summary>
        public void AddAttachmentToDeletionList(Attachment attachment)
        {
            listDeleteOnSave.Add(attachment);
        }
    }
}
