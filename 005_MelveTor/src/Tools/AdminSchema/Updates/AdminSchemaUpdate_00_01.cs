/*
 * Upgrades an administration database schema in place by pairing each detection check with the
 * change that fixes it. The constructor registers check/change pairs in dictChanges.
 * CheckNeedsSchemaChanges runs every check against the SchemaHelper's connection and queues into
 * listNeedsChange the paired change for each check that reports true. PerformSchemaChanges then
 * runs the queued changes in order and stops at the first failing ErrorCode. Run chains the two
 * calls, so every check sees the schema as it was before any change ran, and each change issues
 * its DDL on schemaHelper.Connection and schemaHelper.Transaction.
 */
using System;
using System.Collections.Generic;
using MelveTor.Settings;
using System.Security.Cryptography.X509Certificates;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.Security;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    /// <summary>
    /// An instance carries state from CheckNeedsSchemaChanges to PerformSchemaChanges through
    /// listNeedsChange, so both calls must be made on the same instance and in that order.
    /// </summary>
    class AdminSchemaUpdate_00_01 : SchemaUpdateObject
   {
      #region Class Variables

      #endregion

      #region Delegates
      /// <summary>
      /// Returns true when the schema lacks what its paired change adds. Checks should only read
      /// the schema, because all of them run before any change is applied.
      /// </summary>
      protected delegate bool CheckForSchemaChangeDelegate(SchemaHelper schemaHelper);
      /// <summary>
      /// Applies one schema change and reports the outcome through an ErrorCode; a result whose
      /// Success is false stops PerformSchemaChanges at that change.
      /// </summary>
      protected delegate ErrorCode PerformSchemaChangeDelegate(SchemaHelper schemaHelper);
      #endregion Delegates

      /// <summary>
      /// Maps each check to its change. Because the keys are delegates, assigning again with the
      /// same check method replaces the earlier change instead of adding an entry, so one check
      /// drives exactly one change.
      /// </summary>
      protected Dictionary<CheckForSchemaChangeDelegate, PerformSchemaChangeDelegate> dictChanges = new Dictionary<CheckForSchemaChangeDelegate, PerformSchemaChangeDelegate>();

      public AdminSchemaUpdate_00_01()
         : base(0, 1)
      {
         // Several changes depend on tables that other changes create. UpdateStreetMasterOddEven
         // needs StreetMaster from AddStreetMasterAssessingTables, UpdateUseCodeIndex drops the
         // index that AddUseCodeTable creates, and AddGISLayerDbName alters the GisLayers table
         // from AddGISTables. Each such change must be queued after the change that creates its
         // table, and the queue follows the enumeration order of dictChanges.
         dictChanges[NeedsAllowAutoLoginColumn] = AddAllowAutoLoginColumn;
         dictChanges[NeedsUserApplicationTable] = AddUserApplicationTable;
         dictChanges[DeptAccessTableNeedsUpdate] = PerformDeptAccessUpdate;

         dictChanges[NeedsAssessingStreetMasterTable] = AddStreetMasterAssessingTables;
         dictChanges[NeedsUpdateReportFilterConditions] = UpdateReportFilterConditions;
         dictChanges[NeedsUpdateSharedDBGroupSchema] = UpdateSharedDBGroupSchema;
         dictChanges[NeedsAdvancedSortTable] = UpdateAdvancedSortSchema;
         dictChanges[NeedsLargerAttachmentCaption] = UpdateAttachmentCaption;
         dictChanges[NeedsUseCodeTable] = AddUseCodeTable;
         dictChanges[NeedsStreetMasterOddEven] = UpdateStreetMasterOddEven;
         dictChanges[NeedsGISTables] = AddGISTables;
         dictChanges[NeedUseCodeIndexUpdate] = UpdateUseCodeIndex;
         dictChanges[NeedAttachmentForeignKeyStringUpdate] = AddAttachmentForeignKeyString;
         dictChanges[NeedGISLayerDbName] = AddGISLayerDbName;
      }

      #region Abstract base Methods
      /// <summary>
      /// Creates the schema needed for this version of the application
      /// </summary>
      public override ErrorCode Run(SchemaHelper schemaHelper)
      {
         // This default-constructed ErrorCode is returned unchanged when no change is needed or
         // when the connection is null.
         ErrorCode result = new ErrorCode();
         // The check must come first, because it fills listNeedsChange, which is the only input
         // PerformSchemaChanges reads.
         if (CheckNeedsSchemaChanges(schemaHelper))
         {
            result = PerformSchemaChanges(schemaHelper);
         }
         return result;
      }
      #endregion Abstract base Methods

      /// <summary>
      /// Checks the schema to see if there are any needed changes
      /// </summary>
      public bool CheckNeedsSchemaChanges(SchemaHelper schemaHelper)
      {
         // Clearing first drops any queue left over from an earlier check or a failed perform, so
         // repeated calls never queue the same change twice.
         listNeedsChange.Clear();

         // With no connection nothing is queued and false is returned, so Run skips the perform
         // step entirely.
         if (schemaHelper.Connection == null)
         {
            return false;
         }
         // Every check is evaluated before any change runs. On a database without UseCodes, for
         // example, NeedsUseCodeTable and NeedUseCodeIndexUpdate both return true, and both
         // changes are queued.
         foreach (CheckForSchemaChangeDelegate checkDelegate in dictChanges.Keys)
         {
            if (checkDelegate(schemaHelper))
            {
               // The change is looked up by its check key and appended, so the queue keeps the
               // order in which the checks were enumerated.
               listNeedsChange.Add(dictChanges[checkDelegate]);
            }
         }

         return (listNeedsChange.Count > 0);
      }

      /// <summary>
      /// Updates the schema
      /// </summary>
      public ErrorCode PerformSchemaChanges(SchemaHelper schemaHelper)
      {
         // Starts as a success so that an empty queue, such as a perform without a prior check,
         // returns a successful result.
         ErrorCode result = new ErrorCode(true);

         foreach (PerformSchemaChangeDelegate performDelegate in listNeedsChange)
         {
            // Each change's ErrorCode replaces the previous one, so only the last result, or the
            // first failure, is returned to the caller.
            result = performDelegate(schemaHelper);
            if (!result.Success)
            {
               // On failure the remaining changes are skipped and the queue is kept, still holding
               // the changes already applied. A fresh CheckNeedsSchemaChanges call rebuilds the
               // queue from the current schema.
               return result;
            }
         }
         // Emptying the queue after full success means a second perform without a new check does
         // nothing.
         listNeedsChange.Clear();

         return result;
      }



      #region Schema Updates
      /// <summary>
      /// Pending changes chosen by the most recent CheckNeedsSchemaChanges call; this is the only
      /// state shared between the check and perform steps.
      /// </summary>
      private List<PerformSchemaChangeDelegate> listNeedsChange = new List<PerformSchemaChangeDelegate>();

      /// <summary>
      /// True when GisLayers has no databaseName column. On a database without GisLayers this check
      /// is evaluated before AddGISTables creates the table.
      /// </summary>
      private bool NeedGISLayerDbName(SchemaHelper schemaHelper)
      {
         if (schemaHelper.ColumnExistsInTable("databaseName", "GisLayers"))
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// True when the Attachments table lacks the foreignKeyString column, which queues
      /// AddAttachmentForeignKeyString.
      /// </summary>
      private bool NeedAttachmentForeignKeyStringUpdate(SchemaHelper schemaHelper)
      {
         if (schemaHelper.ColumnExistsInTable("foreignKeyString", "Attachments"))
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Looks only for the name of the unique constraint, so a database that still has the older
      /// non-unique IX_UseCodes_Code index counts as needing the update.
      /// </summary>
      private bool NeedUseCodeIndexUpdate(SchemaHelper schemaHelper)
      {
         if (schemaHelper.IndexExists("IX_UseCodes_Code_Unique"))
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Needs the update when either part is missing: SharedDatabaseGroupDetails has no primary
      /// key (the key name is null or empty), or SharedDatabaseGroups has no allowMultipleDatabases
      /// column. UpdateSharedDBGroupSchema repeats both tests and fixes only the part that is
      /// missing.
      /// </summary>
      private bool NeedsUpdateSharedDBGroupSchema(SchemaHelper schemaHelper)
      {
         if ((string.IsNullOrEmpty(schemaHelper.GetTablePrimaryKey("SharedDatabaseGroupDetails"))) ||
             (!schemaHelper.ColumnExistsInTable("allowMultipleDatabases", "SharedDatabaseGroups")))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Only GisLayers is tested. GisLayerDetails and GisLayerDetailLabels are created by the same
      /// change but are not checked on their own.
      /// </summary>
      private bool NeedsGISTables(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.TableExists("GisLayers"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// True when FilterConditions lacks fieldTable; UpdateReportFilterConditions tests again
      /// before adding the column.
      /// </summary>
      private bool NeedsUpdateReportFilterConditions(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.ColumnExistsInTable("fieldTable", "FilterConditions"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// On a database without StreetMaster this also returns true, because it is evaluated before
      /// AddStreetMasterAssessingTables creates the table, which has no odd_even column.
      /// </summary>
      private bool NeedsStreetMasterOddEven(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.ColumnExistsInTable("odd_even", "StreetMaster"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// True when UserGroupAppSettings lacks allowAutoLogin, which queues AddAllowAutoLoginColumn.
      /// </summary>
      private bool NeedsAllowAutoLoginColumn(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.ColumnExistsInTable("allowAutoLogin", "UserGroupAppSettings"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Tests only whether the table exists. Once the change is queued, AddUserApplicationTable
      /// adds any of its columns that are missing.
      /// </summary>
      private bool NeedsUserApplicationTable(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.TableExists("UserApplicationSettings"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// True when the AdvancedSort table is absent; UpdateAdvancedSortSchema tests again and does
      /// nothing if the table has appeared.
      /// </summary>
      private bool NeedsAdvancedSortTable(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.TableExists("AdvancedSort"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Tests for the column AccountListGrantsAccess in the table UserGLAccess.
      /// </summary>
      private bool DeptAccessTableNeedsUpdate(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.ColumnExistsInTable("AccountListGrantsAccess", "UserGLAccess"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// True when UseCodes is missing; the change creates the table, its columns and a non-unique
      /// index on code.
      /// </summary>
      private bool NeedsUseCodeTable(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.TableExists("UseCodes"))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Only StreetMaster is tested, so UnitInPlaceItems and SegregatedItems are created only when
      /// StreetMaster is also missing.
      /// </summary>
      private bool NeedsAssessingStreetMasterTable(SchemaHelper schemaHelper)
      {
         if (!schemaHelper.TableExists("StreetMaster"))
         {
            return true;
         }
         return false;
      }

      private bool NeedsLargerAttachmentCaption(SchemaHelper schemaHelper)
      {
         // Any size other than exactly 35 triggers the change, whether larger or smaller. A size
         // of 30 or 50 both return true, and UpdateAttachmentCaption then sets the column to
         // varchar(35).
         int dataSize = schemaHelper.ColumnDataSize("caption", "Attachments");
         if (dataSize != 35)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Adds a varchar(50) databaseName column to GisLayers, then a non-unique index on it; the
      /// column must exist before the index is built. A failing result comes only from an exception
      /// thrown by either call.
      /// </summary>
      private ErrorCode AddGISLayerDbName(SchemaHelper schemaHelper)
      {
         try
         {
            schemaHelper.CreateColumn("GisLayers", "databaseName", "varchar(50)");
            schemaHelper.CreateIndex("IDX_GISDatabaseName", "GisLayers", "databaseName", false);
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Error updating GIS Layers table.", ex.Message);
         }
         return new ErrorCode();
      }

      /// <summary>
      /// Adds foreignKeyString varchar(30) to Attachments and then a non-unique index on it. As in
      /// AddGISLayerDbName, only an exception produces a failing result.
      /// </summary>
      private ErrorCode AddAttachmentForeignKeyString(SchemaHelper schemaHelper)
      {
         try
         {
            schemaHelper.CreateColumn("Attachments", "foreignKeyString", "varchar(30)");
            schemaHelper.CreateIndex("IDX_AttachmentForeignKeyString", "Attachments", "foreignKeyString", false);
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Error updating Attachments table.", ex.Message);
         }
         return new ErrorCode();
      }

      /// <summary>
      /// Replaces the non-unique IX_UseCodes_Code index, which AddUseCodeTable creates, with a
      /// unique constraint on code. If existing rows share a code, SQL Server rejects the ALTER
      /// TABLE, and the exception becomes a failing ErrorCode.
      /// </summary>
      private ErrorCode UpdateUseCodeIndex(SchemaHelper schemaHelper)
      {
         try
         {
            schemaHelper.DropIndex("UseCodes", "IX_UseCodes_Code");

            string sql = @"ALTER TABLE dbo.UseCodes ADD CONSTRAINT
	            IX_UseCodes_Code_Unique UNIQUE NONCLUSTERED 
	            (
	            code
	            ) ON [PRIMARY]";

            // Runs on schemaHelper.Transaction, so the new constraint belongs to the same unit of
            // work as the other queued changes.
            DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, sql);
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Error updating Use Code unique column constraint.", ex.Message);
         }
         return new ErrorCode();
      }

      private ErrorCode UpdateAttachmentCaption(SchemaHelper schemaHelper)
      {
         // Reads the size again, so the change does nothing when the column is already 35 wide by
         // the time it runs.
         int dataSize = schemaHelper.ColumnDataSize("caption", "Attachments");
         if (dataSize == 35)
         {
            return new ErrorCode();
         }
         // Widening keeps existing data. Narrowing a wider column fails in SQL Server if any
         // stored caption exceeds 35 characters, and that error is returned below.
         string sql = "ALTER Table Attachments ALTER COLUMN [caption] varchar(35)";
         try
         {
            DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, sql);
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Error altering the caption column in the Attachments table", ex.Message);
         }
         return new ErrorCode();
      }

      private ErrorCode UpdateAdvancedSortSchema(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {

            // The table's existence is tested again, so a run after the table appears returns
            // success without issuing any DDL.
            if (schemaHelper.TableExists("AdvancedSort"))
            {
               return errorCode;
            }

            // The statements run in a fixed order: the table first, then its clustered primary key
            // on id, then a unique constraint over sortDescription, application and
            // masterTableName. That constraint rejects two rows with the same description for one
            // application and master table.
            string createString = @"
               CREATE TABLE [dbo].[AdvancedSort] (
	               [id] [bigint] IDENTITY (1, 1) NOT NULL ,
	               [sortDescription] [varchar] (40) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
	               [application] [int] NOT NULL ,
	               [masterTableName] [varchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
	               [sortString] [text] COLLATE SQL_Latin1_General_CP1_CI_AS NULL 
               ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
               ";

            string primaryKeyString = @"ALTER TABLE [dbo].[AdvancedSort] WITH NOCHECK ADD 
	               CONSTRAINT [PK_AdvancedSort] PRIMARY KEY  CLUSTERED 
	               (
		               [id]
	               )  ON [PRIMARY]";

            string uniqueContraintString = @"ALTER TABLE [dbo].[AdvancedSort] ADD 
	               CONSTRAINT [IX_AdvancedSort] UNIQUE  NONCLUSTERED 
	               (
		               [sortDescription],
		               [application],
		               [masterTableName]
	               )  ON [PRIMARY]";

            // One command carries all three statements, and changing CommandText reuses the same
            // connection and transaction. If the second or third statement throws, the earlier
            // ones have already executed, and whether they persist depends on how the caller ends
            // the transaction.
            using (LorreviaCommand cmd = new LorreviaCommand(schemaHelper.Connection.DBType, createString, schemaHelper.Connection, schemaHelper.Transaction))
            {
               cmd.ExecuteNonQuery();
               cmd.CommandText = primaryKeyString;
               cmd.ExecuteNonQuery();
               cmd.CommandText = uniqueContraintString;
               cmd.ExecuteNonQuery();
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration Advanced Sort schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }

      private ErrorCode UpdateSharedDBGroupSchema(SchemaHelper schemaHelper)
      {
         // Starts as a success; results from SetPrimaryKey, RenameColumn and CreateColumn are
         // folded in with CombineErrorCode. The DataTools calls affect the result only by
         // throwing.
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);

            //Ensure the sharedDatabaseGroupDetails table has a primary key.
            if (string.IsNullOrEmpty(schemaHelper.GetTablePrimaryKey("SharedDatabaseGroupDetails")))
            {
               // Makes id the primary key of SharedDatabaseGroupDetails; this runs only when
               // GetTablePrimaryKey finds no key.
               tmp = schemaHelper.SetPrimaryKey("SharedDatabaseGroupDetails", "id");
               errorCode.CombineErrorCode(tmp);
            }

            // After a successful rename, the later test for allowMultipleDatabases finds the
            // renamed column and skips the create branch, so one branch handles a given database.
            if (schemaHelper.ColumnExistsInTable("lockedByEnterpriseAdmin", "SharedDatabaseGroups"))
            {
               //If this is the old column, then rename it to allowMultipleDatabases
               tmp = schemaHelper.RenameColumn("SharedDatabaseGroups", "lockedByEnterpriseAdmin", "allowMultipleDatabases");
               errorCode.CombineErrorCode(tmp);
               // Overwrites the values the renamed column carried over with false; no filter
               // argument is passed to UpdateRecord.
               DataTools.UpdateRecord(schemaHelper.Connection, schemaHelper.Transaction, "SharedDatabaseGroups", "allowMultipleDatabases", false);
               // Counts rows whose sharedDBGroupName equals the default group name. When the count
               // is zero, one row is inserted with allowMultipleDatabases set to false, so the
               // default group exists after this branch.
               int groupCount = DataTools.GetRecordCount(schemaHelper.Connection, schemaHelper.Transaction, "SharedDatabaseGroups",
                   schemaHelper.Provider.DelimitEqual("SharedDatabaseGroups", "sharedDBGroupName", ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME));
               if (groupCount == 0)
               {
                  Dictionary<string, object> recordData = new Dictionary<string, object>();
                  recordData.Add("sharedDBGroupName", ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME);
                  recordData.Add("allowMultipleDatabases", false);
                  DataTools.InsertRecord(schemaHelper.Connection, schemaHelper.Transaction, "SharedDatabaseGroups", recordData);
               }
            }

            if (!schemaHelper.ColumnExistsInTable("allowMultipleDatabases", "SharedDatabaseGroups"))
            {
               // Creates the column fresh as a smallint with trailing arguments true and 0, then
               // resets its values to false, as the rename branch does.
               tmp = schemaHelper.CreateColumn("SharedDatabaseGroups", "allowMultipleDatabases", "smallint", true, 0);
               errorCode.CombineErrorCode(tmp);
               DataTools.UpdateRecord(schemaHelper.Connection, schemaHelper.Transaction, "SharedDatabaseGroups", "allowMultipleDatabases", false);
               // Gives the same default-group guarantee as the rename branch: the row is inserted
               // only when the count is zero, so it is never duplicated.
               int groupCount = DataTools.GetRecordCount(schemaHelper.Connection, schemaHelper.Transaction, "SharedDatabaseGroups",
                   schemaHelper.Provider.DelimitEqual("SharedDatabaseGroups", "sharedDBGroupName", ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME));
               if (groupCount == 0)
               {
                  Dictionary<string, object> recordData = new Dictionary<string, object>();
                  recordData.Add("sharedDBGroupName", ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME);
                  recordData.Add("allowMultipleDatabases", false);
                  DataTools.InsertRecord(schemaHelper.Connection, schemaHelper.Transaction, "SharedDatabaseGroups", recordData);
               }
            }
         }
         catch (Exception ex)
         {
            // Any exception discards the results gathered in errorCode and returns a single
            // failure carrying the exception message.
            return new ErrorCode(false, "Updating administration Shared Database Group schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }

      private ErrorCode UpdateReportFilterConditions(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);
            // Tests again so the change is a no-op if the column already exists when it runs.
            if (!schemaHelper.ColumnExistsInTable("fieldTable", "FilterConditions"))
            {
               // Adds fieldTable as varchar(254), with true and an empty string as the trailing
               // CreateColumn arguments.
               tmp = schemaHelper.CreateColumn("FilterConditions", "fieldTable", "varchar(254)", true, string.Empty);
               errorCode.CombineErrorCode(tmp);
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration FilterConditions schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }

      private ErrorCode UpdateStreetMasterOddEven(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);
            if (!schemaHelper.ColumnExistsInTable("odd_even", "StreetMaster"))
            {
               // Adds odd_even as a smallint; this needs the StreetMaster table to exist already.
               tmp = schemaHelper.CreateColumn("StreetMaster", "odd_even", "smallint", true, 0);
               errorCode.CombineErrorCode(tmp);
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration StreetMaster schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }

      private ErrorCode AddAllowAutoLoginColumn(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);
            if (!schemaHelper.ColumnExistsInTable("allowAutoLogin", "UserGroupAppSettings"))
            {
               // Adds allowAutoLogin as a smallint with trailing arguments true and 0.
               tmp = schemaHelper.CreateColumn("UserGroupAppSettings", "allowAutoLogin", "smallint", true, 0);
               errorCode.CombineErrorCode(tmp);
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration UserGroupAppSettings schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }

      private ErrorCode PerformDeptAccessUpdate(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);
            if (!schemaHelper.ColumnExistsInTable("UserGLAccess", "AccountListGrantsAccess"))
            {
               // Creates AccountListGrantsAccess as a smallint column in the UserGLAccess table.
               tmp = schemaHelper.CreateColumn("UserGLAccess", "AccountListGrantsAccess", "smallint", true, 0);
               errorCode.CombineErrorCode(tmp);
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration UserGLAccess schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }
      /// <summary>
      /// Creates GisLayers, GisLayerDetails and GisLayerDetailLabels, each with a primary key,
      /// column defaults and lookup indexes. Unlike most changes here, it does not test whether the
      /// tables exist, so it relies on NeedsGISTables having found GisLayers missing.
      /// </summary>
      private ErrorCode AddGISTables(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            // Statements run in list order. Each table's CREATE must precede the statements that
            // add its key, its defaults and its index.
            List<string> strList = new List<string>();
            strList.Add(
           @"CREATE TABLE [dbo].[GisLayers] (
	               [id] [bigint] IDENTITY (1, 1) NOT NULL ,
	               [userId] [bigint] NOT NULL ,
	               [application] [int] NOT NULL ,
	               [isImage] [bit] NULL ,
	               [layerName] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
	               [shapeFile] [varchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
	               [layerOrderIndex] [int] NULL ,
	               [imageTransparency] [int] NULL ,
	               [layerType] [int] NULL 
               ) ON [PRIMARY]
               ");

            strList.Add(
               @"
               ALTER TABLE [dbo].[GisLayers] WITH NOCHECK ADD 
	               CONSTRAINT [PK_GisLayers] PRIMARY KEY  CLUSTERED 
	               (
		               [id]
	               )  ON [PRIMARY] 
               ");

            // The defaults apply to inserts that omit these columns: isImage and layerOrderIndex
            // get 0, and imageTransparency gets 255.
            strList.Add(
               @"
               ALTER TABLE [dbo].[GisLayers] ADD 
	               CONSTRAINT [DF_GisLayers_isImage] DEFAULT (0) FOR [isImage],
	               CONSTRAINT [DF_GisLayers_layerOrderIndex] DEFAULT (0) FOR [layerOrderIndex],
	               CONSTRAINT [DF_GisLayers_imageTransparency] DEFAULT (255) FOR [imageTransparency]
               ");

            // Non-unique indexes on userId here and on application below support lookups of layers
            // by user and by application.
            strList.Add(
               @"
                CREATE  INDEX [IX_GisLayers] ON [dbo].[GisLayers]([userId]) ON [PRIMARY]
               ");
            strList.Add(
               @"
                CREATE  INDEX [IX_GisLayers_1] ON [dbo].[GisLayers]([application]) ON [PRIMARY]
               ");

            // idGisLayer refers to GisLayers.id by name only. No foreign key is declared, so the
            // database does not enforce the link.
            strList.Add(
            @" CREATE TABLE [dbo].[GisLayerDetails] (
	               [id] [bigint] IDENTITY (1, 1) NOT NULL ,
	               [idGisLayer] [bigint] NOT NULL ,
	               [zoomStart] [int] NULL ,
	               [zoomEnd] [int] NULL ,
	               [styleType] [int] NULL ,
	               [templateStyleItem] [int] NULL ,
	               [transparency1] [int] NULL ,
	               [transparency2] [int] NULL ,
	               [fillStyle] [int] NULL ,
	               [fillColor] [int] NULL ,
	               [borderStyle] [int] NULL ,
	               [borderColor] [int] NULL ,
	               [lineWidth1] [float] NULL ,
	               [lineWidth2] [float] NULL ,
	               [poiShapeType] [int] NULL ,
	               [poiShapeSize] [float] NULL 
               ) ON [PRIMARY]
               ");

            strList.Add(
            @" ALTER TABLE [dbo].[GisLayerDetails] WITH NOCHECK ADD 
	               CONSTRAINT [PK_GisLayerDetails] PRIMARY KEY  CLUSTERED 
	               (
		               [id]
	               )  ON [PRIMARY] 
               ");

            // Defaults for GisLayerDetails: zoomStart 1, styleType 0 and transparency1 255; the
            // other columns stay NULL when omitted.
            strList.Add(
            @" ALTER TABLE [dbo].[GisLayerDetails] ADD 
	               CONSTRAINT [DF_GisLayerDetails_zoomStart] DEFAULT (1) FOR [zoomStart],
	               CONSTRAINT [DF_GisLayerDetails_styleType] DEFAULT (0) FOR [styleType],
	               CONSTRAINT [DF_GisLayerDetails_transparency] DEFAULT (255) FOR [transparency1]
               ");

            // Indexes idGisLayer so that the details of one layer can be found without a scan.
            strList.Add(
            @" CREATE  INDEX [IX_GisLayerDetails] ON [dbo].[GisLayerDetails]([idGisLayer]) ON [PRIMARY]
               ");


            // idGisLayerDetail links each label row to a GisLayerDetails row, again without a
            // declared foreign key.
            strList.Add(
            @"CREATE TABLE [dbo].[GisLayerDetailLabels] (
	            [id] [bigint] IDENTITY (1, 1) NOT NULL ,
	            [idGisLayerDetail] [bigint] NOT NULL ,
	            [fieldName] [varchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
	            [fontSize] [float] NULL ,
	            [useHaloPen] [bit] NULL ,
	            [allowCarriageReturn] [bit] NULL ,
	            [visible] [bit] NULL ,
	            [customFormat] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
	            [fontStyle] [int] NULL ,
	            [xOffset] [int] NULL ,
	            [yOffset] [int] NULL 
            ) ON [PRIMARY]
            ");

            strList.Add(
            @"ALTER TABLE [dbo].[GisLayerDetailLabels] WITH NOCHECK ADD 
	            CONSTRAINT [PK_GisLayerDetailLabels] PRIMARY KEY  CLUSTERED 
	            (
		            [id]
	            )  ON [PRIMARY] ");

            strList.Add(
               @"ALTER TABLE [dbo].[GisLayerDetailLabels] ADD 
	            CONSTRAINT [DF_GisLayerDetailLabels_fontSize] DEFAULT (8) FOR [fontSize],
	            CONSTRAINT [DF_GisLayerDetailLabels_fontStyle] DEFAULT (0) FOR [fontStyle]
            ");

            strList.Add(
               @" CREATE  INDEX [IX_GisLayerDetailLabels] ON [dbo].[GisLayerDetailLabels]([idGisLayerDetail]) ON [PRIMARY]");

            // CommandText starts empty and is set for each statement in the loop, so one command
            // serves the whole list.
            using (LorreviaCommand cmd = new LorreviaCommand(schemaHelper.Connection.DBType, string.Empty, schemaHelper.Connection, schemaHelper.Transaction))
            {
               // Set once on the shared command, so this timeout applies to every statement in the
               // list.
               cmd.CommandTimeout = 9999;

               // The first statement that throws ends the loop, so the remaining statements are
               // skipped and the catch below returns the failure.
               foreach (string sql in strList)
               {
                  cmd.CommandText = sql;
                  cmd.ExecuteNonQuery();
               }
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration GIS Table schema failed with the following error: " + ex.Message);
         }
         return errorCode;
      }

      private ErrorCode AddUseCodeTable(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);
            if (!schemaHelper.TableExists("UseCodes"))
            {
               // Creates UseCodes keyed on a bigint id, with true as the last argument. The
               // varchar-keyed UserApplicationSettings table passes false there.
               tmp = schemaHelper.CreateTable("UseCodes", "id", "bigint", true);
               errorCode.CombineErrorCode(tmp);

               // Both columns are created in one call. Its result is combined only after the index
               // result, but the index creation below already needs the code column.
               ErrorCode errCodeColumns = schemaHelper.CreateColumns(
                   new SqlColumnInformation("UseCodes", "code", "varchar(5)"),
                   new SqlColumnInformation("UseCodes", "description", "varchar(50)"));

               // Defines a single ascending column, code. The index is non-unique (false), and
               // UpdateUseCodeIndex later replaces it with a unique constraint.
               Dictionary<string, string> indexList = new Dictionary<string, string>();
               indexList.Add("code", "ASC");

               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_UseCodes_Code", "UseCodes", indexList, false));
               errorCode.CombineErrorCode(errCodeColumns);
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration UseCodes schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }

      /// <summary>
      /// Creates three tables, each behind its own existence test, so a run that stopped partway
      /// can be repeated and builds only the tables that are still missing.
      /// </summary>
      private ErrorCode AddStreetMasterAssessingTables(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);
            if (!schemaHelper.TableExists("StreetMaster"))
            {
               tmp = schemaHelper.CreateTable("StreetMaster", "id", "bigint", true);
               errorCode.CombineErrorCode(tmp);

               // fromAddress and toAddress are floats created with trailing arguments true and 0;
               // streetName and streetDirection take no trailing arguments.
               ErrorCode errCodeColumns = schemaHelper.CreateColumns(
                  new SqlColumnInformation("StreetMaster", "streetName", "varchar(25)"),
                  new SqlColumnInformation("StreetMaster", "streetDirection", "varchar(2)"),
                  new SqlColumnInformation("StreetMaster", "fromAddress", "float", true, 0),
                  new SqlColumnInformation("StreetMaster", "toAddress", "float", true, 0));

               Dictionary<string, string> indexList = new Dictionary<string, string>();
               indexList.Add("streetName", "ASC");

               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_StreetMaster_StreetName", "StreetMaster", indexList, false));
               // The index dictionary is reused, so clearing it between CreateIndex calls keeps
               // each index on one column. Without the Clear, the next index would cover both
               // streetName and fromAddress.
               indexList.Clear();

               indexList.Add("fromAddress", "ASC");
               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_StreetMaster_FromAddress", "StreetMaster", indexList, false));
               indexList.Clear();

               indexList.Add("toAddress", "ASC");
               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_StreetMaster_ToAddress", "StreetMaster", indexList, false));

               errorCode.CombineErrorCode(errCodeColumns);
            }

            if (!schemaHelper.TableExists("UnitInPlaceItems"))
            {
               tmp = schemaHelper.CreateTable("UnitInPlaceItems", "id", "bigint", true);
               errorCode.CombineErrorCode(tmp);

               // nodeID and nodePID are both varchar(41); each gets its own index below for
               // lookups by node and by parent.
               ErrorCode errCodeColumns = schemaHelper.CreateColumns(
                   new SqlColumnInformation("UnitInPlaceItems", "nodeID", "varchar(41)"),
                   new SqlColumnInformation("UnitInPlaceItems", "nodePID", "varchar(41)"),
                   new SqlColumnInformation("UnitInPlaceItems", "internalOrLeaf", "smallInt", true, 0),
                   new SqlColumnInformation("UnitInPlaceItems", "nodeName", "varchar(80)"),
                   new SqlColumnInformation("UnitInPlaceItems", "nodeAbbrv", "varchar(12)"),
                   new SqlColumnInformation("UnitInPlaceItems", "value", "float", true, 0));

               Dictionary<string, string> indexList = new Dictionary<string, string>();
               indexList.Add("nodeID", "ASC");

               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_UnitInPlaceItems_NodeId", "UnitInPlaceItems", indexList, false));
               indexList.Clear();

               indexList.Add("nodePID", "ASC");
               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_UnitInPlaceItems_NodePid", "UnitInPlaceItems", indexList, false));
               indexList.Clear();

               indexList.Add("internalOrLeaf", "ASC");
               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_UnitInPlaceItems_InternalOrLeaf", "UnitInPlaceItems", indexList, false));

               errorCode.CombineErrorCode(errCodeColumns);
            }

            if (!schemaHelper.TableExists("SegregatedItems"))
            {
               tmp = schemaHelper.CreateTable("SegregatedItems", "id", "bigint", true);
               errorCode.CombineErrorCode(tmp);

               // The four itemvals columns are separate float columns, each created with trailing
               // arguments true and 0.
               ErrorCode errCodeColumns = schemaHelper.CreateColumns(
                   new SqlColumnInformation("SegregatedItems", "itemKey", "varchar(6)"),
                   new SqlColumnInformation("SegregatedItems", "itemdesc", "varchar(45)"),
                   new SqlColumnInformation("SegregatedItems", "itemvals_0", "float", true, 0),
                   new SqlColumnInformation("SegregatedItems", "itemvals_1", "float", true, 0),
                   new SqlColumnInformation("SegregatedItems", "itemvals_2", "float", true, 0),
                   new SqlColumnInformation("SegregatedItems", "itemvals_3", "float", true, 0));

               Dictionary<string, string> indexList = new Dictionary<string, string>();
               indexList.Add("itemkey", "ASC");
               errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_SegregatedItems_ItemKey", "SegregatedItems", indexList, false));

               errorCode.CombineErrorCode(errCodeColumns);
            }
         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration UserApplicationSettings schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }

      /// <summary>
      /// Each part is added only when it is missing, so a table left with some of its columns gets
      /// only the ones it lacks. The key is the varchar(254) name column.
      /// </summary>
      private ErrorCode AddUserApplicationTable(SchemaHelper schemaHelper)
      {
         ErrorCode errorCode = new ErrorCode(true);
         try
         {
            ErrorCode tmp = new ErrorCode(true);
            if (!schemaHelper.TableExists("UserApplicationSettings"))
            {
               tmp = schemaHelper.CreateTable("UserApplicationSettings", "name", "varchar(254)", false);
               errorCode.CombineErrorCode(tmp);
            }

            if (!schemaHelper.ColumnExistsInTable("value", "UserApplicationSettings"))
            {
               // value is a text column created with true and an empty string as trailing
               // arguments; application and userID below are int columns with 0.
               tmp = schemaHelper.CreateColumn("UserApplicationSettings", "value", "text", true, string.Empty);
               errorCode.CombineErrorCode(tmp);
            }

            if (!schemaHelper.ColumnExistsInTable("application", "UserApplicationSettings"))
            {
               tmp = schemaHelper.CreateColumn("UserApplicationSettings", "application", "int", true, 0);
               errorCode.CombineErrorCode(tmp);
            }
            if (!schemaHelper.ColumnExistsInTable("userID", "UserApplicationSettings"))
            {
               tmp = schemaHelper.CreateColumn("UserApplicationSettings", "userID", "int", true, 0);
               errorCode.CombineErrorCode(tmp);
            }

         }
         catch (Exception ex)
         {
            return new ErrorCode(false, "Updating administration UserApplicationSettings schema failed with the following error: " + ex.Message);

         }
         return errorCode;
      }
      #endregion Schema Updates

   }
}
