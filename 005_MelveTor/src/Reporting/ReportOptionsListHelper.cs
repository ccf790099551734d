/*
 * Loads every stored copy of a report options object from its settings table. The public overload
 * flags the template as a profile options object, calls the private loader and keeps only the
 * results that are IReportOptionsList. The private loader opens a connection only when none is
 * passed in and calls the object's public OnLoading method. It then reads every row the object's
 * where clause selects and deserializes each row marked with the object key into the template's
 * runtime type. Each kept result gets a copy of the template's filter dictionary, report view,
 * database info and table name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;

namespace MelveTor.Reporting
{
    public static class ReportOptionsListHelper
    {
        /// <summary>
        /// Name-column value marking rows whose value column holds a whole serialized settings
        /// object; the match is case-insensitive and other rows are skipped.
        /// </summary>
        private static readonly string BASE_SETTINGS_OBJECT_KEY = "_OBJECT_";

        public static List<IReportOptionsList> LoadOptionsList(IReportOptionsList templateObject, LorreviaConnection connection = null, System.Data.IDbTransaction transaction = null)
        {
            if(templateObject == null)
            {
                return new List<IReportOptionsList>();
            }

            IReportOptionsList templateObjectRef = templateObject;

            // The flag stays set only while the load runs, because the finally block clears it
            // again after a normal return, an early return or a caught exception.
            templateObjectRef.IsProfileOptionsObject = true;

            try
            {
                // If the private loader fails it returns null, so the foreach below throws and the
                // catch turns that into an empty list.
                List<object> allOptions = LoadOptionsList((object)templateObjectRef, connection, transaction);

                List<IReportOptionsList> subOptionsList = new List<IReportOptionsList>();

                if (templateObjectRef == null)
                {
                    return subOptionsList;
                }

                // only grab the IReportOptionsList here, not the other types!!!!
                foreach (object obj in allOptions)
                {
                    if (obj is IReportOptionsList)
                    {
                        IReportOptionsList reportOptionsList = obj as IReportOptionsList;

                        // Each loaded object gets its own case-insensitive dictionary, so later
                        // filter changes on one object do not reach the template or the others;
                        // the values are copied as references.
                        reportOptionsList.FilterDictionary = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

                        foreach (string key in templateObject.FilterDictionary.Keys)
                        {
                            reportOptionsList.FilterDictionary[key] = templateObject.FilterDictionary[key];
                        }

                        reportOptionsList.ReportView = templateObject.ReportView;
                        reportOptionsList.DbInfo = templateObject.DbInfo;
                        reportOptionsList.TableName = templateObject.TableName;
                        // Marked for saving so that edits to a loaded option set can be written
                        // back.
                        reportOptionsList.ShouldSaveObject = true;

                        subOptionsList.Add(reportOptionsList);
                    }
                }

                return subOptionsList;
            }
            catch (Exception)
            {
                return new List<IReportOptionsList>();
            }
            finally
            {
                templateObjectRef.IsProfileOptionsObject = false;
            }
        }

        private static List<object> LoadOptionsList(object settingsObject, LorreviaConnection connection = null, System.Data.IDbTransaction transaction = null)
        {
            try
            {
                IBaseSettings baseSettings = settingsObject as IBaseSettings;

                if (baseSettings == null)
                {
                    return new List<object>();
                }

                // Objects that opt out of loading, or that have no database info, yield an empty
                // list without touching the database.
                if (!baseSettings.ShouldLoadObject)
                {
                    return new List<object>();
                }

                if (baseSettings.DbInfo == null)
                {
                    return new List<object>();
                }

                List<object> returnSettingsList = new List<object>();

                bool shouldCloseConnection = false;
                string sql;

                try
                {
                    // A connection opened here is closed in the finally block, while a connection
                    // passed in by the caller stays open and is used with the caller's
                    // transaction.
                    if (connection == null)
                    {
                        shouldCloseConnection = true;
                        connection = new LorreviaConnection(baseSettings.DbInfo.DBType, baseSettings.DbInfo.ConnectionString);
                        connection.Open();
                    }

                    Type objectType = settingsObject.GetType();

                    // Runs before the where clause is built, so the object can prepare its state
                    // first; a type without a public OnLoading method makes InvokeMember throw,
                    // and the outer catch returns null.
                    objectType.InvokeMember("OnLoading", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, settingsObject, null);

                    // The table name and clause are pasted into the text, so for TableName
                    // "Reports" and an empty clause the query is "SELECT * FROM Reports ".
                    sql = string.Format("SELECT * FROM {0} {1}", baseSettings.TableName, baseSettings.GetWhereClause());

                    using (LorreviaCommand command = new LorreviaCommand(baseSettings.DbInfo.DBType, sql, connection, transaction))
                    {
                        using (System.Data.IDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                string dbName = dataReader["name"].ToString();
                                string dbValue = dataReader["value"].ToString();

                                if (dbName.Equals(BASE_SETTINGS_OBJECT_KEY, StringComparison.InvariantCultureIgnoreCase))
                                {

                                    // The value is deserialized into the template's runtime type;
                                    // a result that is not IBaseSettings becomes null through the
                                    // as-cast and is still added to the list.
                                    object newSettingsObject = (DataTools.ConvertFromBinaryXMLStringToObject(objectType, dbValue) as IBaseSettings);
                                    returnSettingsList.Add(newSettingsObject);

                                    if (newSettingsObject is IReportOptionsList)
                                    {
                                        (newSettingsObject as IReportOptionsList).Id = dataReader["Id"].ToType<Int64>();
                                    }
                                }
                            }

                            dataReader.Close();
                        }
                    }
                }
                finally
                {
                    if (shouldCloseConnection)
                    {
                        connection.Close();
                        connection.Dispose();
                        connection = null;
                    }
                }

                return returnSettingsList;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
