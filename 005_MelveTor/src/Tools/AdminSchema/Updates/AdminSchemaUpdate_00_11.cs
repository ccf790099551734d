/*
 * Adds three indexes to UserReports, each only if an index of that name is missing. Results are
 * collected with CombineErrorCode, so one failing index does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MelveTor.Tools.SchemaTools;
using System.Data.Common;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_11 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_11() : base(0, 11) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode ret = new ErrorCode(true);

            try
            {
                // Single-column, non-unique index on reportCategoryName.
                if (!schemaHelper.IndexExists("IX_UserReports_reportCategoryName"))                
                    ret.CombineErrorCode(schemaHelper.CreateIndex("IX_UserReports_reportCategoryName", "UserReports", "reportCategoryName", false));                

                // Single-column, non-unique index on application.
                if (!schemaHelper.IndexExists("IX_UserReports_application"))
                    ret.CombineErrorCode(schemaHelper.CreateIndex("IX_UserReports_application", "UserReports", "application", false));

                // Composite index on reportCategoryName then application, both ascending, built
                // from a column-to-direction dictionary.
                if (!schemaHelper.IndexExists("IX_UserReports_reportCategoryName_application")) {
                    Dictionary<string, string> columns = new Dictionary<string, string>();
                    columns.Add("reportCategoryName", "ASC");
                    columns.Add("application", "ASC");
                    ret.CombineErrorCode(schemaHelper.CreateIndex("IX_UserReports_reportCategoryName_application", "UserReports", columns, false));
                }
            }
            catch (Exception ex)
            {
                // An exception returns a failed ErrorCode carrying a general message and the
                // exception text; any earlier combined result is dropped.
                return new ErrorCode(false, "An error occurred while updating the admin database.", ex.Message);
            }

            return ret;
        }
    }
}
