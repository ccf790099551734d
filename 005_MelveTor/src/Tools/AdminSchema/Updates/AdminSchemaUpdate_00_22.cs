using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_22 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_22()
            : base(0, 22)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();

            try
            {
                // Created with 0 as the last argument, and only when the column check finds it
                // absent.
                if (!schemaHelper.ColumnExistsInTable("UserLockedOutOfSystem", "Users"))
                {
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("Users",
                                                                         "UserLockedOutOfSystem",
                                                                         "smallint",
                                                                         false,
                                                                         0));
                }

                // The columns below are added only when this update creates the table. A
                // UserPasswordHistory table that already exists is left as it is, even if it lacks
                // some of these columns.
                if (!schemaHelper.TableExists("UserPasswordHistory"))
                {
                    // Must run before the CreateColumn calls, because each of them adds to this
                    // table; "id" is passed as the second argument.
                    errorCode.CombineErrorCode(schemaHelper.CreateTable("UserPasswordHistory", "id"));

                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("UserPasswordHistory",
                                                                         "userName",
                                                                         "varchar(30)",
                                                                         false,
                                                                         string.Empty));
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("UserPasswordHistory",
                                                                         "password",
                                                                         "varchar(50)",
                                                                         false,
                                                                         string.Empty));
                    // userID is a bigint created with -1 as its last argument, matching the bigint
                    // columns that other updates add with -1.
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("UserPasswordHistory",
                                                                         "userID",
                                                                         "bigint",
                                                                         false,
                                                                         -1));
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add ReportFilters field:  " + e.Message);
            }

            return errorCode;
        }
    }
}
