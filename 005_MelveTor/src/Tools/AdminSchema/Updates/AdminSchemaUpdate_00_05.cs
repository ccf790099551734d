/*
 * Adds a ReportName column to ReportFilters when it is missing, using the helper's CreateColumn.
 * It then empties the table.
 */
using System;
using System.Collections.Generic;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_05 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_05()
            : base(0, 5)
        {
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode ret = new ErrorCode(true);

            try
            {
                //Add the reportName column to the reportFilters table
                if (!schemaHelper.ColumnExistsInTable("ReportName", "ReportFilters"))
                {
                    // ret takes CreateColumn's result. The DELETE that follows removes every
                    // ReportFilters row, but only in this branch; a table that already had the
                    // column keeps its rows.
                    ret = schemaHelper.CreateColumn("ReportFilters", "ReportName", "varchar(254)", false, String.Empty);                    
                    DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, "DELETE FROM ReportFilters");
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Error updating Admin Schema to version .05: " + ex.Message);
            }

            // Returns either the initial success or CreateColumn's result. base.OnRun is never
            // called, so the commands list is not used.
            return ret;
        }
    }
}
