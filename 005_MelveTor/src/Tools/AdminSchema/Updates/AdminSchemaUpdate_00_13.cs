/*
 * Adds the ProjectListGrantsAccess column to UserGLAccess when it is missing, then sets that
 * column to 1 on every existing row, and turns any exception into a failed ErrorCode.
 */
using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
	class AdminSchemaUpdate_00_13 : AdminSchemaUpdateObjectBase
	{
		public AdminSchemaUpdate_00_13()
			: base(0, 13)
		{
		}

		protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
		{
			ErrorCode errorCode = new ErrorCode(true);

			try
			{
				if (!schemaHelper.ColumnExistsInTable("ProjectListGrantsAccess", "UserGLAccess"))
				{
					ErrorCode tmpErrorCode = schemaHelper.CreateColumn("UserGLAccess", "ProjectListGrantsAccess", "smallint", true, 0);
					errorCode.CombineErrorCode(tmpErrorCode);

					// Runs only in the same pass that creates the column, so a later run leaves
					// changed values alone; it runs even when CreateColumn reported a failure.
					DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, "UPDATE UserGLAccess SET ProjectListGrantsAccess = 1");
				}
			}
			catch (Exception ex)
			{
				return new ErrorCode(false, "An error occurred while updating the admin database.", ex.Message);
			}

			return errorCode;
		}
	}
}
