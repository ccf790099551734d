/*
 * Fills a TableInformation's IndexColumns with the grid column definitions for a known table,
 * choosing the set by the lowercased table name. AddColumnInformation is the single dispatcher.
 * Each Add…Columns helper checks for its first key and adds its columns only when that key is
 * absent, so a second call on the same object adds nothing twice. Some helpers also set other
 * members of the TableInformation, such as the audit reference field, the marked field name or
 * per-column display options. Two of them read the connection's ApplicationType to decide which
 * columns apply.
 */
using System;



using System.Data;



using MelveTor.Security.User;

using MelveTor.Data.Auditing;

using System.Data.SqlTypes;



namespace MelveTor.Data

{
    /// <summary>

    /// This class is used to manage adding columns to column grids based on

    /// the table name.

    /// </summary>
    public class TableFieldInformationManager
    {
        #region Constructors



        /// <summary>

        /// Initializes a new instance of the TableFieldInformationManager class.

        /// </summary>
        public TableFieldInformationManager()
        {           

        }



        #endregion Constructors



        #region Accessors



        /// <summary>

        /// Adds the column information.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        public virtual void AddColumnInformation(TableInformation tableInformation)

        {

            // Matching ignores case because the name is lowercased first, so "Users" and "USERS"
            // both reach AddUserColumns. A name with no case here leaves the columns untouched.
            // TableName must not be null, or ToLower throws before any case is tried.
            switch (tableInformation.TableName.ToLower())

            {

                case "users":

                    this.AddUserColumns(tableInformation);

                    break;



                case "groups":

                    this.AddGroupColumns(tableInformation);

                    break;

                case "cvtgroups":

                    this.AddCVTGroupColumns(tableInformation);

                    break;

                case "adminpicklist":

                    this.AddAdminPickListColumns(tableInformation);

                    break;

                case "zipcodes":

                    this.AddZipCodeColumns(tableInformation);

                    break;

                case "journalentries":

                    this.AddJournalEntryColumns(tableInformation);

                    break;

                case "audit":

                    this.AddAuditColumns(tableInformation);

                    break;



                case "qtextcategories":

                    this.AddQuickTextCategoryColumns(tableInformation);

                    break;


                case "sharedprogramfolder":

                    this.AddSharedProgramFolderColumns(tableInformation);

                    break;
                    
                case "saleinstruments":

                    this.AddSaleInstrumentsColumns(tableInformation);

                    break;

                case "taxablestatuses":

                    this.AddTaxableStatusesColumns(tableInformation);

                    break;

                case "propertyclasscodes":

                    this.AddPropertyClassColumns(tableInformation);

                    break;

                case "schooldistrictcode":

                    this.AddSchoolDistrictColumns(tableInformation);

                    break;



            }

        }



        /// <summary>
        /// This table is keyed on applicationType rather than id, so the guard checks that column
        /// instead.
        /// </summary>
        protected void AddSharedProgramFolderColumns(TableInformation tableInformation)

        {
            if (!tableInformation.IndexColumns.ContainsKey("applicationType"))
            {
                tableInformation.IndexColumns.Add("applicationType", new TableFieldInformation(typeof(Int32), "applicationType", "ApplicationType", true));
                tableInformation.IndexColumns.Add("path", new TableFieldInformation(typeof(String), "path", "Path", false));

                // AuditReferenceField1 is set nowhere else in this class, and here it is set
                // inside the guard, so only on the call that first adds the columns.
                tableInformation.AuditReferenceField1 = "applicationType";
            }
        }


        /// <summary>

        /// Adds the quick text category columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddQuickTextCategoryColumns(TableInformation tableInformation)

        {
            // When connection details are present, building department and field inspection
            // applications get no quick text category columns, and the method returns before
            // touching IndexColumns. With no connection details the columns are added as usual.
            if (tableInformation.ConnectionInformation != null)
            {
                if (tableInformation.ConnectionInformation.ApplicationType == ApplicationType.BuildingDepartment ||
                    tableInformation.ConnectionInformation.ApplicationType == ApplicationType.FieldInspection)
                {
                    return;
                }
            }
            if (!tableInformation.IndexColumns.ContainsKey("id"))
            {
                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int32), "id", "ID", false));

                tableInformation.IndexColumns.Add("categoryName", new TableFieldInformation(typeof(string), "categoryName", "Category Name"));
            }

        }



        /// <summary>

        /// Adds the admin pick list columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddAdminPickListColumns(TableInformation tableInformation)

        {

            // This follows the same guard pattern as the other helpers: id is always the first
            // column added, so its presence is taken to mean the whole set is already there.
            if (!tableInformation.IndexColumns.ContainsKey("id"))

            {

                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "ID", false));



                tableInformation.IndexColumns.Add("pickListTypeName", new TableFieldInformation(typeof(string), "pickListTypeName", "Item"));

            }

        }



        /// <summary>
        /// Sale instruments, taxable statuses, property class codes and school district codes share
        /// one layout: an Int64 id plus Code and Description text columns, added together once.
        /// </summary>
        protected void AddSaleInstrumentsColumns(TableInformation tableInformation)
        {
            if (!tableInformation.IndexColumns.ContainsKey("id"))
            {
                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "ID", false));

                tableInformation.IndexColumns.Add("Code", new TableFieldInformation(typeof(string), "Code", "Code"));
                tableInformation.IndexColumns.Add("Description", new TableFieldInformation(typeof(string), "Description", "Description"));
            }
        }


        protected void AddTaxableStatusesColumns(TableInformation tableInformation)
        {
            if (!tableInformation.IndexColumns.ContainsKey("id"))
            {
                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "ID", false));

                tableInformation.IndexColumns.Add("Code", new TableFieldInformation(typeof(string), "Code", "Code"));
                tableInformation.IndexColumns.Add("Description", new TableFieldInformation(typeof(string), "Description", "Description"));
            }
        }

        protected void AddPropertyClassColumns(TableInformation tableInformation)
        {
            if (!tableInformation.IndexColumns.ContainsKey("id"))
            {
                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "ID", false));

                tableInformation.IndexColumns.Add("Code", new TableFieldInformation(typeof(string), "Code", "Code"));
                tableInformation.IndexColumns.Add("Description", new TableFieldInformation(typeof(string), "Description", "Description"));
            }
        }

        protected void AddSchoolDistrictColumns(TableInformation tableInformation)
        {
            if (!tableInformation.IndexColumns.ContainsKey("id"))
            {
                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "ID", false));

                tableInformation.IndexColumns.Add("Code", new TableFieldInformation(typeof(string), "Code", "Code"));
                tableInformation.IndexColumns.Add("Description", new TableFieldInformation(typeof(string), "Description", "Description"));
            }
        }


        /// <summary>

        /// Adds the group columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddGroupColumns(TableInformation tableInformation)

        {

            // Groups key their id as Int32, while the pick list, zip code, audit and code tables
            // use Int64.
            if (!tableInformation.IndexColumns.ContainsKey("id"))

            {

                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int32), "id", "ID", false));



                tableInformation.IndexColumns.Add("name", new TableFieldInformation(typeof(string), "name", "Name"));



                tableInformation.IndexColumns.Add("primaryContact", new TableFieldInformation(typeof(string), "primaryContact", "Primary Contact"));

            }

        }



        /// <summary>

        /// Adds the CVT group columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddCVTGroupColumns(TableInformation tableInformation)

        {

            // CVT groups use the group layout with one extra unit column after primaryContact.
            if (!tableInformation.IndexColumns.ContainsKey("id"))

            {

                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int32), "id", "ID", false));



                tableInformation.IndexColumns.Add("name", new TableFieldInformation(typeof(string), "name", "Name"));



                tableInformation.IndexColumns.Add("primaryContact", new TableFieldInformation(typeof(string), "primaryContact", "Primary Contact"));



                tableInformation.IndexColumns.Add("unit", new TableFieldInformation(typeof(string), "unit", "Unit"));

            }

        }



        /// <summary>

        /// Adds the zip code columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddZipCodeColumns(TableInformation tableInformation)

        {

            // The keys keep their capitalised form (Zip, City, State), and later lookups by
            // indexer must use that exact spelling.
            if (!tableInformation.IndexColumns.ContainsKey("id"))

            {

                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "ID", false));



                tableInformation.IndexColumns.Add("Zip", new TableFieldInformation(typeof(string), "Zip", "Zip Code"));



                tableInformation.IndexColumns.Add("City", new TableFieldInformation(typeof(string), "City", "City"));



                tableInformation.IndexColumns.Add("State", new TableFieldInformation(typeof(string), "State", "State"));

            }

        }



        /// <summary>

        /// Adds the user columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddUserColumns(TableInformation tableInformation)

        {

            if (!tableInformation.IndexColumns.ContainsKey("id"))

            {

                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int32), "id", "ID", false));



                tableInformation.IndexColumns.Add("userName", new TableFieldInformation(typeof(string), "userName", "User Name"));



                tableInformation.IndexColumns.Add("name", new TableFieldInformation(typeof(string), "name", "Name"));



                tableInformation.IndexColumns.Add("emailAddress", new TableFieldInformation(typeof(string), "emailAddress", "Email", false));

            }

        }



        /// <summary>

        /// Adds the audit columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddAuditColumns(TableInformation tableInformation)

        {

            if (!tableInformation.IndexColumns.ContainsKey("id"))

            {

                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "ID", false));



                tableInformation.IndexColumns.Add("referenceTable", new TableFieldInformation(typeof(string), "referenceTable", "Table"));



                // referenceId reuses the "Table" header of referenceTable. It has ShowField set to
                // false on the next line, so the grid presents just one column under that header.
                tableInformation.IndexColumns.Add("referenceId", new TableFieldInformation(typeof(Int64), "referenceId", "Table", false));

                tableInformation.IndexColumns["referenceId"].ShowField = false;



                tableInformation.IndexColumns.Add("auditDateTime", new TableFieldInformation(typeof(DateTime), "auditDateTime", "Date/Time"));

                // "g" is the standard .NET general date/short-time format specifier, giving date
                // and hours:minutes without seconds.
                tableInformation.IndexColumns["auditDateTime"].CellFormat = "g";

                // Of all the columns this class defines, auditDateTime is the only one flagged as
                // descending.
                tableInformation.IndexColumns["auditDateTime"].IsDescendingColumn = true;



                tableInformation.IndexColumns.Add("description", new TableFieldInformation(typeof(string), "description", "Description"));



                tableInformation.IndexColumns.Add("userName", new TableFieldInformation(typeof(string), "userName", "User Name"));



                tableInformation.IndexColumns.Add("auditType", new TableFieldInformation(typeof(int), "auditType", "Audit Type"));

                // The stored integer is shown through AuditTypesStrings.Values as an Enumeration,
                // unlike journalCode below, which is set up with TextStrings.
                tableInformation.IndexColumns["auditType"].SetColumnAsIndexBased(AuditTypesStrings.Values, ColumnStringsTypes.Enumeration);

            }

        }



        /// <summary>

        /// Adds the journal entry columns.

        /// </summary>

        /// <param name="tableInformation">The table information.</param>

        protected virtual void AddJournalEntryColumns(TableInformation tableInformation)

        {


            if (!tableInformation.IndexColumns.ContainsKey("id"))
            {
                // The key column here is headed "Transaction Number" rather than "ID".
                tableInformation.IndexColumns.Add("id", new TableFieldInformation(typeof(Int64), "id", "Transaction Number", true));



                tableInformation.IndexColumns.Add("journalCode", new TableFieldInformation(typeof(string), "journalCode", "Journal Code"));



                tableInformation.IndexColumns.Add("postDate", new TableFieldInformation(typeof(DateTime), "postDate", "Post Date"));



                tableInformation.IndexColumns.Add("posted", new TableFieldInformation(typeof(bool), "posted", "Posted"));



                tableInformation.IndexColumns.Add("description", new TableFieldInformation(typeof(string), "description", "Description"));

                // Text searches on description use Contains, so a search term can match anywhere
                // in the value; the other journal columns keep their default search method.
                tableInformation.IndexColumns["description"].TextSearchMethod = TextSearchMethod.Contains;



                tableInformation.IndexColumns.Add("referenceNumber", new TableFieldInformation(typeof(string), "referenceNumber", "Reference Num"));



                tableInformation.IndexColumns.Add("journalizationDate", new TableFieldInformation(typeof(DateTime), "journalizationDate", "Journ. Date"));



                tableInformation.IndexColumns.Add("referenceNumber2", new TableFieldInformation(typeof(string), "referenceNumber2", "Reference Num2"));



                tableInformation.IndexColumns.Add("referenceID", new TableFieldInformation(typeof(Int64), "referenceID", "Reference ID"));

                tableInformation.IndexColumns["referenceId"].ShowField = false;



                tableInformation.IndexColumns.Add("name", new TableFieldInformation(typeof(string), "name", "Name"));



                tableInformation.IndexColumns.Add("username", new TableFieldInformation(typeof(string), "username", "User Name"));



                tableInformation.IndexColumns.Add("marked", new TableFieldInformation(typeof(bool), "marked", "Marked"));



                tableInformation.IndexColumns.Add("debitAmount", new TableFieldInformation(typeof(double), "debitAmount", "DR Amount"));



                tableInformation.IndexColumns.Add("creditAmount", new TableFieldInformation(typeof(double), "creditAmount", "Total Journal Entry Amount"));



                // debitAmount is added but hidden. The only visible amount is the credit column,
                // whose header reads as the total journal entry amount.
                tableInformation.IndexColumns["debitAmount"].ShowField = false;

                
                // The extra column depends on the application. Any application other than General
                // Ledger gets glAppJournalEntryID, and General Ledger gets entryDate. When the
                // connection details are null, neither is added, because both tests require them
                // to be non-null.
                if (tableInformation.ConnectionInformation != null && tableInformation.ConnectionInformation.ApplicationType != ApplicationType.GeneralLedger)
                    tableInformation.IndexColumns.Add("glAppJournalEntryID", new TableFieldInformation(typeof(Int64), "glAppJournalEntryID", "GL Transaction Number")); 
                else
                
                if (tableInformation.ConnectionInformation != null && tableInformation.ConnectionInformation.ApplicationType == ApplicationType.GeneralLedger)
                {
                    tableInformation.IndexColumns.Add("entryDate", new TableFieldInformation(typeof(DateTime), "entryDate", "Actual Date Posted"));
                }
            }



            // These last steps sit outside the id guard. Every call therefore sets the marked
            // field name and the journalCode lookup again, even when the columns already existed.
            tableInformation.MarkedFieldName = "marked";



            var journalCodesExceptSystemCode = SystemJournalCodesStrings.GetCodeArray();

            // Every code after the first is copied into an array one element shorter. For example,
            // a four-element array [c0, c1, c2, c3] yields [c1, c2, c3]. The source must hold at
            // least one element, since an empty one would make the requested size negative.
            string[] codes = new string[journalCodesExceptSystemCode.Length - 1];

            for (int i = 1; i < journalCodesExceptSystemCode.Length; i++)

            {

                codes[i - 1] = journalCodesExceptSystemCode[i];

            }

            // The indexer needs journalCode to be present. It is added inside the guard above,
            // together with id, so it exists whenever that guard has run for this object.
            tableInformation.IndexColumns["journalCode"].SetColumnAsIndexBased(codes, ColumnStringsTypes.TextStrings);

        }


        /// <summary>
        /// Builds a field from an ADO.NET DataColumn, using the column's Caption as the header
        /// text. Any Int16 column is reported as bool, and every other data type passes through
        /// unchanged.
        /// </summary>
        protected TableFieldInformation CreateTableFieldInformation(DataColumn dataColumn)
        {
            Type t = dataColumn.DataType;
            if (t == typeof(short))
            {
                t = typeof(bool);
            }

            return new TableFieldInformation(t, dataColumn.ColumnName, dataColumn.Caption);
        }



        #endregion Accessors

    }

}
