using System;
using MelveTor.Data.SqlClient;
using MelveTor.Data;

namespace MelveTor.Tools
{
   /// <summary>
   /// Used to Shrink Log Files and to Triger Re-Indexing of tables
   /// </summary>
   public static class DbMaintenanceTools
   {
      /// <summary>
      /// Sets Recovery Mode to Simple so that Log File Can Be Shrunk
      /// </summary>
      public static ErrorCode SetDatabaseSimpleRecoveryMode(LorreviaConnection connection)
      {
         try
         {
            string sqlCommand = string.Format("ALTER DATABASE {0} SET RECOVERY SIMPLE;",connection.Provider.DelimitTable(connection.Database));
            DataTools.ExecuteNonQuery(connection,null,sqlCommand);
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Failed to set Simple Recovery Mode", ex.Message);
         }

         return new ErrorCode();
      }

      /// <summary>
      /// Shrinks the Log File to the smallest possible size while still retaining the ability to rollback transactions occuring at the time the job is begun.
      /// </summary>
      public static ErrorCode ShrinkDbLogFile(LorreviaConnection connection)
      {
         try
         {
            string shrinkCommand = @"DECLARE @LogLogicalName varchar(100);
               SET @LogLogicalName = (SELECT name FROM sys.master_files WHERE database_id = db_id() AND type = 1);
               DBCC SHRINKFILE (@LogLogicalName, 10, TRUNCATEONLY)";

            DataTools.ExecuteNonQuery(connection, null, shrinkCommand);
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Failed to Shrink Log File", ex.Message);
         }

        
         return new ErrorCode();
      }


      public static ErrorCode ShrinkDatabase(LorreviaConnection connection)
      {
         try
         {
            string shrinkCommand = string.Format("DBCC SHRINKDATABASE(N{0}); ", connection.Provider.DelimitValue(connection.Database));


            using (LorreviaCommand command = new LorreviaCommand(connection.DBType, shrinkCommand, connection))
            {
               command.CommandTimeout = 10000;
               command.ExecuteNonQuery();
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Failed to Shrink Database", ex.Message);
         }

         return new ErrorCode();
      }

   
      public static ErrorCode RebuildDbIndexes(LorreviaConnection connection)
      {

         SqlIndexTools indexTools = new SqlIndexTools(connection, null);
         return indexTools.RebuildDatabaseIndexes();
      }
   }
}
