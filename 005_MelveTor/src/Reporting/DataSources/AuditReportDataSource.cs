/*
 * Builds the batch of Audit ids for a virtual-mode report and loads the audit rows for each batch.
 * OnGenerateBatchTableInsertCommand writes an INSERT ... SELECT that stores the matching ids under
 * ReportBatchGuid. Its filter joins the master where clause with the audit filters from
 * GetAdditionalWhereClause, and it saves the sort in orderByClause. OnLoadVirtualBatchOfData then
 * calls LoadData, which selects the Audit rows whose ids fall in the batch's inner query, plus
 * AuditDetails unless details are hidden. LoadData reuses that saved sort, so the insert command
 * has to be generated before any batch loads.
 */
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Reporting.DataSets;
using MelveTor.Reporting.Options;
using MelveTor.Settings;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace MelveTor.Reporting.DataSources
{
    public class AuditReportDataSource : ReportDataSource
    {
        /// <summary>
        /// Sort shared by the batch insert and LoadData. It is reset and rebuilt on each
        /// OnGenerateBatchTableInsertCommand call, and while it is empty the loaded batch rows
        /// carry no ORDER BY.
        /// </summary>
        private string orderByClause = string.Empty;

        public AuditReportDataSource(IReportView reportView)
            : base(reportView)
        {
            // Rows are fetched in batches through ReportBatchTable rather than in one fill, 500
            // ids per batch unless a preview lowers the size below.
            VirtualMode = true;
            VirtualBatchSize = 500;
        }


        #region Parent Class Overrides

        /// <summary>
        /// Handles setting up the batch table for the main table (if the report has virtual mode enabled)
        /// </summary>
        /// <param name="insertCommandString">insert string for the ReportBatchTable</param>
        public override void OnGenerateBatchTableInsertCommand(ref string insertCommandString)
        {
            string topInfo = string.Empty;
            string sortColumnString = ReportView.MasterTableInformation.GetSortColumnString(Provider, ReportView.MasterTableInformation.SortField);
            string masterKeyField = ReportView.MasterTableInformation.KeyField;
            string masterTableName = ReportView.MasterTableInformation.TableName;

            string fromClause = ReportView.MasterTableInformation.GetFromClause(Provider);

            //Build the full where clause
            string whereClause = GetMasterTableWhereClause();

            string additionalWhereClause = GetAdditionalWhereClause(ReportView.MasterDataTable);

            //Figure out joins, top/limit, etc
            if (!string.IsNullOrEmpty(additionalWhereClause))
            {
                if (!string.IsNullOrEmpty(whereClause))
                {
                    whereClause += " AND " + additionalWhereClause;
                }
                else
                {
                    // With no master filter, the audit filter becomes the whole clause and needs
                    // its own WHERE keyword, because GetAdditionalWhereClause never supplies one.
                    whereClause = " WHERE " + additionalWhereClause;
                }
            }

            // A preview caps both the SELECT, with TOP 25, and the batch size at 25, so the whole
            // preview fits in one batch.
            if (ReportView.ReportOptions.ReportPopulation == Population.PreviewReportPopulation)
            {
                VirtualBatchSize = 25;
                topInfo = "TOP 25";
            }

            //Build the order by clause            
            orderByClause = string.Empty;
            // There are three sort cases. Showing all users of the Users table sorts by
            // referenceField1. Otherwise a nonzero AdvancedSortFilterOption sorts descending by
            // the master sort column, with the master key as tiebreaker. Option 0 adds no ORDER
            // BY.
            if ((ReportView.ReportOptions != null) && (((AuditReportOptions)ReportView.ReportOptions).ShowAllUsers) && (((AuditReportOptions)ReportView.ReportOptions).LinkedTableName == "Users"))
            {
                orderByClause = " ORDER BY Audit.referenceField1 ASC";
            }
            else if (ReportView.ReportOptions.AdvancedSortFilterOption != 0) // 0 is the standard index sort
            {
                orderByClause = string.Format(" ORDER BY {0} {1}, {2}", sortColumnString, "DESC", Provider.DelimitColumn(masterTableName, masterKeyField));
            }

            // The batch stores the master table's id column, not KeyField, as [key]; LoadData
            // matches these values against Audit.id through e.DefaultInnerSelectQuery. In a
            // preview the text reads "SELECT TOP 25 <id>, <guid> FROM ...".
            insertCommandString = string.Format(
                "INSERT INTO ReportBatchTable( [key], batchGuid ) SELECT {0} {1}, {2} FROM {3} {4} {5}",
                topInfo,
                Provider.DelimitColumn(masterTableName, "id"),
                Provider.DelimitValue(ReportBatchGuid), fromClause, whereClause, orderByClause);
        }

        /// <summary>
        /// Handles loading the data for the virtual data in this report
        /// </summary>        
        /// <param name="e"></param>
        public override void OnLoadVirtualBatchOfData(LoadVirtualBatchOfDataArgs e)
        {
            base.OnLoadVirtualBatchOfData(e);

            try
            {               
                LoadData(e);
            }
            catch (Exception loadEx)
            {
                // A failed load is not rethrown, so callers must check HasErrors and Exception on
                // the args.
                e.HasErrors = true;
                e.Exception = loadEx;
            }
        }

        /// <summary>
        /// Provides the default where clause which does not have the WHERE key word included since it will be included with the joins
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalWhereClause(DataTable table)
        {
            // Only the Audit table is filtered; any other table gets an empty clause and so no
            // extra condition.
            if (!table.TableName.Equals("Audit"))
            {
                return string.Empty;
            }

            // Assessing and Tax pass LinkedRecordID to DelimitValue as a string, while other
            // applications pass the raw value, so the two may be rendered differently in SQL.
            bool isFileMaintenanceApp = (ReportView.ApplicationType == ApplicationType.Assessing || ReportView.ApplicationType == ApplicationType.Tax);

            StringBuilder whereClause = new StringBuilder();

            // The display type picks the base filter. CurrentRecord limits rows to one linked
            // record, or to every audit of the Users table when all users are shown.
            // DeletedRecords limits rows to the linked table with auditType 2. Any other type
            // starts with no condition.
            if (((AuditReportOptions)ReportView.ReportOptions).DisplayType == AuditSummaryDisplayType.CurrentRecord)
            {
                 if ((ReportView.ReportOptions != null) && (((AuditReportOptions)ReportView.ReportOptions).ShowAllUsers) && (((AuditReportOptions)ReportView.ReportOptions).LinkedTableName == "Users"))
                {
                    whereClause.Append(Provider.DelimitEqual("Audit", "ReferenceTable", ((AuditReportOptions)ReportView.ReportOptions).LinkedTableName));
                }
                 else
                 {
                    whereClause.Append(string.Format("{0} = {1} AND {2} = {3}",
                        Provider.DelimitColumn("Audit", "referenceId"),
                        Provider.DelimitValue(isFileMaintenanceApp ? ((AuditReportOptions)ReportView.ReportOptions).LinkedRecordID.ToString() : (((AuditReportOptions)ReportView.ReportOptions).LinkedRecordID)),
                        Provider.DelimitColumn("Audit", "referenceTable"),
                        Provider.DelimitValue(((AuditReportOptions)ReportView.ReportOptions).LinkedTableName)));
                }
            }
            else if (((AuditReportOptions)ReportView.ReportOptions).DisplayType == AuditSummaryDisplayType.DeletedRecords)
            {
                whereClause.Append(string.Format("{0} = {1} AND {2} = {3}",
                    Provider.DelimitColumn("Audit", "referenceTable"),
                    Provider.DelimitValue(((AuditReportOptions)ReportView.ReportOptions).LinkedTableName),
                    Provider.DelimitColumn("Audit", "auditType"),
                    Provider.DelimitValue(2)));
            }

           

            if ((((AuditReportOptions)ReportView.ReportOptions).LinkedTableName != null) && (((AuditReportOptions)ReportView.ReportOptions).LinkedTableName.Equals("UserPreferencesForm", StringComparison.InvariantCultureIgnoreCase)))
            {
                // Each later condition adds AND only when text is already present, so the clause
                // never starts with AND and stays empty when no condition applies.
                if (!string.IsNullOrEmpty(whereClause.ToString()))
                {
                    whereClause.Append(" AND ");
                }

                // For the user preferences form, only the logged-in user's own audit rows are
                // kept.
                whereClause.Append(string.Format("{0} = {1}", Provider.DelimitColumn("Audit", "userName"), Provider.DelimitValue(ReportView.User.Username)));
            }

            if (((AuditReportOptions)ReportView.ReportOptions).UseDateRange)
            {
                if (!string.IsNullOrEmpty(whereClause.ToString()))
                {
                    whereClause.Append(" AND ");
                }

                whereClause.Append(Provider.DelimitDateBetween("auditDateTime", ((AuditReportOptions)ReportView.ReportOptions).StartDate, ((AuditReportOptions)ReportView.ReportOptions).EndDate));
            }
         
            // Returned without a WHERE keyword; the caller decides whether to prefix WHERE or AND.
            return whereClause.ToString();
        }        

        #endregion

        #region Non-Parent Class Methods

        /// <summary>
        /// Loads the data for this report based on the parameters passed in
        /// </summary>
        /// <param name="e"></param>
        private void LoadData(LoadVirtualBatchOfDataArgs e)
        {
            using (LorreviaConnection dataConnection = new LorreviaConnection(ReportView.ConnectionInformation))
            {
                dataConnection.Open();

                StringBuilder selectCommand = new StringBuilder();                

                // Both SELECTs go into one command. The Audit statement must come first because
                // the adapter maps result sets by position, and only Audit takes the saved sort.
                selectCommand.Append(string.Format("SELECT Audit.* FROM Audit WHERE {0} IN ({1}) {2};", dataConnection.Provider.DelimitColumn("Audit", "id"), e.DefaultInnerSelectQuery, orderByClause));

                if (!((AuditReportOptions)ReportView.ReportOptions).DoNotShowDetails)
                {
                    selectCommand.Append(string.Format("SELECT AuditDetails.* FROM AuditDetails WHERE {0} IN ({1});", dataConnection.Provider.DelimitColumn("AuditDetails", "auditId"), e.DefaultInnerSelectQuery));
                }
                
                // Notifications, index maintenance and constraints are suspended on every table
                // while the fill runs, and EndLoadData below restores them.
                foreach (DataTable tableLoop in ReportView.ReportDataSet.Tables)
                {
                    tableLoop.BeginLoadData();
                }

                using (LorreviaCommand cmd = new LorreviaCommand(dataConnection.DBType, selectCommand.ToString(), dataConnection))
                {
                    LorreviaDataAdapter da = new LorreviaDataAdapter(dataConnection.DBType, cmd);
                    // "Table" is the first result set and "Table1" the second; these mappings send
                    // them into the Audit and AuditDetails tables of the report dataset.
                    da.TableMappings.Add("Table", "Audit");

                    if (!((AuditReportOptions)ReportView.ReportOptions).DoNotShowDetails)
                    {
                        da.TableMappings.Add("Table1", "AuditDetails");
                    }

                    da.Fill(ReportView.ReportDataSet);
                }

                foreach (DataTable tableLoop in ReportView.ReportDataSet.Tables)
                {
                    tableLoop.EndLoadData();
                }
            }
        }

        #endregion
    }
}
