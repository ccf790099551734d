using System;
using System.Collections.Generic;
using System.Data;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace MelveTor.Security.User
{
    /// <summary>
    /// Writes an application's security categories and items into the admin database
    /// (SecurityRightCats and SecurityRights), so the security setup and reports list them.
    /// Banking items are written only when the banking module is linked, GIS items only when GIS
    /// security is enabled.
    /// </summary>
    public class ApplicationSecuritySyncManager
    {
        private readonly SecurityCategories _Categories;
        private readonly DatabaseConnectionInformation _AdminConnectionInformation;
        private readonly ApplicationType _Application;
        private readonly bool _BankingModuleLinked;

        public bool GISSecurityEnabled { get; set; }

        public ApplicationSecuritySyncManager(SecurityCategories categories, DatabaseConnectionInformation adminConnectionInformation,
                                              ApplicationType application, bool bankingModuleLinked)
        {
            _Categories = categories;
            _AdminConnectionInformation = adminConnectionInformation;
            _Application = application;
            _BankingModuleLinked = bankingModuleLinked;
        }

        /// <summary>
        /// The categories that belong to the application with the current options.
        /// </summary>
        public List<SecurityCategory> GetCategoriesToSync()
        {
            return _Categories.GetCategories().FindAll(category =>
                (_BankingModuleLinked || !(category is BankingCategory)) && (GISSecurityEnabled || !(category is GISCategory)));
        }

        /// <summary>
        /// Adds the missing categories and items and renames the changed ones, in one transaction.
        /// </summary>
        public void SyncData()
        {
            using (var connection = new LorreviaConnection(_AdminConnectionInformation))
            {
                connection.Open();
                IDbTransaction transaction = connection.BeginTransaction();
                LorreviaProvider provider = connection.Provider;
                string applicationWhere = provider.DelimitEqual("application", (int)_Application);
                DataTable savedCategories = DataTools.GetDataTable(connection, transaction, "SELECT * FROM SecurityRightCats WHERE " + applicationWhere);
                DataTable savedItems = DataTools.GetDataTable(connection, transaction, "SELECT * FROM SecurityRights WHERE " + applicationWhere);
                foreach (SecurityCategory category in GetCategoriesToSync())
                {
                    Save(connection, transaction, "SecurityRightCats", savedCategories, "categoryId = " + category.Id,
                         new Dictionary<string, object> { { "categoryId", category.Id }, { "application", (int)_Application } }, "categoryText", category.Name);
                    foreach (SecurityItem item in category.GetSecurityItems())
                    {
                        Save(connection, transaction, "SecurityRights", savedItems, "categoryId = " + category.Id + " AND securityId = " + item.Id,
                             new Dictionary<string, object> { { "securityId", item.Id }, { "categoryId", category.Id }, { "application", (int)_Application } }, "description", item.FriendlyName);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Inserts the row when the saved rows have none with the key, or updates its text when it differs.
        /// </summary>
        private static void Save(LorreviaConnection connection, IDbTransaction transaction, string tableName, DataTable savedRows, string keyFilter,
                                 Dictionary<string, object> key, string textColumn, string text)
        {
            DataRow[] found = savedRows.Select(keyFilter);
            if (found.Length == 0)
            {
                key.Add(textColumn, text);
                DataTools.InsertRecord(connection, transaction, tableName, key);
            }
            else if (found[0][textColumn].ToType<string>() != text)
            {
                var where = new List<string>();
                foreach (KeyValuePair<string, object> pair in key)
                {
                    where.Add(connection.Provider.DelimitEqual(pair.Key, pair.Value));
                }
                DataTools.UpdateRecord(connection, transaction, tableName, textColumn, text, string.Join(" AND ", where.ToArray()));
            }
        }
    }
}
