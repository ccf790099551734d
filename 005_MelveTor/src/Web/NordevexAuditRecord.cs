using System;
using System.Data;
using System.Collections.Generic;

namespace MelveTor.Web
{
    /// <summary>
    /// One audit entry with its column-level details. It converts to and from a single-row DataSet
    /// table named "NordevexAuditRecord".
    /// </summary>
    public class NordevexAuditRecord
    {
        /// <summary>
        /// Front door the city belongs to.
        /// </summary>
        public int UnitID { get; set; }

        /// <summary>
        /// The user who is taking the action.
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// Summary text that describes what changed.
        /// "Value changed from 'my text value' to 'my new text value'."
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// Long description text.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// What type of action is being taken. Whether it is a change to the value
        /// or if this is a new value (create) or if we are deleting a value, etc.
        /// </summary>
        public NordevexAuditType AuditType { get; set; }

        /// <summary>
        /// What type of data is being audited. Inventory change, etc.
        /// </summary>
        public NordevexAuditRecordType AuditRecordType { get; set; }

        /// <summary>
        /// Database key that we are the audit record for.
        /// </summary>
        public long RecordKey { get; set; }

        /// <summary>
        /// The list of individual column changes that are being audited.
        /// </summary>
        public List<NordevexAuditDetail> AuditDetails { get; set; }

        /// <summary>
        /// Creates an empty NordevexAuditRecord without initializing any settings.
        /// </summary>
        public NordevexAuditRecord()
        {
        }

        /// <summary>
        /// Creates a Record with default types for the properties.
        /// </summary>
        public NordevexAuditRecord(int unitId, int userId, string summary)
        {
            // Gives every property a non-null starting value, unlike the parameterless
            // constructor, which leaves AuditDetails and the strings null.
            this.AuditType = NordevexAuditType.NotSet;
            this.AuditRecordType = NordevexAuditRecordType.NotSet;
            this.RecordKey = -1L;  
            this.Description = string.Empty;

            this.UnitID = unitId;
            this.UserID = userId;
            this.Summary = summary;
            //Here is the NordevexAuditDetail link. 
            this.AuditDetails = new List<NordevexAuditDetail>();
        }

        /// <summary>
        /// This constructor attempts to unpack the DataSet and populate the values of the AddAuditRecord class.
        /// The list of NordevexAuditDetail class objects (AuditDetails) starts out empty.
        /// </summary>
        public NordevexAuditRecord(DataSet auditRecord)
        {
            // Reads only the first row. Extra rows are ignored, and a missing or empty table
            // throws.
            string tablename = "NordevexAuditRecord";
            if(auditRecord.Tables.Contains(tablename) && auditRecord.Tables[tablename].Rows.Count > 0)
            {
                DataRow row = auditRecord.Tables[tablename].Rows[0];
                UnitID = row["UnitID"].ToType<int>();
                UserID = row["UserID"].ToType<int>();
                // The enums are stored as int columns by AsDataSet and converted back here, so the
                // column names and types in both methods must stay in step.
                AuditType = row["AuditType"].ToType<NordevexAuditType>();
                Summary = row["Summary"].ToType<string>();
                Description = row["Description"].ToType<string>();
                AuditRecordType = row["AuditRecordType"].ToType<NordevexAuditRecordType>();
                RecordKey = row["RecordKey"].ToType<long>();
                //Here is the NordevexAuditDetail link. 
                AuditDetails = new List<NordevexAuditDetail>();                
            }
            else
            {
                throw new System.Exception("Failed to unpack auditRecord DataTable.");
            }
        }

        /// <summary>
        /// Outputs sets as a dataset.
        /// </summary>
        public DataSet AsDataSet()
        {
            // Writes one row with the seven scalar properties. AuditDetails is not included, so
            // details do not round-trip through this DataSet.
            var ds = new DataSet();
            //This is the definition of the NordevexAuditRecord dataset format used in the NordevexAuditServiceTools
            var tbl = ds.Tables.Add("NordevexAuditRecord");
            //Seven columns - the properties in this class
            tbl.Columns.Add("UnitID", typeof(int));
            tbl.Columns.Add("UserID", typeof(int));
            tbl.Columns.Add("Summary", typeof(string));
            tbl.Columns.Add("Description", typeof(string));
            // Enums are written as their int values, which the DataSet constructor converts back
            // with ToType.
            tbl.Columns.Add("AuditType", typeof(int));
            tbl.Columns.Add("AuditRecordType", typeof(int));
            tbl.Columns.Add("RecordKey", typeof(long));
            
            // Values must be in the same order as the columns added above.
            tbl.Rows.Add(this.UnitID, this.UserID, this.Summary, this.Description, (int)this.AuditType, (int)this.AuditRecordType, this.RecordKey);

            return ds;
        }
    }
}
