/*
 * Provides the WinForms side of a persistent-object manager. It binds the view's object to its
 * BindingSource, shows audit history and change previews, builds per-column audit details, and
 * reports load and save failures in message boxes. An audit helper created in the constructor
 * keeps a cache of bound controls that is rebuilt before each save. FillAuditDetails uses that
 * cache for display strings and column names when it compares the original row with the current
 * one. Most members override hooks declared in PersistentManagerBase.
 */
using System;
using System.Linq;
using MelveTor.Interfaces;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Tools;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Tools;
using System.Data;
using MelveTor.Data.Auditing;
using MelveTor.Security.User;
using LanbeLia.Settings;
using MelveTor.PersistentManagement;

namespace LanbeLia.UserInterface
{
    public class PersistentManager : PersistentManagerBase
    {
        /// <summary>
        /// Created with a null argument in the constructor and refilled from the view's
        /// BindingSource before each save.
        /// </summary>
        public AuditControlFieldDisplayCacheHelper auditControlHelper;
        private AddAuditRowToGridDelegate _AddAuditRowToGridDelegate = null;
        /// <summary>
        /// Passed to the audit summary form only when GetAuditDataTableDelegate and
        /// RecordAuditFormType are also set.
        /// </summary>
        public AddAuditRowToGridDelegate AddAuditRowToGridDelegate
        {
            get { return _AddAuditRowToGridDelegate; }
            set { _AddAuditRowToGridDelegate = value; }
        }

        /// <summary>
        /// The view's BindingSource must really be a BindingSource: otherwise the as-cast yields
        /// null and the assignment throws. Its DataSource becomes the persistent object, so bound
        /// controls show that object.
        /// </summary>
        public PersistentManager(IPersistentView persistentView)
            : base(persistentView)
        {
            (this.persistentView.BindingSource as BindingSource).DataSource = this.persistentView.PersistentObject;
            auditControlHelper = new AuditControlFieldDisplayCacheHelper(null);
        }

        public override void AddControlsToAuditControlInformationCache()
        {
            auditControlHelper.AddBoundControlsToCache(persistentView.GetObjectTableNameForAuditing(), (BindingSource)persistentView.BindingSource);
        }

        /// <summary>
        /// Clears the cache first so entries from an earlier binding do not remain.
        /// </summary>
        public override void InitializeAuditControlInformationCache()
        {
            auditControlHelper.ClearCache();
            AddControlsToAuditControlInformationCache();
        }

        public override void ViewAuditInformation()
        {
            base.ViewAuditInformation();

            // Dynamic setting objects get only the base behaviour and no summary form.
            if (persistentView.PersistentObject.SettingObjectType == SettingObjectType.Dynamic)
            {
                return;
            }

            RecordAuditSummaryForm recordAuditSummaryForm = null;

            // The delegate-taking constructor is used only when all three members are set;
            // otherwise the form gets just the table name and reference id. In both branches a
            // configured RecordAuditSummaryFormType replaces the built-in form, and CreateInstance
            // needs that type to have a constructor matching the passed arguments.
            if (GetAuditDataTableDelegate != null && AddAuditRowToGridDelegate != null && RecordAuditFormType != null)
            {
                if (ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType != null)
                    recordAuditSummaryForm = (RecordAuditSummaryForm)Activator.CreateInstance(
                    ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType,
                    GetObjectTableName(),
                    GetObjectReferenceId(),
                    GetAuditDataTableDelegate,
                    AddAuditRowToGridDelegate,
                    RecordAuditFormType);
                else
                    recordAuditSummaryForm = new RecordAuditSummaryForm(
                        GetObjectTableName(),
                        GetObjectReferenceId(),
                        GetAuditDataTableDelegate,
                        AddAuditRowToGridDelegate,
                        RecordAuditFormType);
            }
            else
            {
                if (ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType != null)
                    recordAuditSummaryForm = (RecordAuditSummaryForm)Activator.CreateInstance(
                    ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType,
                    GetObjectTableName(),
                    GetObjectReferenceId());
                else
                    recordAuditSummaryForm = new RecordAuditSummaryForm(GetObjectTableName(), GetObjectReferenceId());
            }

            // Optional hooks are copied only when set, so otherwise the form keeps its own values.
            if (FormatAuditDetailsBeforeDisplay != null)
            {
                recordAuditSummaryForm.FormatAuditDetailsBeforeDisplay = FormatAuditDetailsBeforeDisplay;
            }

            if (FilterAuditRecordsBeforeDisplay != null)
            {
                recordAuditSummaryForm.FilterAuditRecordsBeforeDisplay = FilterAuditRecordsBeforeDisplay;
            }

            if (AuditReportToPrintDelegate != null)
            {
                recordAuditSummaryForm.AuditRecordToPrintDelegate = AuditReportToPrintDelegate;
            }

            recordAuditSummaryForm.ShowPrintButton = ShowAuditPrintButton;

            recordAuditSummaryForm.ConnectionInformation = persistentView.PersistentObject.DbInfo;
            recordAuditSummaryForm.AuditTrailType = AuditTrailType.General;
            recordAuditSummaryForm.DisplayName = persistentView.GetObjectDisplayName();
            // Shown modally; disposal happens only after the dialog closes.
            recordAuditSummaryForm.ShowDialog();
            recordAuditSummaryForm.Dispose();
            recordAuditSummaryForm = null;
        }


        public override void ViewCurrentChangeInformation()
        {
            base.ViewCurrentChangeInformation();
            // The id comes from GetObjectReferenceId, which uses database settings rather than the
            // object's own data.
            object Id = GetObjectReferenceId();
            AuditRecord rec = GetAuditRecord(Id);

            // The view is handed the record before the preview form is created.
            persistentView.OnObjectAuditPreview(rec);

            using (RecordAuditPreviewForm p = new RecordAuditPreviewForm(AuditTrailType.General, rec))
            {
                p.DisplayName = persistentView.GetObjectDisplayName();
                p.ShowDialog();
            }
        }

        public override void OnPersistentObjectBeforeSave()
        {
            // Rebuilds the control cache right before a save, so the audit detail text uses the
            // controls bound at that moment.
            AddControlsToAuditControlInformationCache();
        }

        public override void OnPersistantObjectSaveFailed(Exception ex)
        {
            BMessageBoxWithDetails.Show("Failed saving.", "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Adds one update detail per changed column, comparing originalData with the current
        /// table. It runs only when both tables hold exactly one row.
        /// </summary>
        protected override void FillAuditDetails(AuditRecord auditRecord)
        {
            base.FillAuditDetails(auditRecord);
            //Find each change
			DataTable tempUpdatedFiltered = persistentView.PersistentObject.GetDataTable();
			//Added the next if line check so will still work with other object that have data srouces but are not savable.
			if (originalData == null || originalData.Rows.Count != 1 || tempUpdatedFiltered.Rows.Count != 1)
				return;

			foreach (DataColumn col in originalData.Columns)
			{
				object one = originalData.Rows[0][col.ColumnName];
				object two = tempUpdatedFiltered.Rows[0][col.ColumnName];

				//DBNull values have to be detected here so that a change to or from an empty value is stored in the audit trail.
				bool oneIsNull = one == null || one == DBNull.Value;
				bool twoIsNull = two == null || two == DBNull.Value;

				// Two empty values count as no change. A change between DBNull and a value falls
				// through and can be recorded.
				if (oneIsNull && twoIsNull)
				{
					continue;
				}
				else if (!oneIsNull && !twoIsNull && one.Equals(two))
				{
					continue;
				}
                else if (one is IConvertible && two is IConvertible)
                {
                    string oneStr = one.ToType<string>();
                    string twoStr = two.ToType<string>();
                    // Starts from plain string conversions, which the helper may replace by ref
                    // with display text for the column.
                    auditControlHelper.GetAuditTrailOldAndNewValueStrings(persistentView.GetObjectTableNameForAuditing(), col.ColumnName, one, two, ref oneStr, ref twoStr, false);

                    //Create new detail item
                    AuditDetailItem detailItem = new AuditDetailItem(
                        GetObjectReferenceId(),
                        GetObjectTableName(),
                        col.ColumnName,
                        auditControlHelper.GetColumnDisplayName(GetObjectTableName(), col.ColumnName),
                        oneStr,
                        twoStr,
                        AuditTypes.UpdateRecord);

                    auditRecord.Details.Add(detailItem);
                }
            }
        }

        /// <summary>
        /// A user-defined DbInfo makes isApplicationDatabase false; without DbInfo it stays true.
        /// </summary>
        private object GetObjectReferenceId()
        {
            LorreviaProvider provider;
            bool isApplicationDatabase = true;
            if (persistentView.PersistentObject.DbInfo != null)
            {
                provider = LorreviaProviderFactory.GetProvider(persistentView.PersistentObject.DbInfo.DBType);

                if (persistentView.PersistentObject.DbInfo.ApplicationType == MelveTor.ApplicationType.UserDefined)
                {
                    isApplicationDatabase = false;
                }
            }
            else
            {
                provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
            }

            return GetObjectReferenceId(isApplicationDatabase);
        }

        /// <summary>
        /// Returns the application database settings' Guid only when GUID keys are in use and the
        /// database is the application one; every other case returns the int -1.
        /// </summary>
        public override object GetObjectReferenceId(bool isApplicationDatabase)
        {
            if (ApplicationGlobal.ApplicationConstants.UsingGuidKeys &&
                    isApplicationDatabase)
            {
                return ApplicationGlobal.ApplicationDatabaseSettings.Guid;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Shows load failures to the user with the exception details; nothing is rethrown here.
        /// </summary>
        public override void OnPersistantObjectLoadFailed(Exception ex)
        {
            BMessageBoxWithDetails.ShowError("Error loading data.", ex);
        }

        /// <summary>
        /// Returns the application-wide user held by ApplicationGlobal.
        /// </summary>
        public override User GetUser()
        {
            return ApplicationGlobal.User;
        }


    }
}
