using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Interfaces;
using MelveTor.RecordManagement;
using MelveTor.Security.User;
using MelveTor.Settings;

namespace MelveTor.PersistentManagement
{
    /// <summary>
    /// The editing engine behind an IPersistentView: it loads the view's persistent object (from
    /// its database settings table, or from its XML file), tracks edits, saves it with an audit
    /// record of the changed values, and cancels by reloading. The applications' persistent
    /// managers add the audit screens.
    /// </summary>
    public abstract class PersistentManagerBase
    {
        protected IPersistentView persistentView;

        /// <summary>
        /// The object's data as last loaded or saved, which audit details compare against.
        /// </summary>
        protected DataTable originalData;

        private ObjectEditMode _ObjectEditMode = ObjectEditMode.View;
        private bool _Loading;

        protected PersistentManagerBase(IPersistentView persistentView)
        {
            this.persistentView = persistentView;
            if (persistentView.PersistentObject != null)
                persistentView.PersistentObject.PropertyChanged += PersistentObject_PropertyChanged;
        }

        public GetAuditDataTableDelegate GetAuditDataTableDelegate { get; set; }
        public Type RecordAuditFormType { get; set; }
        public AuditDataFormatDelegate FormatAuditDetailsBeforeDisplay { get; set; }
        public AuditDataFilterDelegate FilterAuditRecordsBeforeDisplay { get; set; }
        public GetAuditReportToPrintDelegate AuditReportToPrintDelegate { get; set; }
        public bool ShowAuditPrintButton { get; set; }

        /// <summary>
        /// Edit once a property of the object changes; the view hears of every change of mode.
        /// </summary>
        public ObjectEditMode ObjectEditMode
        {
            get { return _ObjectEditMode; }
            set
            {
                if (_ObjectEditMode == value)
                    return;
                _ObjectEditMode = value;
                persistentView.OnObjectEditModeChanged(value);
            }
        }

        void PersistentObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_Loading)
                ObjectEditMode = ObjectEditMode.Edit;
        }

        public void RemoveSubscriptions()
        {
            if (persistentView.PersistentObject != null)
                persistentView.PersistentObject.PropertyChanged -= PersistentObject_PropertyChanged;
        }

        /// <summary>
        /// Loads the object on a worker and tells the view on the calling thread when it is loaded.
        /// </summary>
        public void ObjectLoadAsync()
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => Load();
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    OnPersistantObjectLoadFailed(e.Error);
                    return;
                }
                OnObjectLoaded();
            };
            worker.RunWorkerAsync();
        }

        private void OnObjectLoaded()
        {
            originalData = persistentView.PersistentObject.GetDataTable();
            persistentView.OnObjectLoaded();
            persistentView.OnAfterObjectLoaded();
            ObjectEditMode = ObjectEditMode.View;
        }

        /// <summary>
        /// Reads the object's values from its store into the object itself.
        /// </summary>
        private void Load()
        {
            IPersistent persistentObject = persistentView.PersistentObject;
            _Loading = true;
            try
            {
                persistentObject.OnLoading();
                if (persistentObject.SettingObjectType == SettingObjectType.File)
                {
                    if (!File.Exists(persistentObject.FileLocation))
                        return;
                    object loaded;
                    using (var stream = File.OpenRead(persistentObject.FileLocation))
                        loaded = new XmlSerializer(persistentObject.GetType()).Deserialize(stream);
                    foreach (PropertyInfo property in persistentObject.GetType().GetProperties())
                    {
                        if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && property.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Length == 0)
                            property.SetValue(persistentObject, property.GetValue(loaded, null), null);
                    }
                }
                else if (persistentObject.SettingObjectType == SettingObjectType.Database)
                {
                    BaseSettingsManager.Load(persistentObject);
                }
            }
            finally
            {
                _Loading = false;
            }
        }

        /// <summary>
        /// Saves the object when the view agrees, writes its audit record, and returns whether it was
        /// saved; a failure goes to OnPersistantObjectSaveFailed.
        /// </summary>
        public bool Save()
        {
            if (!persistentView.OnPreObjectSave())
                return false;
            OnPersistentObjectBeforeSave();
            if (!persistentView.OnObjectSaving())
                return false;
            IPersistent persistentObject = persistentView.PersistentObject;
            try
            {
                persistentObject.OnSaving();
                if (persistentObject.SettingObjectType == SettingObjectType.File)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(persistentObject.FileLocation)));
                    using (var stream = File.Create(persistentObject.FileLocation))
                        new XmlSerializer(persistentObject.GetType()).Serialize(stream, persistentObject);
                }
                else if (persistentObject.SettingObjectType == SettingObjectType.Database)
                {
                    ErrorCode result = BaseSettingsManager.Save(persistentObject);
                    if (result.Failed)
                        throw new ApplicationException(result.Message + " " + result.Details);
                    InsertAudit(persistentObject);
                }
            }
            catch (Exception ex)
            {
                OnPersistantObjectSaveFailed(ex);
                return false;
            }
            originalData = persistentObject.GetDataTable();
            persistentView.OnObjectSaved();
            ObjectEditMode = ObjectEditMode.View;
            return true;
        }

        private void InsertAudit(IPersistent persistentObject)
        {
            if (persistentObject.DbInfo == null)
                return;
            AuditRecord auditRecord = GetAuditRecord(GetObjectReferenceId(persistentObject.DbInfo.ApplicationType != ApplicationType.AdminDatabase));
            if (auditRecord.Details.Count == 0 || !persistentView.OnObjectAuditInserting(auditRecord, null, null))
                return;
            AuditManager.InsertAuditRecord(auditRecord, persistentObject.DbInfo);
        }

        /// <summary>
        /// Drops the edits by loading the object again.
        /// </summary>
        public void Cancel()
        {
            try
            {
                Load();
                OnObjectLoaded();
            }
            catch (Exception ex)
            {
                OnPersistantObjectLoadFailed(ex);
            }
            persistentView.OnObjectCanceled();
        }

        /// <summary>
        /// An update record of the object, with a detail for each changed value.
        /// </summary>
        public AuditRecord GetAuditRecord(object referenceId)
        {
            User user = GetUser();
            var auditRecord = new AuditRecord
            {
                AuditType = AuditTypes.UpdateRecord,
                ReferenceId = referenceId,
                ReferenceTable = GetObjectTableName(),
                Description = persistentView.GetObjectDisplayName(),
                UserName = user == null ? string.Empty : user.Username
            };
            FillAuditDetails(auditRecord);
            return auditRecord;
        }

        public string GetObjectTableName()
        {
            return persistentView.GetObjectTableNameForAuditing();
        }

        /// <summary>
        /// The details the applications' managers add; the base adds none.
        /// </summary>
        protected virtual void FillAuditDetails(AuditRecord auditRecord) { }

        public abstract object GetObjectReferenceId(bool isApplicationDatabase);
        public abstract User GetUser();

        public virtual void AddControlsToAuditControlInformationCache() { }
        public virtual void InitializeAuditControlInformationCache() { }
        public virtual void ViewAuditInformation() { }
        public virtual void ViewCurrentChangeInformation() { }
        public virtual void OnPersistentObjectBeforeSave() { }
        public virtual void OnPersistantObjectSaveFailed(Exception ex) { }
        public virtual void OnPersistantObjectLoadFailed(Exception ex) { }
    }
}
