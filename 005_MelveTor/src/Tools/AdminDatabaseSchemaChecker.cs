/*
 * Runs the admin database schema check and update through one AdminSchemaUpdateManager, created
 * lazily from the base's connection information and shared by both overrides.
 */
using MelveTor.DataBase;
using MelveTor.Tools.AdminSchema;

namespace MelveTor.Tools
{
	public class AdminDatabaseSchemaChecker : SchemaCheckerBase
	{
		private AdminSchemaUpdateManager updateManager;

		public AdminDatabaseSchemaChecker( SchemaChangesEventArgs schemaCheckerArgs ) : base( schemaCheckerArgs )
		{}
		
		public override bool CheckNeedsSchemaChanges()
		{
			// Either call may come first, so each one creates the shared manager when it is
			// missing.
			if (updateManager == null)
				updateManager = new AdminSchemaUpdateManager(DatabaseConnectionInformation);

			return updateManager.NeedsSchemaChanges(schemaArgs);
		}

		public override ErrorCode PerformSchemaChanges()
		{
			if (updateManager == null)
				updateManager = new AdminSchemaUpdateManager(DatabaseConnectionInformation);

			return updateManager.PerformSchemaChanges();
		}
	}
}
