using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
	class AdminSchemaUpdate_00_14 : AdminSchemaUpdateObjectBase
	{
		public AdminSchemaUpdate_00_14()
			: base(0, 14)
		{
			this.ReasonMessage = "Updating zip code table with new indices";
		}

		protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
		{
			ErrorCode errorCode = new ErrorCode(true);

			try
			{
				ErrorCode tmpErrorCode = new ErrorCode(true);

				if (schemaHelper.ColumnExistsInTable("id", "ZipCodes") == false)
				{
					// IDENTITY (1, 1) numbers the existing rows 1, 2, 3 and so on, which gives
					// every row the unique, non-null value the primary key below needs.
					string sql = "ALTER TABLE ZipCodes ADD id bigint NOT NULL IDENTITY (1, 1)";
					tmpErrorCode = schemaHelper.RunSqlCommand(sql);
					errorCode.CombineErrorCode(tmpErrorCode);

					// Must follow the ALTER that adds id, because the constraint refers to that
					// column.
					sql = @"ALTER TABLE ZipCodes ADD CONSTRAINT
                     PK_ZipCodes PRIMARY KEY CLUSTERED 
                     (
                     id
                     ) ON [PRIMARY]";

					tmpErrorCode = schemaHelper.RunSqlCommand(sql);
					errorCode.CombineErrorCode(tmpErrorCode);

					// Because this index is UNIQUE, it cannot be built if two rows share a zip
					// value.
					sql = @"CREATE UNIQUE NONCLUSTERED INDEX IX_ZipCodes ON dbo.ZipCodes
	               (
	               zip
	               ) ON [PRIMARY]";

					tmpErrorCode = schemaHelper.RunSqlCommand(sql);
					errorCode.CombineErrorCode(tmpErrorCode);

					sql = @"CREATE NONCLUSTERED INDEX IX_ZipCodes_1 ON dbo.ZipCodes
	               (
	               state
	               ) ON [PRIMARY]";

					tmpErrorCode = schemaHelper.RunSqlCommand(sql);
					errorCode.CombineErrorCode(tmpErrorCode);

					sql = @"CREATE NONCLUSTERED INDEX IX_ZipCodes_2 ON dbo.ZipCodes
	                  (
	                  city
	                  ) ON [PRIMARY]";

					tmpErrorCode = schemaHelper.RunSqlCommand(sql);
					errorCode.CombineErrorCode(tmpErrorCode);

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
