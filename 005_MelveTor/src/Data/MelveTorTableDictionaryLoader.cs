/*
 * Registers a fixed set of known tables as TableInformation entries in a caller's dictionary,
 * choosing either the regular or the admin connection for each one. Callers can limit the load to
 * the table names they pass. An empty or absent name list loads every table. LoadTableInformation
 * fetches a single entry, with column details, into a fresh dictionary. LoadLinkedTableDictionary
 * adds tables that belong to a linked application, and only when that link is supported for the
 * current application type.
 */
using System;
using System.Collections.Generic;
using MelveTor.ProgramLinking;
using MelveTor.Security.User;

namespace MelveTor.Data
{
    public static class MelveTorTableDictionaryLoader
    {
        /// <summary>
        /// Builds a throwaway case-insensitive dictionary that holds only the requested table. It
        /// returns null when the name matches none of the known tables. An empty name ends up
        /// loading every table, and the lookup of the empty name then finds nothing.
        /// </summary>
        public static TableInformation LoadTableInformation(DatabaseConnectionInformation connectionInformation, DatabaseConnectionInformation adminConnectionInformation, User user, string tableName)
        {
            var result = new Dictionary<string, TableInformation>(StringComparer.InvariantCultureIgnoreCase);
            LoadDictionary(connectionInformation, adminConnectionInformation, result, user, true, tableName);
            if (result.ContainsKey(tableName))
                return result[tableName];
            return null;
        }

        /// <summary>
        /// Each block below adds one table when its name was requested, or when no names were
        /// requested at all. Adding into tableInformationDictionary throws if that dictionary
        /// already holds the same key, so calling this twice on the same dictionary for the same
        /// table fails.
        /// </summary>
        public static void LoadDictionary(DatabaseConnectionInformation connectionInformation, DatabaseConnectionInformation adminConnectionInformation, Dictionary<string, TableInformation> tableInformationDictionary, User user, bool fillColumnInformation, params string[] tableNames)
        {
            // Serves as a case-insensitive set of the requested names. Empty and null names are
            // skipped. Passing the same name twice, even in different case, makes Add throw.
            Dictionary<string, string> tableNameDictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            foreach (string tableName in tableNames)
            {
                if (!string.IsNullOrEmpty(tableName))
                    tableNameDictionary.Add(tableName, tableName);
            }
            // The Count == 0 test makes an empty request mean every table. Once any real name is
            // given, only the matching blocks run.
            if (tableNameDictionary.ContainsKey("QTextCategories") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("QTextCategories", new TableInformation(user, "QTextCategories", "id", typeof(int), "categoryName", string.Empty, connectionInformation, "Category"));
            if (tableNameDictionary.ContainsKey("ZipCodes") || tableNameDictionary.Count == 0)
            {
                // This and the other tables marked as admin tables use adminConnectionInformation.
                // The QTextCategories and Audit tables use the regular connection.
                tableInformationDictionary.Add("ZipCodes", new TableInformation(user, "ZipCodes", "id", typeof(long), "Zip", string.Empty, adminConnectionInformation, "Zip Code"));
                tableInformationDictionary["ZipCodes"].IsAdminTable = true;
                tableInformationDictionary["ZipCodes"].AllowEditRecordFromSearch = true;
            }
            if (tableNameDictionary.ContainsKey("Audit") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("Audit", new TableInformation(user, "Audit", "id", typeof(Int64), "auditDateTime", string.Empty, connectionInformation, "Audit"));
            if (tableNameDictionary.ContainsKey("Users") || tableNameDictionary.Count == 0)
            {
                tableInformationDictionary.Add("Users", new TableInformation(user, "Users", "id", typeof(int), "userName", string.Empty, adminConnectionInformation, "User"));
                tableInformationDictionary["Users"].IsAdminTable = true;
                // The user name column serves as the audit reference field and is shown with a
                // friendly description; Groups and CVTGroups do the same with their name column.
                tableInformationDictionary["Users"].AuditReferenceField1 = "userName";
                tableInformationDictionary["Users"].ColumnDescriptions.Add("userName", "User Name");
            }
            if (tableNameDictionary.ContainsKey("Groups") || tableNameDictionary.Count == 0)
            {
                tableInformationDictionary.Add("Groups", new TableInformation(user, "Groups", "id", typeof(int), "name", string.Empty, adminConnectionInformation, "Group"));
                tableInformationDictionary["Groups"].IsAdminTable = true;
                tableInformationDictionary["Groups"].AuditReferenceField1 = "name";
                tableInformationDictionary["Groups"].ColumnDescriptions.Add("name", "Group Name");
            }
            if (tableNameDictionary.ContainsKey("CVTGroups") || tableNameDictionary.Count == 0)
            {
                tableInformationDictionary.Add("CVTGroups", new TableInformation(user, "CVTGroups", "id", typeof(int), "name", string.Empty, adminConnectionInformation, "CVT Group"));
                tableInformationDictionary["CVTGroups"].IsAdminTable = true;
                tableInformationDictionary["CVTGroups"].AuditReferenceField1 = "name";
                tableInformationDictionary["CVTGroups"].ColumnDescriptions.Add("name", "Group Name");
            }
            if (tableNameDictionary.ContainsKey("AdminPickList") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("AdminPickList", new TableInformation(user, "AdminPickList", "id", typeof(Int64), "pickListTypeName", string.Empty, adminConnectionInformation, "Item"));
            if (tableNameDictionary.ContainsKey("TaxableStatuses") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("TaxableStatuses", new TableInformation(user, "TaxableStatuses", "id", typeof(Int64), "Code", string.Empty, adminConnectionInformation, "Taxable Status"));
            if (tableNameDictionary.ContainsKey("SaleInstruments") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("SaleInstruments", new TableInformation(user, "SaleInstruments", "id", typeof(Int64), "Code", string.Empty, adminConnectionInformation, "Instrument of Sale"));
            if (tableNameDictionary.ContainsKey("PropertyClassCodes") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("PropertyClassCodes", new TableInformation(user, "PropertyClassCodes", "id", typeof(Int64), "Code", string.Empty, adminConnectionInformation, "Property Class"));
            if (tableNameDictionary.ContainsKey("SchoolDistrictCode") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("SchoolDistrictCode", new TableInformation(user, "SchoolDistrictCode", "id", typeof(Int64), "Code", string.Empty, adminConnectionInformation, "School District"));
            // This table's key field and its fourth constructor argument are both applicationType,
            // unlike the other tables, which use id as the key.
            if (tableNameDictionary.ContainsKey("SharedProgramFolder") || tableNameDictionary.Count == 0)
                tableInformationDictionary.Add("SharedProgramFolder", new TableInformation(user, "SharedProgramFolder", "applicationType", typeof(Int32), "applicationType", string.Empty, adminConnectionInformation, "Shared Program Folder"));

            // Column information is added for every entry in the dictionary, including entries the
            // caller put there before this call, not just the ones added here.
            if (fillColumnInformation)
            {
                TableFieldInformationManager tableFieldInformationManager = new TableFieldInformationManager();
                foreach (TableInformation tableInfo in tableInformationDictionary.Values)
                {
                    tableFieldInformationManager.AddColumnInformation(tableInfo);
                }
            }
        }

        /// <summary>
        /// Uses the same name filter as LoadDictionary, including the rule that an empty list means
        /// every table. It never fills column information.
        /// </summary>
        public static void LoadLinkedTableDictionary(DatabaseConnectionInformation connectionInformation, DatabaseConnectionInformation adminConnectionInformation, Dictionary<string, TableInformation> tableInformationDictionary, User user, ApplicationType currentAppType, params string[] tableNames)
        {
            Dictionary<string, string> tableNameDictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            foreach (string tableName in tableNames)
            {
                if (!string.IsNullOrEmpty(tableName))
                    tableNameDictionary.Add(tableName, tableName);
            }

            // Journal entries are registered only when the current application type supports
            // linking to the general ledger. It uses the regular connection and passes "marked"
            // where the other tables pass an empty string.
            if (ExternalApplicationObjects.LinkedApplicationSupported(currentAppType, ApplicationType.GeneralLedger))
            {
                if (tableNameDictionary.ContainsKey("JournalEntries") || tableNameDictionary.Count == 0)
                    tableInformationDictionary.Add("JournalEntries", new TableInformation(user, "JournalEntries", "id", typeof(Int64), "postDate", "marked", connectionInformation, "Journal Entry"));
            }
        }
    }
}
