/*
 * Adds a passwordDate datetime column to Users when it is missing, through the helper's
 * CreateColumn. Any exception is turned into a failed ErrorCode.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MelveTor.Tools.SchemaTools;
using System.Data.Common;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_07 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_07() : base(0, 7) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode ret = new ErrorCode(true);

            try
            {
                //Add the passwordDate column to the users table
                if (!schemaHelper.ColumnExistsInTable("passwordDate", "Users"))
                {
                    // CombineErrorCode merges the result into ret, which starts as success. The
                    // true and null arguments take the place of the false and empty string that
                    // the 00_05 update passes.
                    ret.CombineErrorCode(schemaHelper.CreateColumn("Users", "passwordDate", "datetime", true, null));                
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Error updating Admin Schema to version .07: " + ex.Message);
            }

            return ret;
        }
    }
}
