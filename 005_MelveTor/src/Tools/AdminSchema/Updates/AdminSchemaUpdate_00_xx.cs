/*
 * Applies the admin-database schema and data changes for major version 0, minor versions 28 to 82,
 * with one minor version per instance. The constructor fixes the version. OnRun receives a
 * SchemaHelper and a command list and picks the single Execute_NN method for that minor version.
 * Most steps first check the live schema for a column, table or index and change only what is
 * missing, folding each helper result into one ErrorCode; a few append raw SQL to the shared
 * commands list instead of running it. Later steps depend on earlier ones: Execute_60 sets columns
 * added by 58 and 59, 70 extends a table made in 67, and 74 and 81 widen columns made in 54 and
 * 77.
 */
using System;
using System.Collections.Generic;
using MelveTor.Data.SqlClient.Providers;
using MelveTor.Tools.SchemaTools;
using System.Data;
using System.Security.Cryptography;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.Tools.AdminSchema.Updates
{
    /// <summary>
    /// Each instance handles one minor version. The SQL written out as string literals throughout
    /// is SQL Server dialect, with bracketed names, ON [PRIMARY], sysobjects and DBCC, so the steps
    /// that run it directly expect a SQL Server database behind the helper's connection.
    /// </summary>
    internal class AdminSchemaUpdate_00_xx : AdminSchemaUpdateObjectBase
    {
        /// <summary>
        /// Lowest minor version with a step here; OnRun's first branch tests for this same value,
        /// 28.
        /// </summary>
        public static readonly int FirstMinorValue = 28;
        /// <summary>
        /// Highest minor version with a step here; OnRun's last branch tests for this same value,
        /// 82.
        /// </summary>
        public static readonly int LastMinorValue = 82;

        /// <summary>
        /// The major version passed to the base is fixed at 0 for every instance; minorVersion
        /// alone decides which Execute_NN method OnRun will run.
        /// </summary>
        public AdminSchemaUpdate_00_xx(int minorVersion)
            : base(0, minorVersion)
        {
            // Starts every instance with an empty reason message; nothing else in this class
            // assigns it.
            ReasonMessage = string.Empty;
        }

        /// <summary>
        /// Dispatches on MinorVersion through a chain of equality tests, each returning the
        /// matching step's result at once, so at most one step runs per call. The schemaHelper
        /// supplies the connection, transaction and provider that every step works through. The
        /// commands list is passed along for the steps that queue SQL text instead of executing it.
        /// </summary>
        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            // Branches are listed in ascending version order. Adding a minor version means adding
            // a branch here, an Execute_NN method below and an updated LastMinorValue, or the new
            // step is never reached.
            if (MinorVersion == 28)
            {
                return Execute_28(schemaHelper, commands);
            }
            if (MinorVersion == 29)
            {
                return Execute_29(schemaHelper, commands);
            }
            if (MinorVersion == 30)
            {
                return Execute_30(schemaHelper, commands);
            }
            if (MinorVersion == 31)
            {
                return Execute_31(schemaHelper, commands);
            }
            if (MinorVersion == 32)
            {
                return Execute_32(schemaHelper, commands);
            }
            if (MinorVersion == 33)
            {
                return Execute_33(schemaHelper, commands);
            }
            if (MinorVersion == 34)
            {
                return Execute_34(schemaHelper, commands);
            }
            if (MinorVersion == 35)
            {
                return Execute_35(schemaHelper, commands);
            }
            if (MinorVersion == 36)
            {
                return Execute_36(schemaHelper, commands);
            }
            if (MinorVersion == 37)
            {
                return Execute_37(schemaHelper, commands);
            }
            if (MinorVersion == 38)
            {
                return Execute_38(schemaHelper, commands);
            }
            if (MinorVersion == 39)
            {
                return Execute_39(schemaHelper, commands);
            }
            if (MinorVersion == 40)
            {
                return Execute_40(schemaHelper, commands);
            }
            if (MinorVersion == 41)
            {
                return Execute_41(schemaHelper, commands);
            }
            if (MinorVersion == 42)
            {
                return Execute_42(schemaHelper, commands);
            }
            if (MinorVersion == 43)
            {
                return Execute_43(schemaHelper, commands);
            }
            if (MinorVersion == 44)
            {
                return Execute_44(schemaHelper, commands);
            }
            if (MinorVersion == 45)
            {
                return Execute_45(schemaHelper, commands);
            }
            if (MinorVersion == 46)
            {
                return Execute_46(schemaHelper, commands);
            }
            if (MinorVersion == 47)
            {
                return Execute_47(schemaHelper, commands);
            }
            if (MinorVersion == 48)
            {
                return Execute_48(schemaHelper, commands);
            }
            if (MinorVersion == 49)
            {
                return Execute_49(schemaHelper, commands);
            }
            if (MinorVersion == 50)
            {
                return Execute_50(schemaHelper, commands);
            }
            if (MinorVersion == 50)
            {
                return Execute_50(schemaHelper, commands);
            }
            if (MinorVersion == 51)
            {
                return Execute_51(schemaHelper, commands);
            }
            if (MinorVersion == 52)
            {
                return Execute_52(schemaHelper, commands);
            }
            if (MinorVersion == 53)
            {
                return Execute_53(schemaHelper, commands);
            }
            if (MinorVersion == 54)
            {
                return Execute_54(schemaHelper, commands);
            }
            if (MinorVersion == 55)
            {
                return Execute_55(schemaHelper, commands);
            }
            if (MinorVersion == 56)
            {
                return Execute_56(schemaHelper, commands);
            }
            if (MinorVersion == 57)
            {
                return Execute_57(schemaHelper, commands);
            }
            if (MinorVersion == 58)
            {
                return Execute_58(schemaHelper, commands);
            }
            if (MinorVersion == 59)
            {
                return Execute_59(schemaHelper, commands);
            }
            if (MinorVersion == 60)
            {
                return Execute_60(schemaHelper, commands);
            }
            if (MinorVersion == 61)
            {
                return Execute_61(schemaHelper, commands);
            }
            if (MinorVersion == 62)
            {
                return Execute_62(schemaHelper, commands);
            }
            if (MinorVersion == 63)
            {
                return Execute_63(schemaHelper, commands);
            }
            if (MinorVersion == 64)
            {
                return Execute_64(schemaHelper, commands);
            }
            if (MinorVersion == 65)
            {
                return Execute_65(schemaHelper, commands);
            }
            if (MinorVersion == 66)
            {
                return Execute_66(schemaHelper, commands);
            }
            if (MinorVersion == 67)
            {
                return Execute_67(schemaHelper, commands);
            }
            if (MinorVersion == 68)
            {
                return Execute_68(schemaHelper, commands);
            }
            if (MinorVersion == 69)
            {
                return Execute_69(schemaHelper, commands);
            }
            if (MinorVersion == 70)
            {
                return Execute_70(schemaHelper, commands);
            }
            if (MinorVersion == 71)
            {
                return Execute_71(schemaHelper, commands);
            }
            if (MinorVersion == 73)
            {
                return Execute_73(schemaHelper, commands);
            }
            if (MinorVersion == 74)
            {
                return Execute_74(schemaHelper, commands);
            }
            if (MinorVersion == 75)
            {
                return Execute_75(schemaHelper, commands);
            }
            if (MinorVersion == 76)
            {
                return Execute_76(schemaHelper, commands);
            }
            if (MinorVersion == 77)
            {
                return Execute_77(schemaHelper, commands);
            }
            if (MinorVersion == 78)
            {
                return Execute_78(schemaHelper, commands);
            }
            if (MinorVersion == 79)
            {
                return Execute_79(schemaHelper, commands);
            }
            if(MinorVersion == 80)
            {
                return Execute_80(schemaHelper, commands);
            }
            if (MinorVersion == 81)
            {
                return Execute_81(schemaHelper, commands);
            }
            if (MinorVersion == 82)
            {
                return Execute_82(schemaHelper, commands);
            }

            // A minor version that matches no branch gets a freshly constructed ErrorCode, and no
            // database work is done.
            return new ErrorCode();
        }

        /// <summary>
        /// Adds a text column dataCache to GisSets with an empty-string default when it is missing.
        /// If the column already exists, the initial ErrorCode comes back untouched, so a second
        /// run makes no change.
        /// </summary>
        private ErrorCode Execute_28(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                //add new GIS data cache field
                if (!schemaHelper.ColumnExistsInTable("dataCache", "GisSets"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSets", "dataCache", "text", false, string.Empty));
                }
            }
            catch (Exception ex)
            {
                // Any exception from the existence check or from the column creation becomes a
                // failed ErrorCode naming the current database, so nothing escapes to the caller.
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add GIS data cache field:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Does work only on a MsSqlProvider connection. The provider is asked to set the
        /// database's auto-close options, given the current database name plus the server name and
        /// credentials held in ConnectionInformation. Other providers fall through to the default
        /// ErrorCode.
        /// </summary>
        private ErrorCode Execute_29(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            if (schemaHelper.Provider is MsSqlProvider)
            {
                // The provider's own result is returned as is, not combined with result, so its
                // success or failure is this step's outcome.
                return (schemaHelper.Provider as MsSqlProvider).SetAutoCloseOptions(schemaHelper.Connection.Database,
                                                                 ConnectionInformation.ServerName,
                                                                 ConnectionInformation.DatabaseUser,
                                                                 ConnectionInformation.DatabasePassword);
            }

            return result;
        }

        /// <summary>
        /// Widens GisSetLayers.connectionStringOrShapeFilePath to varchar(2000) without running
        /// anything here. The ALTER text is only appended to commands for later execution, and
        /// success is reported before that SQL has run.
        /// </summary>
        private ErrorCode Execute_30(SchemaHelper schemaHelper, List<string> commands)
        {
            // No existence check guards this ALTER, so the column must already exist when the
            // queued command runs; issuing it again on a varchar(2000) column sets the same type.
            commands.Add("ALTER TABLE GisSetLayers ALTER COLUMN [connectionStringOrShapeFilePath] varchar(2000)");

            return new ErrorCode(true);
        }

        /// <summary>
        /// Adds three GisSetLayerDetails columns: text rangeValues and varchar(50) thematicField
        /// default to an empty string, and int thematicSelection defaults to 0. Each is checked and
        /// created on its own, so a rerun after a partial failure creates only the columns still
        /// missing.
        /// </summary>
        private ErrorCode Execute_31(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("rangeValues", "GisSetLayerDetails"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSetLayerDetails", "rangeValues", "text", false, string.Empty));
                }

                if (!schemaHelper.ColumnExistsInTable("thematicSelection", "GisSetLayerDetails"))
                {
                    // thematicSelection is the only numeric column of the three, so it gets 0 as
                    // its default rather than an empty string.
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSetLayerDetails", "thematicSelection", "int", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("thematicField", "GisSetLayerDetails"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSetLayerDetails", "thematicField", "varchar(50)", false, string.Empty));
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add GIS data cache field:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Creates the UserLastWebTipIDs table and its userName index in one batch, only when
        /// TableExists reports the table missing; an existing table of that name is left alone
        /// whatever its layout.
        /// </summary>
        private ErrorCode Execute_32(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.TableExists("UserLastWebTipIDs"))
                {
                    // The script goes to the server as a single command, with semicolons
                    // separating the CREATE TABLE, the SET option and the CREATE INDEX. The index
                    // statement must stay after the table it names.
                    string tableScript = @"CREATE TABLE [dbo].[UserLastWebTipIDs](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[userName] [varchar](30) NOT NULL,
	[application] [smallint] NOT NULL,
	[lastWebTipID] [bigint] NOT NULL,
 CONSTRAINT [PK_UserLastWebTipIDs] PRIMARY KEY CLUSTERED 
(
	[id] ASC
) ON [PRIMARY]
) ON [PRIMARY]

;

SET ANSI_PADDING OFF
;


/****** Object:  Index [IX_UserLastWebTipIDs_UserName]    Script Date: 06/21/2010 14:39:31 ******/
CREATE NONCLUSTERED INDEX [IX_UserLastWebTipIDs_UserName] ON [dbo].[UserLastWebTipIDs] 
(
	[userName] ASC
) ON [PRIMARY]
;";

                    // The command is built on the helper's connection and transaction, so the
                    // script runs inside the same transaction as the other steps' work; the using
                    // block disposes the command after its single ExecuteNonQuery.
                    using (LorreviaCommand cmd = new LorreviaCommand(schemaHelper.Connection.DBType, tableScript, schemaHelper.Connection, schemaHelper.Transaction))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add UserLastWebTipIds data table:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Adds GisSets.autoRebuildIndexes as a smallint defaulting to 0, only when it is absent.
        /// </summary>
        private ErrorCode Execute_33(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("autoRebuildIndexes", "GisSets"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSets", "autoRebuildIndexes", "smallint", false, 0));
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add autoRebuildIndexes to GisSets Table:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Adds ReportProfile.destination, a smallint defaulting to 0, only when it is absent.
        /// </summary>
        private ErrorCode Execute_34(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("destination", "ReportProfile"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("ReportProfile", "destination", "smallint", false, 0));
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add destination to ReportProfile Table:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Adds the nullable DateTime column UserReports.lastModifiedDate, then stamps every
        /// existing row with the current time.
        /// </summary>
        private ErrorCode Execute_35(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("lastModifiedDate", "UserReports"))
                {
                    // Created nullable with a null default, so the column can be added to a
                    // populated table before any value exists; the UPDATE that follows fills it
                    // in.
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserReports", "lastModifiedDate", "DateTime", true, null));

                    // The UPDATE has no WHERE clause and sits inside the missing-column branch. It
                    // stamps all rows once, when the column is first created, and a rerun after
                    // the column exists leaves stored dates alone. DateTime.Now is read on the
                    // machine running the update, not on the database server.
                    DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, "Update UserReports set " + schemaHelper.Connection.Provider.DelimitEqual("UserReports", "lastModifiedDate", DateTime.Now));
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add lastModifiedDate to UserReports Table:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Adds streetSuffix and streetPrefix to StreetMaster, then an index on each. It stops at
        /// the first failure and returns that helper call's ErrorCode. The guard tests streetSuffix
        /// only.
        /// </summary>
        private ErrorCode Execute_36(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode(true);

            //if item is already created do not try again
            if(schemaHelper.ColumnExistsInTable("streetSuffix", "StreetMaster"))
            {
                return result;
            }

            // Both columns must exist before their indexes can be built, which is why each result
            // is checked before the next call starts.
            result = schemaHelper.CreateColumn("StreetMaster", "streetSuffix", "varchar(4)", false, string.Empty);

            if (!result.Success)
            {
                return result;
            }

            result = schemaHelper.CreateColumn("StreetMaster", "streetPrefix", "varchar(5)", false, string.Empty);

            if (!result.Success)
            {
                return result;
            }

            result = schemaHelper.CreateIndex("IDX_StreetMaster_streetSuffix", "StreetMaster", "streetSuffix", false);

            if (!result.Success)
            {
                return result;
            }

            // This last index result is returned directly; reaching here means the three earlier
            // calls succeeded, so success here means all four succeeded.
            result = schemaHelper.CreateIndex("IDX_StreetMaster_streetPrefix", "StreetMaster", "streetPrefix", false);                       

            return result;
        }

        /// <summary>
        /// Adds Users.associatedIsUser and an index on it, returning the initial success result at
        /// once when the column already exists.
        /// </summary>
        private ErrorCode Execute_37(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode(true);

            //if item is already created do not try again
            if (schemaHelper.ColumnExistsInTable("associatedIsUser", "Users"))
            {
                return result;
            }

            result = schemaHelper.CreateColumn("Users", "associatedIsUser", "varchar(50)", false, string.Empty);

            if (!result.Success)
            {
                return result;
            }         

            // Reached only after this call created the column, so the index is never requested for
            // a column that failed to appear.
            result = schemaHelper.CreateIndex("IDX_Users_associatedIsUser", "Users", "associatedIsUser", false);

            return result;
        }

        /// <summary>
        /// Minor version 38 repeats the minor version 37 step. Because that step returns at once
        /// when associatedIsUser exists, a database that already ran 37 sees no change here.
        /// </summary>
        private ErrorCode Execute_38(SchemaHelper schemaHelper, List<string> commands)
        {
            return Execute_37(schemaHelper, commands);
        }

        /// <summary>
        /// Adds six int columns to FilterConditions, each defaulting to 0 and each behind its own
        /// existence check, so a partly updated table gains only the columns it lacks.
        /// </summary>
        private ErrorCode Execute_39(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("dateModifierNumber", "FilterConditions"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("FilterConditions", "dateModifierNumber", "int", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("dateModifierType", "FilterConditions"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("FilterConditions", "dateModifierType", "int", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("dateModifierBeforeAfter", "FilterConditions"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("FilterConditions", "dateModifierBeforeAfter", "int", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("periodSpecifier", "FilterConditions"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("FilterConditions", "periodSpecifier", "int", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("periodNumber", "FilterConditions"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("FilterConditions", "periodNumber", "int", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("periodType", "FilterConditions"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("FilterConditions", "periodType", "int", false, 0));
                }              
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add report filter settings:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Adds ReportFilters.userID as a bigint with a default of -1, only when it is absent.
        /// </summary>
        private ErrorCode Execute_40(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            
            try
            {
                if (!schemaHelper.ColumnExistsInTable("userID", "ReportFilters"))
                {
                    // -1 is the default passed here; Execute_44 later deletes ReportFilters rows
                    // whose userID is -1, together with their FilterConditions rows.
                    result.CombineErrorCode(schemaHelper.CreateColumn("ReportFilters", "userID", "bigint", false, -1));
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add ReportFilters field:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Renames UserReports rows whose filename is exactly Permit or Certificate, for two
        /// applications, giving them the first numbered name not yet used by that application. It
        /// returns at the first failed UPDATE.
        /// </summary>
        private ErrorCode Execute_41(SchemaHelper schemaHelper, List<string> commands)
        {
            // One table name is shared by the count queries and the UPDATE, so all of them look at
            // the same rows.
            string tableName = "UserReports";

            //read from the user reports what the cert and permit are called
            foreach (ApplicationType applicationType in new ApplicationType[] { ApplicationType.BuildingDepartment, ApplicationType.FieldInspection })
            {
                // Four passes in all: BuildingDepartment and then FieldInspection, each with
                // Permit and then Certificate.
                foreach (string baseName in new string[] { "Permit", "Certificate" })
                {
                    // Both where clauses are built through the provider helper. Application and
                    // filename together decide which rows a pass reads and renames.
                    string applicationClause = DataTools.CreateWhereClause(schemaHelper.Provider, "application", applicationType);
                    string filenameClause = DataTools.CreateWhereClause(schemaHelper.Provider, "filename", baseName);
                    string fullWhereClause = string.Format("({0}) AND ({1})", applicationClause, filenameClause);

                    // Nothing happens for this pair unless at least one row carries the bare base
                    // name, exactly Permit or exactly Certificate, for this application.
                    bool recordsFound = DataTools.GetRecordCount(schemaHelper.Connection, schemaHelper.Transaction, tableName, fullWhereClause) > 0;

                    if (recordsFound)
                    {
                        // Probing starts at 1, so the first candidate is the base name, a space
                        // and 1, such as Permit 1.
                        int valueToTest = 1;
                        string lastFilename;
                        string filenameToTest;
                        string filenameWhereClause;
                        string fullFilenameClause;
                        bool fileFound;

                        //if it is only named plain and simple, like "Permit"then try to find one to move that has a number on the end ("Permit 1")
                        while (true)
                        {
                            // Worked example: with Permit 1 and Permit 2 already stored for the
                            // application, the loop tries Permit 1 (found), Permit 2 (found) and
                            // Permit 3 (not found), then stops with lastFilename set to Permit 3.
                            lastFilename = string.Format("{0} {1}", baseName, valueToTest);
                            filenameWhereClause = DataTools.CreateWhereClause(schemaHelper.Provider, "filename", lastFilename);
                            fullFilenameClause = string.Format("({0}) AND ({1})", applicationClause, filenameWhereClause);
                            // The count is limited to the same application, so a Permit 1
                            // belonging to the other application does not block that name here.
                            fileFound = DataTools.GetRecordCount(schemaHelper.Connection, schemaHelper.Transaction, tableName, fullFilenameClause) > 0;

                            //if the file cannot be found keep it
                            if (!fileFound)
                            {                                
                                break;
                            }

                            // Each pass through the loop needs one more existing numbered row to
                            // continue, so with n such rows for the application the loop stops
                            // after at most n + 1 probes.
                            valueToTest++;
                        }

                        // The UPDATE reuses fullWhereClause, so every row named exactly the base
                        // name for this application gets the same new name: if two rows were both
                        // plain Permit, both become Permit 3.
                        string sqlCommand = string.Format("UPDATE {0} SET {1} = {2} WHERE {3}",
                                                                    schemaHelper.Provider.DelimitTable(tableName),
                                                                    schemaHelper.Provider.DelimitColumn("filename"),
                                                                    schemaHelper.Provider.DelimitValue(lastFilename),
                                                                    fullWhereClause);

                        // A failed UPDATE ends the whole step at once with that result; the passes
                        // after it do not run.
                        ErrorCode runResult = schemaHelper.RunSqlCommand(sqlCommand);

                        if (!runResult.Success)
                        {
                            return runResult;
                        }
                    }
                }
            }

            // Reached when all four passes finish without a failed UPDATE, including passes that
            // found no plain-named rows.
            return new ErrorCode();
        }

        /// <summary>
        /// Queued commands drop FenneroNPPCodes if it exists and build it again, so each run of
        /// this step empties the table.
        /// </summary>
        private ErrorCode Execute_42(SchemaHelper schemaHelper, List<string> commands)
        {
            // Nothing runs here. Six statements are appended to commands in order, and the initial
            // ErrorCode is returned before any of them has executed.
            ErrorCode result = new ErrorCode();

            // The existence test reads dbo.sysobjects with IsUserTable, so only a user table of
            // that name is dropped, together with all its rows.
            commands.Add(@"if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FenneroNPPCodes]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
drop table [dbo].[FenneroNPPCodes]");

            commands.Add(@"CREATE TABLE [dbo].[FenneroNPPCodes] (
	[id] [int] IDENTITY (1, 1) NOT NULL ,
	[code] [varchar] (6) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,
	[desc] [varchar] (30) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL 
) ON [PRIMARY]");

            // The key, defaults and indexes are added by statements after the CREATE TABLE and
            // must stay after it in the list. WITH NOCHECK skips checking existing rows, and the
            // new table has none.
            commands.Add(@"ALTER TABLE [dbo].[FenneroNPPCodes] WITH NOCHECK ADD 
	CONSTRAINT [PK_FenneroNPPCodes] PRIMARY KEY  CLUSTERED 
	(
		[id]
	)  ON [PRIMARY] ");

            // Empty-string defaults on code and desc let an insert that omits either column still
            // satisfy NOT NULL.
            commands.Add(@"ALTER TABLE [dbo].[FenneroNPPCodes] ADD 
	CONSTRAINT [DF_FenneroNPPCodes_code] DEFAULT ('') FOR [code],
	CONSTRAINT [DF_FenneroNPPCodes_desc] DEFAULT ('') FOR [desc]");

            // code and desc each get their own nonclustered index.
            commands.Add(@" CREATE  INDEX [ix_fenneronppcodes_code] ON [dbo].[FenneroNPPCodes]([code]) ON [PRIMARY]");

            commands.Add(@" CREATE  INDEX [ix_fenneronppcodes_desc] ON [dbo].[FenneroNPPCodes]([desc]) ON [PRIMARY]");

            return result;
        }

        /// <summary>
        /// Adds GisSetLayers.projectionString, a varchar(1024) defaulting to an empty string, only
        /// when it is absent.
        /// </summary>
        private ErrorCode Execute_43(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            
            try
            {
                if (!schemaHelper.ColumnExistsInTable("projectionString", "GisSetLayers"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSetLayers", "projectionString", "varchar(1024)", false, string.Empty));
                }
            }
            catch (Exception ex)
            {
                // This catch hands the exception object itself to ErrorCode, unlike the steps that
                // append only ex.Message to their text.
                return new ErrorCode("Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add selection fields:  ", ex);
            }

            return result;
        
        }

        /// <summary>
        /// Deletes every ReportFilters row with userID -1 and, first, the FilterConditions rows
        /// that belong to them.
        /// </summary>
        private ErrorCode Execute_44(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            
            try
            {
                // Child rows go first. The condition delete finds its parent ids by reading
                // ReportFilters, so deleting the parents first would empty that subquery and leave
                // the matching conditions behind.
                string conditionSql = @"Delete from FilterConditions where reportFIltersID in (Select ReportFilters.ID from ReportFilters where userID = -1)";
                string sql = @"delete from ReportFilters where userID = -1";
                
                // Both deletes run on the helper's transaction. An exception in the first skips
                // the second and goes straight to the catch.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, conditionSql);
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, sql);

            }
            catch (Exception ex)
            {
                return new ErrorCode("Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add remove old report filters:  ", ex);
            }

            return result;

        }

        /// <summary>
        /// Creates DLLsForRealTimeService when it is missing, with a unique index on application
        /// plus fileName and a second index on application plus lastUpdateTime.
        /// </summary>
        private ErrorCode Execute_45(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.TableExists("DLLsForRealTimeService"))
                {
                    // The unique index allows one row per fileName within an application, so
                    // storing a second file of the same name for the same application fails.
                    // fileContents is an image column, which is why the table names a TEXTIMAGE_ON
                    // filegroup.
                    string tableScript = @"CREATE TABLE [dbo].[DLLsForRealTimeService](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[application] [int] NOT NULL,
	[fileName] [varchar](250) NOT NULL,
   [versionNumber] [varchar](250) NOT NULL,	
	[fileContents] [image] NOT NULL,
   [lastUpdateTime] [datetime] NULL,
 CONSTRAINT [PK_DLLsForRealTimeService] PRIMARY KEY CLUSTERED 
(
	[id] ASC
) ON [PRIMARY]
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY];

/****** Object:  Index [IX_ApplicationAndFileName]    Script Date: 04/05/2012 13:10:24 ******/
CREATE UNIQUE NONCLUSTERED INDEX [IX_ApplicationAndFileName] ON [dbo].[DLLsForRealTimeService] 
(
	[application] ASC,
	[fileName] ASC
) ON [PRIMARY];


/****** Object:  Index [IX_VesionDate]    Script Date: 04/05/2012 13:10:24 ******/
CREATE NONCLUSTERED INDEX [IX_VesionDate] ON [dbo].[DLLsForRealTimeService] 
(
	[application] ASC,
	[lastUpdateTime] ASC
) ON [PRIMARY];

ALTER TABLE [dbo].[DLLsForRealTimeService] ADD  CONSTRAINT [DF_DLLsForRealTimeService_application]  DEFAULT ((0)) FOR [application];
";
                    // Runs as one batch on the helper's connection and transaction, the same way
                    // Execute_32 runs its table script.
                    using (LorreviaCommand cmd = new LorreviaCommand(schemaHelper.Connection.DBType, tableScript, schemaHelper.Connection, schemaHelper.Transaction))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add DLLsForRealTimeService data table:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Adds two Groups columns, each only when absent: isAppSpecificGroup, a smallint
        /// defaulting to 0, and appSpecificGroupApplication, an int defaulting to -1.
        /// </summary>
        private ErrorCode Execute_46(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("isAppSpecificGroup", "Groups"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("Groups", "isAppSpecificGroup", "smallint", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("appSpecificGroupApplication", "Groups"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("Groups", "appSpecificGroupApplication", "int", false, -1));
                }

            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add DLLsForRealTimeService data table:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Creates IDX_Attachments_foreignKey on Attachments.foreignKey unless an index with that
        /// name already exists, in which case a default ErrorCode is returned.
        /// </summary>
        private ErrorCode Execute_47(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                string indexName = "IDX_Attachments_foreignKey";

                // The test is by index name only; an index on the same column under another name
                // does not stop this one being created.
                if (schemaHelper.IndexExists(indexName))
                {
                    return new ErrorCode();
                }

                result.CombineErrorCode(schemaHelper.CreateIndex(indexName, "Attachments", "foreignKey", false));

            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add Index to Attachments table:  " + ex.Message);
            }

            return new ErrorCode(true);
        }
        
        /// <summary>
        /// Changes Attachments.foreignKeyString to a nullable varchar(36) when the column exists;
        /// without it there is nothing to alter. No try/catch surrounds the helper calls, so an
        /// exception from them reaches the caller instead of becoming an ErrorCode.
        /// </summary>
        private ErrorCode Execute_48(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            if (schemaHelper.ColumnExistsInTable("foreignKeyString", "Attachments"))
            {
                result.CombineErrorCode(schemaHelper.AlterColumn("Attachments", "foreignKeyString", "varchar(36)", true, null));
            }            

            return result;
        }

        /// <summary>
        /// Adds four nullable varchar columns to Users with null defaults, each behind its own
        /// existence check. Like Execute_48, this step has no try/catch, so exceptions reach the
        /// caller.
        /// </summary>
        private ErrorCode Execute_49(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            if (!schemaHelper.ColumnExistsInTable("getSatisfactionName", "Users"))
            {
                result.CombineErrorCode(schemaHelper.CreateColumn("Users","getSatisfactionName", "varchar(70)", true, null));
            }

            if (!schemaHelper.ColumnExistsInTable("getSatisfactionEmail", "Users"))
            {
                result.CombineErrorCode(schemaHelper.CreateColumn("Users", "getSatisfactionEmail", "varchar(200)", true, null));
            }

            if (!schemaHelper.ColumnExistsInTable("getSatisfactionId", "Users"))
            {
                result.CombineErrorCode(schemaHelper.CreateColumn("Users", "getSatisfactionId", "varchar(50)", true, null));
            }

            if (!schemaHelper.ColumnExistsInTable("getSatisfactionPassword", "Users"))
            {
                result.CombineErrorCode(schemaHelper.CreateColumn("Users", "getSatisfactionPassword", "varchar(50)", true, null));
            }

            return result;
        }

        /// <summary>
        /// Rewrites an application-type tag inside the AdministrationSettings row named _OBJECT_,
        /// replacing the BusinessLicense value with BusinessLicensing in the stored text.
        /// </summary>
        private ErrorCode Execute_50(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            
            try
            {
                // Only rows named _OBJECT_ change, and value is cast to VARCHAR(max) so REPLACE
                // works on it as a character string. A rerun finds nothing to change: in the new
                // tag, BusinessLicense is followed by ing rather than by the closing tag, so the
                // old text no longer occurs.
                string sql = "UPDATE AdministrationSettings SET value = REPLACE( cast(value as VARCHAR(max)), '<ApplicationType>BusinessLicense</ApplicationType>', '<ApplicationType>BusinessLicensing</ApplicationType>') WHERE [name]='_OBJECT_';";
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, sql);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to replace businessLicense enum definition:  " + ex.Message);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Adds UserGLAccess.useGLNumberWhiteList and useGLNumberBlackList, smallint flags
        /// defaulting to 0, each only when absent.
        /// </summary>
        private ErrorCode Execute_51(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            
            try
            {
                if (!schemaHelper.ColumnExistsInTable("useGLNumberWhiteList", "UserGLAccess"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccess", "useGLNumberWhiteList", "smallint", false, 0));
                }

                if (!schemaHelper.ColumnExistsInTable("useGLNumberBlackList", "UserGLAccess"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccess", "useGLNumberBlackList", "smallint", false, 0));
                }
                
            }
            catch (Exception ex)
            {
                // The message gives the version as major.minor, which for this step reads 0.51.
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }



            return result;
        }

        /// <summary>
        /// Adds ReportProfile.accessType and creates ReportProfileRestrictedUsers with three
        /// indexes. Each part has its own existence check, so a rerun can finish either part alone.
        /// </summary>
        private ErrorCode Execute_52(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("accessType", "ReportProfile"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("ReportProfile", "accessType", "int", false, 0));
                }

                if (!schemaHelper.TableExists("ReportProfileRestrictedUsers"))
                {
                    // A composite index on reportProfileID plus userName sits beside single-column
                    // indexes on each. Defaults of -1 and an empty string are added after the
                    // indexes in the same batch.
                    string sql = @"CREATE TABLE [dbo].[ReportProfileRestrictedUsers](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[reportProfileID] [bigint] NOT NULL,
	[userName] [varchar](30) NOT NULL,
 CONSTRAINT [PK_ReportProfileRestrictedUsers_id] PRIMARY KEY CLUSTERED 
(
	[id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 100) ON [PRIMARY]
) ON [PRIMARY];

CREATE NONCLUSTERED INDEX [IX_ReportProfileRestrictedUsers_reportProfileID] ON [dbo].[ReportProfileRestrictedUsers] 
(
	[reportProfileID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 100) ON [PRIMARY];

CREATE NONCLUSTERED INDEX [IX_ReportProfileRestrictedUsers_username] ON [dbo].[ReportProfileRestrictedUsers] 
(
	[userName] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 100) ON [PRIMARY];

CREATE NONCLUSTERED INDEX [IX_ReportProfileRestrictedUsers_reportProfileID_username] ON [dbo].[ReportProfileRestrictedUsers] 
(
	[reportProfileID] ASC,
	[userName] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON, FILLFACTOR = 100) ON [PRIMARY];


ALTER TABLE [dbo].[ReportProfileRestrictedUsers] ADD  CONSTRAINT [DF_ReportProfileRestrictedUsers_reportProfileID]  DEFAULT ((-1)) FOR [reportProfileID];
ALTER TABLE [dbo].[ReportProfileRestrictedUsers] ADD  CONSTRAINT [DF_ReportProfileRestrictedUsers_userName]  DEFAULT ('') FOR [userName];";

                    // The whole script runs as one batch through DataTools on the helper's
                    // connection and transaction.
                    DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, sql);
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Adds sectionLayerName and sectionFieldName to GisSets as varchar(50) columns defaulting
        /// to an empty string, each only when absent. Execute_55 calls this method again before its
        /// own work.
        /// </summary>
        private ErrorCode Execute_53(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("sectionLayerName", "GISSets"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSets", "sectionLayerName", "varchar(50)", false, string.Empty));
                }
                
                if (!schemaHelper.ColumnExistsInTable("sectionFieldName", "GISSets"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("GisSets", "sectionFieldName", "varchar(50)", false, string.Empty));
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode("Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add section layer fields:  ", ex);
            }

            return result;
        }

        /// <summary>
        /// Builds GisFeatureIDCache when it is missing: the table with its id column, three more
        /// columns, and one index per added column. When the table already exists none of this
        /// runs, even if a column or index inside it is absent.
        /// </summary>
        private ErrorCode Execute_54(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.TableExists("GisFeatureIDCache"))
                {
                    // The table is created first with only its id column, so the columns and
                    // indexes that follow have a table to attach to.
                    ErrorCode tableResult = schemaHelper.CreateTable("GisFeatureIDCache",
                        "id",
                        "bigint",
                        true
                    );

                    result.CombineErrorCode(tableResult);

                    // All three columns are created nullable in one helper call. parcelNumber
                    // starts as varchar(30) and is later widened to varchar(50) by Execute_74.
                    ErrorCode columnResults = schemaHelper.CreateColumns(new SqlColumnInformation[]{
                         new SqlColumnInformation("GisFeatureIDCache",
                            "idGisLayer",
                            "bigint",
                            true,
                            0
                        ),
                        new SqlColumnInformation("GisFeatureIDCache",
                            "parcelNumber",
                            "varchar(30)",
                            true,
                            null
                        ),                                   
                        new SqlColumnInformation("GisFeatureIDCache",
                            "featureID",
                            "varchar(30)",
                            true,
                            0
                        ),
                    });

                                      
                    // One dictionary maps column name to sort direction and is reused for all
                    // three indexes, each built on one ascending column.
                    Dictionary<string, string> values = new Dictionary<string,string>();    

                    values.Add("idGisLayer", "ASC");                    

                    result.CombineErrorCode(schemaHelper.CreateIndex("IX_GisFeatureIDCache_idGisLayer", "GisFeatureIDCache", values, false));

                    // Cleared between indexes so the parcelNumber index does not also pick up
                    // idGisLayer.
                    values.Clear();

                    values.Add("parcelNumber", "ASC");                    

                    result.CombineErrorCode(schemaHelper.CreateIndex("IX_GisFeatureIDCache_parcelNumber", "GisFeatureIDCache",values, false));

                    values.Clear();

                    values.Add("featureID", "ASC"); 

                    result.CombineErrorCode(schemaHelper.CreateIndex("IX_GisFeatureIDCache_featureID", "GisFeatureIDCache", values, false));

                    // The column-creation result was obtained before the indexes were built, and
                    // it is folded in last.
                    result.CombineErrorCode(columnResults);
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Reruns the Execute_53 and Execute_54 steps, then creates three CVT tables, each only
        /// when missing. Because 53 and 54 check before creating, a database that already has their
        /// columns and table gets no change from them. Unlike those two, this method's own
        /// statements sit outside any try/catch.
        /// </summary>
        private ErrorCode Execute_55(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            // The two results are combined rather than returned early, so a failure there still
            // lets the table creation below run.
            result.CombineErrorCode(Execute_53(schemaHelper, commands));
            result.CombineErrorCode(Execute_54(schemaHelper, commands));

            //create the cvt tables
            if (!schemaHelper.TableExists("CVTGroups"))
            {
                // CVTGroups gets an identity primary key and an empty-string or 0 default on each
                // other column, all in one RunSqlCommand batch.
                result.CombineErrorCode(schemaHelper.RunSqlCommand(
                    @"CREATE TABLE [dbo].[CVTGroups](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[name] [varchar](50) NOT NULL,
	[primaryEmail] [varchar](200) NOT NULL,
	[primaryContact] [varchar](100) NOT NULL,
	[application] [int] NOT NULL,
	[unit] [varchar](5) NOT NULL,
 CONSTRAINT [PK_CVTGroups] PRIMARY KEY CLUSTERED 
(
	[id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]; 

                ALTER TABLE [dbo].[CVTGroups] ADD  CONSTRAINT [DF_CVTGroups_name]  DEFAULT ('') FOR [name];
ALTER TABLE [dbo].[CVTGroups] ADD  CONSTRAINT [DF_CVTGroups_primaryEmail]  DEFAULT ('') FOR [primaryEmail];
ALTER TABLE [dbo].[CVTGroups] ADD  CONSTRAINT [DF_CVTGroups_primaryContact]  DEFAULT ('') FOR [primaryContact];
ALTER TABLE [dbo].[CVTGroups] ADD  CONSTRAINT [DF_CVTGroups_application]  DEFAULT ((0)) FOR [application];
ALTER TABLE [dbo].[CVTGroups] ADD  CONSTRAINT [DF_CVTGroups_unit]  DEFAULT ('') FOR [unit];"));
            }
            
            // CVTGroupUsers has no key or index, only two bigint columns defaulting to 0, so
            // nothing in the table stops the same groupId and userId pair from being stored twice.
            if (!schemaHelper.TableExists("CVTGroupUsers"))
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(
                    @"CREATE TABLE [dbo].[CVTGroupUsers](
	[groupId] [bigint] NOT NULL,
	[userId] [bigint] NOT NULL
) ON [PRIMARY]; 

ALTER TABLE [dbo].[CVTGroupUsers] ADD  CONSTRAINT [DF_CVTGroupUsers_groupId]  DEFAULT ((0)) FOR [groupId];
ALTER TABLE [dbo].[CVTGroupUsers] ADD  CONSTRAINT [DF_CVTGroupUsers_userId]  DEFAULT ((0)) FOR [userId];"));
            }

            // CVTUserRights likewise has no key or index; each of its six columns gets a 0 or
            // empty-string default in the same batch.
            if (!schemaHelper.TableExists("CVTUserRights"))
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(
                    @"CREATE TABLE [dbo].[CVTUserRights](
	[userOrGroupId] [bigint] NOT NULL,
	[userOrGroup] [bit] NOT NULL,
	[categoryId] [int] NOT NULL,
	[securityId] [int] NOT NULL,
	[application] [bigint] NOT NULL,
	[unit] [varchar](5) NOT NULL
) ON [PRIMARY];

ALTER TABLE [dbo].[CVTUserRights] ADD  CONSTRAINT [DF_CVTUserRights_userOrGroupId]  DEFAULT ((0)) FOR [userOrGroupId];
ALTER TABLE [dbo].[CVTUserRights] ADD  CONSTRAINT [DF_CVTUserRights_userOrGroup]  DEFAULT ((0)) FOR [userOrGroup];
ALTER TABLE [dbo].[CVTUserRights] ADD  CONSTRAINT [DF_Table_1_securityId]  DEFAULT ((0)) FOR [categoryId];
ALTER TABLE [dbo].[CVTUserRights] ADD  CONSTRAINT [DF_CVTUserRights_securityId]  DEFAULT ((0)) FOR [securityId];
ALTER TABLE [dbo].[CVTUserRights] ADD  CONSTRAINT [DF_CVTUserRights_application]  DEFAULT ((0)) FOR [application];
ALTER TABLE [dbo].[CVTUserRights] ADD  CONSTRAINT [DF_CVTUserRights_unit]  DEFAULT ('') FOR [unit];"));
            }

            return result;
        }

        /// <summary>
        /// Adds UserRights rows with category -4 and security -15 for each holder of an allowed
        /// -4/-4 row who has no -15 row. It runs only while no -4/-15 row exists anywhere in the
        /// table.
        /// </summary>
        private ErrorCode Execute_56(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                // Counts rows in UserRights that already hold category -4 with security -15.
                int count = DataTools.ExecuteScalar(schemaHelper.Connection, 
                                                    schemaHelper.Transaction, 
                                                    "select COUNT(*) from UserRights where categoryID = -4 AND securityID = -15").ToType<int>();

                //check if data is already there
                if (count > 0)
                {
                    // Any such row, even one, ends the step successfully before the copy starts.
                    return new ErrorCode(true);
                }

                //if there is nothing we can add let them run it again
                string sql = @"select DISTINCT * from UserRights where categoryID = -4  AND securityID = -4 and hasAccess = 1
and not userId in 
(	
  select userID from UserRights where categoryID = -4 AND securityID = -15 )";

                // Source rows are the -4/-4 entries with hasAccess = 1 whose userID has no -15
                // entry. DISTINCT * removes only rows identical in every column, so a user with
                // two -4/-4 rows that differ, say in application, yields two inserts.
                DataTable recordsThatNeedToBeCopied = DataTools.GetDataTable(schemaHelper.Connection, schemaHelper.Transaction, sql);

                // Each source row becomes one new row: userID, userOrGroup and application are
                // copied, and security -15, category -4 and hasAccess 1 are set.
                foreach (DataRow recordRow in recordsThatNeedToBeCopied.Rows)
                {
                    Dictionary<string, object> recordDefinition = new Dictionary<string, object>();

                    recordDefinition["userID"] = recordRow["userID"];
                    recordDefinition["userOrGroup"] = recordRow["userOrGroup"];
                    recordDefinition["securityID"] = -15;
                    recordDefinition["hasAccess"] = 1;
                    recordDefinition["categoryID"] = -4;
                    recordDefinition["application"] = recordRow["application"];
                    
                    // Inserts run one at a time on the transaction. An exception partway jumps to
                    // the catch, and this method does not undo the inserts already made.
                    DataTools.InsertRecord(schemaHelper.Connection, schemaHelper.Transaction, "UserRights", recordDefinition);
                    
                }                
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }
        
        /// <summary>
        /// Resets identity seeds on empty tables in every online database on the server whose name
        /// starts with D0, then switches the connection back to the database it started in.
        /// </summary>
        private ErrorCode Execute_57(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                // The starting database name is saved before anything runs, because the script
                // moves the connection to master and the last statement must return to this name.
                string startingDatabase = schemaHelper.Connection.Database;
                // The outer cursor walks sys.databases, skipping master, tempdb, model, msdb and
                // any database not online. For each name it EXECs a batch that USEs that database
                // and walks each table identity column through a second cursor. Single quotes
                // double at each EXEC nesting level, so any edit must keep that doubling matched
                // to the level it sits in.
                string sql = @"
Use master;
DECLARE @DatabaseName varchar(255)
    
    DECLARE DatabasesCursor CURSOR READ_ONLY
    FOR
        SELECT name
        FROM sys.databases
        where name not in ('master','tempdb','model','msdb') and sys.databases.state_desc = 'online' and name like 'D0%'

    OPEN DatabasesCursor

    FETCH NEXT FROM DatabasesCursor
    INTO @DatabaseName

    WHILE @@FETCH_STATUS = 0
    BEGIN
    
        EXEC ('USE ['+@DatabaseName + ']

        --foreach identity column
        DECLARE @tableName varchar(255)
        DECLARE @columnName varchar(255)
        DECLARE @schemaName varchar(255)
    
        DECLARE IdentityColumnCursor CURSOR READ_ONLY
        FOR
        
            select TABLE_NAME , COLUMN_NAME, TABLE_SCHEMA
            from INFORMATION_SCHEMA.COLUMNS
            where COLUMNPROPERTY(object_id(TABLE_NAME), COLUMN_NAME, ''IsIdentity'') = 1
			and OBJECTPROPERTY(object_id(TABLE_NAME),''IsTable'') = 1
        

        OPEN IdentityColumnCursor

        FETCH NEXT FROM IdentityColumnCursor
        INTO @tableName, @columnName, @schemaName

        WHILE @@FETCH_STATUS = 0
        BEGIN
        
            print ''['+@DatabaseName+'].[''+@tableName+''].[''+@schemaName+''].[''+@columnName+'']''
            EXEC (''declare @MAX int = 0
                    select @MAX = max(''+@columnName+'') from ['+@DatabaseName+'].[''+@schemaName+''].[''+@tableName+'']
                    if (@MAX IS NULL)
                    BEGIN
						declare @LasValue sql_variant
						select @LasValue = last_value FROM sys.identity_columns WHERE OBJECT_NAME(OBJECT_ID) = ''+ '''''''' +@tableName+''''''''+'' 
						if(@LasValue IS NULL)
						BEGIN
							SET @MAX = 1
						END
						ELSE
						BEGIN
							SET @MAX = 0
						END
               
                  declare @CurrentIdent int = 0
					   select @CurrentIdent = IDENT_CURRENT(''+ '''''''' +@tableName+''''''''+'')
					   If(@MAX < @CurrentIdent)
					   BEGIN
						   DBCC CHECKIDENT(['+@DatabaseName+'.''+@schemaName+''.''+@tableName+''],RESEED,@MAX)
						END
                  END
                    '')

            FETCH NEXT FROM IdentityColumnCursor
            INTO @tableName, @columnName, @schemaName

        END

        CLOSE IdentityColumnCursor
        DEALLOCATE IdentityColumnCursor')



        FETCH NEXT FROM DatabasesCursor
        INTO @DatabaseName

    END

    CLOSE DatabasesCursor
    DEALLOCATE DatabasesCursor";
                // USE master runs first as its own statement on the same connection and
                // transaction, so the script starts from master whatever the connection's current
                // database.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, "Use Master; ");
                // For each identity column the innermost batch reads MAX of the column and
                // continues only when it is NULL, that is, the table is empty. @MAX then becomes 0
                // when sys.identity_columns shows a last_value, or 1 when none was ever issued.
                // CHECKIDENT reseeds to @MAX only when @MAX is below IDENT_CURRENT. Example: an
                // emptied table at IDENT_CURRENT 57 with increment 1 is reseeded to 0, so its next
                // row gets 1. A never-used table with seed 1 tests 1 < 1, false, and is skipped.
                // Tables with rows are never reseeded.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, sql);
                // Returns the connection to the database saved at the start, so later steps work
                // on the admin database again.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, "Use [" + startingDatabase + "]");
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Adds UserGLAccessFilters.forBudgetEntry, a smallint defaulting to 0, and an index on it.
        /// Column and index are checked separately, so after a run where the column succeeded but
        /// the index failed, a rerun creates just the index.
        /// </summary>
        private ErrorCode Execute_58(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("forBudgetEntry", "UserGLAccessFilters"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccessFilters", "forBudgetEntry", "smallint", false, 0));
                }

                // The index test is by name, independent of the column test above.
                if (!schemaHelper.IndexExists("IX_UserGLAccessFilters_forBudgetEntry"))
                {
                    result.CombineErrorCode(schemaHelper.CreateIndex("IX_UserGLAccessFilters_forBudgetEntry", "UserGLAccessFilters", "forBudgetEntry", false));
                }
    
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Follows the same pattern as Execute_58 for forSecurity, but this column defaults to 1
        /// instead of 0.
        /// </summary>
        private ErrorCode Execute_59(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("forSecurity", "UserGLAccessFilters"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccessFilters", "forSecurity", "smallint", false, 1));
                }

                if (!schemaHelper.IndexExists("IX_UserGLAccessFilters_forSecurity"))
                {
                    result.CombineErrorCode(schemaHelper.CreateIndex("IX_UserGLAccessFilters_forSecurity", "UserGLAccessFilters", "forSecurity", false));
                }

            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Turns both flags on for every existing UserGLAccessFilters row and changes the
        /// forBudgetEntry default to 1. It needs the columns from Execute_58 and Execute_59 to
        /// exist first.
        /// </summary>
        private ErrorCode Execute_60(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                // No WHERE clause, so every row is set whatever values 58 and 59 left. forSecurity
                // already defaults to 1 from Execute_59, and forBudgetEntry gets that same default
                // next.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, "UPDATE UserGLAccessFilters SET forBudgetEntry = 1, forSecurity = 1");
                schemaHelper.AlterColumn("UserGLAccessFilters", "forBudgetEntry", "smallint", false, 1);
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Adds two Users columns through CreateColumnIfNotExists, which does the existence check
        /// inside the helper: a smallint flag defaulting to 0 and a varchar(104) name defaulting to
        /// an empty string.
        /// </summary>
        private ErrorCode Execute_61(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                result.CombineErrorCode(schemaHelper.CreateColumnIfNotExists("Users", "useAlternateActiveDirectoryUsername", "smallint", false, 0));
                result.CombineErrorCode(schemaHelper.CreateColumnIfNotExists("Users", "alternateActiveDirectoryUsername", "varchar(104)", false, ""));
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// No schema or data work for minor version 62; a default ErrorCode is returned.
        /// </summary>
        private ErrorCode Execute_62(SchemaHelper schemaHelper, List<string> commands)
        {
            return new ErrorCode();
        }

        /// <summary>
        /// No schema or data work for minor version 63; a default ErrorCode is returned.
        /// </summary>
        private ErrorCode Execute_63(SchemaHelper schemaHelper, List<string> commands)
        {
            return new ErrorCode();
        }

        /// <summary>
        /// Adds an isGroup smallint column to both UserGLAccess and UserGLAccessFilters, each with
        /// its own index. All four parts are checked and created independently.
        /// </summary>
        private ErrorCode Execute_64(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                //add group fields
                if (!schemaHelper.ColumnExistsInTable("isGroup", "UserGLAccess"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccess", "isGroup", "smallint", false, false));
                }

                // Index existence is tested by name, separately from the column, so a column
                // created on an earlier run without its index still gets one.
                if (!schemaHelper.IndexExists("IX_UserGLAccess_isGroup"))
                {
                    result.CombineErrorCode(schemaHelper.CreateIndex("IX_UserGLAccess_isGroup", "UserGLAccess", "isGroup", false));
                }

                if (!schemaHelper.ColumnExistsInTable("isGroup", "UserGLAccessFilters"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccessFilters", "isGroup", "smallint", false, false));
                }

                if (!schemaHelper.IndexExists("IX_UserGLAccessFilters_isGroup"))
                {
                    result.CombineErrorCode(schemaHelper.CreateIndex("IX_UserGLAccessFilters_isGroup", "UserGLAccessFilters", "isGroup", false));
                }

            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Adds UserGLAccess.userIgnoresGroupSettings, a smallint, only when absent; it sits beside
        /// the isGroup column from Execute_64.
        /// </summary>
        private ErrorCode Execute_65(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("userIgnoresGroupSettings", "UserGLAccess"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccess", "userIgnoresGroupSettings", "smallint", false, false));
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// The application number comes from the PREAudit enum value, so only that
        /// application's EMPP report options are deleted.
        /// </summary>
        private ErrorCode Execute_66(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                //delete EMPP Report Options
                string sql = String.Format("DELETE FROM ReportOptions WHERE reportCategory = 'EMPP Reports' AND application = {0}", Convert.ToInt32(ApplicationType.PREAudit));
                // The reportCategory text must match exactly, so rows in other categories or for
                // other applications stay. Once the matching rows are gone, a rerun deletes
                // nothing.
                result.CombineErrorCode(schemaHelper.RunSqlCommand(sql));
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Creates four tables, each only when missing: a settings table keyed by attachment type,
        /// a template mapping table, a field mapping table and an application settings table. The
        /// one script variable is overwritten before each check, so each CREATE text sits directly
        /// before the TableExists test for that same table. This method has no try/catch, so
        /// exceptions reach the caller.
        /// </summary>
        private ErrorCode Execute_67(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            // Unique on AttachmentType, so there is at most one settings row per attachment type.
            // UseAttachmentTypeField defaults to 0, while the two VARCHAR(300) attachment-type
            // fields are nullable.
            string script = @"CREATE TABLE [dbo].[LaserficheSettings](
	            [ID] [bigint] IDENTITY(1,1) NOT NULL,
	            [AttachmentType] [bigint] NOT NULL,
	            [IsEnabled] [bit] NOT NULL,
	            [StillUseBralanorAttachments] [bit] NOT NULL,
	            [BasePath] [varchar](500) NOT NULL,
	            [CustomPath] [varchar](500) NOT NULL,
               [LfAttachmentTypeField] [VARCHAR](300),
               [AttachmentTypeFieldValue] [VARCHAR](300),
               [UseAttachmentTypeField] [Bit] NOT NULL default 0
            PRIMARY KEY CLUSTERED 
            (
	            [ID] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY],
             CONSTRAINT [IX_LaserficheSettings_AttachmentType] UNIQUE NONCLUSTERED 
            (
	            [AttachmentType] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
            ) ON [PRIMARY]";

            // Checked just before running, so on a rerun an existing table keeps its rows and only
            // missing tables are created.
            if (!schemaHelper.TableExists("LaserficheSettings"))
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
            }

            // Again at most one row per AttachmentType, enforced by the unique constraint, each
            // naming one Template.
            script = @"CREATE TABLE [dbo].[LaserficheTemplateMapping](
	            [ID] [bigint] IDENTITY(1,1) NOT NULL,
	            [AttachmentType] [bigint] NOT NULL,
	            [Template] [varchar](300) NOT NULL,
             CONSTRAINT [PK_LaserficheTemplateMapping_ID] PRIMARY KEY CLUSTERED 
            (
	            [ID] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY],
             CONSTRAINT [IX_LaserficheTemplateMapping_AttachmentType] UNIQUE NONCLUSTERED 
            (
	            [AttachmentType] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
            ) ON [PRIMARY]";

            if (!schemaHelper.TableExists("LaserficheTemplateMapping"))
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
            }

            // Uniqueness covers AttachmentType, BralanorColumn and LfField together, so one
            // attachment type may map many fields but never the same column-to-field pair twice.
            script = @"CREATE TABLE [dbo].[LaserficheFieldMapping](
	            [ID] [bigint] IDENTITY(1,1) NOT NULL,
	            [AttachmentType] [bigint] NOT NULL,
	            [Description] [varchar](300) NOT NULL,
	            [LfField] [varchar](300) NOT NULL,
	            [BralanorFieldType] [bigint] NOT NULL,
	            [IsIdField] [bit] NOT NULL,
	            [BralanorColumn] [varchar](300) NOT NULL,
               [LfFieldType] [bigint] NOT NULL,
             CONSTRAINT [PK_LaserficheFieldMapping_ID] PRIMARY KEY CLUSTERED 
            (
	            [ID] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY],
             CONSTRAINT [IX_LaserficheFieldMapping_AttachmentType_BralanorColumn_LfField] UNIQUE NONCLUSTERED 
            (
	            [AttachmentType] ASC,
	            [BralanorColumn] ASC,
	            [LfField] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
            ) ON [PRIMARY]";

            if (!schemaHelper.TableExists("LaserficheFieldMapping"))
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
            }

            // At most one row per ApplicationType, each holding a Server and Repository pair.
            script = @"CREATE TABLE [dbo].[LaserficheApplicationSettings](
	            [ID] [bigint] IDENTITY(1,1) NOT NULL,
	            [ApplicationType] [bigint] NOT NULL,
	            [Server] [varchar](300) NOT NULL,
	            [Repository] [varchar](300) NOT NULL,
            PRIMARY KEY CLUSTERED 
            (
	            [ID] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY],
             CONSTRAINT [IX_LaserficheApplicationSettings_ApplicationType] UNIQUE NONCLUSTERED 
            (
	            [ApplicationType] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
            ) ON [PRIMARY]";
            if (!schemaHelper.TableExists("LaserficheApplicationSettings"))
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
            }

            return result;
        }

        /// <summary>
        /// Creates a user settings table when it is missing, with no try/catch. ID and
        /// UseWindowsAuthentication are NOT NULL, the latter defaulting to 1. The name and view
        /// fields default to an empty string, and LfPassword has no default.
        /// </summary>
        private ErrorCode Execute_68(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            string script = @"CREATE TABLE [dbo].[LaserficheUserSettings](
               [ID] [bigint] IDENTITY(1,1) NOT NULL,
	            [BralanorUserName] [varchar] (300) default '',
	            [LfUserName] [varchar](300) default '',
	            [LfPassword] [varchar](300),
	            [UseWindowsAuthentication] [bit] NOT NULL default 1,
	            [ViewMethod] [varchar] (300) default '',
				CONSTRAINT [PK_LaserficheUserSettings_ID] PRIMARY KEY CLUSTERED 
            (
	            [ID] ASC
            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
            ) ON [PRIMARY]";

            if (!schemaHelper.TableExists("LaserficheUserSettings"))
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
            }

            return result;
        }

        /// <summary>
        /// Creates three code tables, RevenueSharingCode, SchoolDistrictCode and
        /// CommunityCollegeCode, each only when missing. Each has a nonclustered identity primary
        /// key and a named default on every other column.
        /// </summary>
        private ErrorCode Execute_69(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if(!schemaHelper.TableExists("RevenueSharingCode"))
                {
                    // Default constraints are named inline in the column definitions, so each
                    // table comes from a single statement. RevenueSharingCode rows are later
                    // changed by Execute_78 and Execute_80.
                    string script = @"
                  CREATE TABLE [dbo].[RevenueSharingCode]
                  (
                     [id] [bigint] IDENTITY(1,1) NOT NULL,
                     [code] [varchar](6) NOT NULL CONSTRAINT [DF_RevenueSharingCode_code] DEFAULT (''),
                     [unitCounty] [varchar](40) NOT NULL CONSTRAINT [DF_RevenueSharingCode_unitCounty] DEFAULT (''),
                     [unitName] [varchar](40) NOT NULL CONSTRAINT [DF_RevenueSharingCode_unitName] DEFAULT (''),
                     [unitType] [smallint] NOT NULL CONSTRAINT [DF_RevenueSharingCode_unitType] DEFAULT ((0)),
                     CONSTRAINT [PK_RevenueSharingCode_id] PRIMARY KEY NONCLUSTERED ([id])
                  )";
                    result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
                }

                // Checked independently of the table before it, so a rerun after a partial failure
                // creates only the tables still missing.
                if (!schemaHelper.TableExists("SchoolDistrictCode"))
                {
                    string script = @"
                  CREATE TABLE [dbo].[SchoolDistrictCode]
                  (
                     [id] [bigint] IDENTITY(1,1) NOT NULL,
                     [code] [varchar](5) NOT NULL CONSTRAINT [DF_SchoolDistrictCode_code] DEFAULT (''),
                     [description] [varchar](50) NOT NULL CONSTRAINT [DF_SchoolDistrictCode_description] DEFAULT (''),
                     CONSTRAINT [PK_SchoolDistrictCode_id] PRIMARY KEY NONCLUSTERED ([id])
                  )";
                    result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
                }

                if (!schemaHelper.TableExists("CommunityCollegeCode"))
                {
                    string script = @"
                  CREATE TABLE [dbo].[CommunityCollegeCode]
                  (
                     [id] [bigint] IDENTITY(1,1) NOT NULL,
                     [code] [varchar](5) NOT NULL CONSTRAINT [DF_CommunityCollegeCode_code] DEFAULT (''),
                     [description] [varchar](50) NOT NULL CONSTRAINT [DF_CommunityCollegeCode_description] DEFAULT (''),
                     CONSTRAINT [PK_CommunityCollegeCode_id] PRIMARY KEY NONCLUSTERED ([id])
                  )";
                    result.CombineErrorCode(schemaHelper.RunSqlCommand(script));
                }
                
            }
            catch (Exception ex)
            {
                return new ErrorCode("An unexpected error occurred updating the admin schema to version: " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".", ex);
            }

            return result;
        }

        /// <summary>
        /// Adds CustomNaming, a varchar(500) defaulting to an empty string, and UseCustomNaming, a
        /// smallint defaulting to 0, to the settings table made in Execute_67; that table must
        /// exist before this step runs.
        /// </summary>
        private ErrorCode Execute_70(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                //add new custom naming field
                if (!schemaHelper.ColumnExistsInTable("CustomNaming", "LaserficheSettings"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("LaserficheSettings", "CustomNaming", "varchar(500)", false, string.Empty));
                }

                if (!schemaHelper.ColumnExistsInTable("UseCustomNaming", "LaserficheSettings"))
                {
                    result.CombineErrorCode(schemaHelper.CreateColumn("LaserficheSettings", "UseCustomNaming", "smallint", false, 0));
                }

            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add custom naming fields:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Adds impliedDecimals, a smallint defaulting to 0, and dateFormat, a varchar(50)
        /// defaulting to MM/dd/yyyy, to GenericExports when they are missing.
        /// </summary>
        private ErrorCode Execute_71(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("impliedDecimals", "GenericExports"))
                {
                    schemaHelper.CreateColumn("GenericExports", "impliedDecimals", "smallint", false, 0);
                }

                if (!schemaHelper.ColumnExistsInTable("dateFormat", "GenericExports"))
                {
                    schemaHelper.CreateColumn("GenericExports", "dateFormat", "varchar(50)", false, "MM/dd/yyyy");
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add custom naming fields:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Adds three smallint flags defaulting to 0 to GenericExports when missing: doNotReExport,
        /// neverUseQuotes and exportUnjournalized.
        /// </summary>
        private ErrorCode Execute_73(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("doNotReExport", "GenericExports"))
                {
                    schemaHelper.CreateColumn("GenericExports", "doNotReExport", "smallint", false, 0);
                }

                if (!schemaHelper.ColumnExistsInTable("neverUseQuotes", "GenericExports"))
                {
                    schemaHelper.CreateColumn("GenericExports", "neverUseQuotes", "smallint", false, 0);
                }

                if (!schemaHelper.ColumnExistsInTable("exportUnjournalized", "GenericExports"))
                {
                    schemaHelper.CreateColumn("GenericExports", "exportUnjournalized", "smallint", false, 0);
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add custom naming fields:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Widens GisFeatureIDCache.parcelNumber, created as varchar(30) by Execute_54, to a
        /// nullable varchar(50) whenever the column exists.
        /// </summary>
        private ErrorCode Execute_74(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (schemaHelper.ColumnExistsInTable("parcelNumber", "GisFeatureIDCache"))
                {
                    // The current width is not checked, so every run issues the ALTER; setting
                    // varchar(50) on a column that already has it leaves the column as it is.
                    result.CombineErrorCode(schemaHelper.AlterColumn("GisFeatureIDCache", "parcelNumber",  "varchar(50)", true, null));
                    
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add custom naming fields:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Adds Users.inactive, a nullable smallint defaulting to 0, and Users.dateExpire, a
        /// nullable DateTime with a null default, each only when absent.
        /// </summary>
        private ErrorCode Execute_75(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("inactive", "Users"))
                {
                    schemaHelper.CreateColumn("Users", "inactive", "smallint", true, 0);
                }

                if (!schemaHelper.ColumnExistsInTable("dateExpire", "Users"))
                {
                    schemaHelper.CreateColumn("Users", "dateExpire", "DateTime", true, null);
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add custom naming fields:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Widens SharedDatabaseGroupDetails.encryptedDatabasePassword to a nullable varchar(200),
        /// but only when its current data size is exactly 50.
        /// </summary>
        private ErrorCode Execute_76(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                // Because the test is exact, a column already at 200, or at any size other than
                // 50, is left alone, so reruns make no change.
                if (schemaHelper.ColumnDataSize("encryptedDatabasePassword", "SharedDatabaseGroupDetails") == 50)
                {
                    schemaHelper.AlterColumn("SharedDatabaseGroupDetails", "encryptedDatabasePassword", "varchar(200)", true, null);
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to changed encryptedDatabasePassword field length:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Seeds lookup data. It creates and fills TaxableStatuses, SaleInstruments and
        /// PropertyClassCodes, and adds AdminPickList rows under record types 6 and 7. Each new
        /// table is filled only in the branch that creates it, so a table that already exists keeps
        /// its rows as they are.
        /// </summary>
        private ErrorCode Execute_77(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

			try
			{
                // Code is varchar(20) and Description varchar(125). The longest seeded code,
                // EXEMPT (211.7JJ[1]), is 19 characters, and the longest description, the
                // qualified agricultural one, is 124, so every value fits.
                if (!schemaHelper.TableExists("TaxableStatuses"))
                {
                    result.CombineErrorCode(schemaHelper.RunSqlCommand(
                           @"CREATE TABLE [dbo].[TaxableStatuses](
	                        	[id] [bigint] IDENTITY(1,1) NOT NULL,
	                        	[Code] [varchar](20) NOT NULL,
	                        	[Description] [varchar](125) NOT NULL,
                                 CONSTRAINT [PK_TaxableStatuses] PRIMARY KEY CLUSTERED 
                                (
	                        	[id] ASC
                                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                                ) ON [PRIMARY]"));
                    
                    // One RunSqlCommand per row, each result folded into result, so a failed
                    // insert does not stop the rows after it.
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'TAXABLE', 'TAXABLE' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7)', 'FEDERAL PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7A)', 'NOT APPLICABLE' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7B)', 'DISABLED VETERAN' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7C)', 'REPEALED' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7D)', 'ELDERLY OR DISABLED' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7E)', 'TREES, SHRUBS R/W' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7F)', 'REPEALED' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7G)', 'SEAWALL' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7H)', 'SOLAR, WIND, WATER ENERGY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7I)', 'EXISTING FACILITY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7J)', 'NEW OR EXISTING COMMERCIAL FACILITY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7K)', 'INDUSTRIAL FACILITIES TAX' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7L)', 'STATE PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7M)', 'COUNTY, TOWNSHIP, CITY, VILLAGE, SCHOOL DISTRICT, PARKS' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7N)', 'NON-PROFIT THEATER, LIBRARY, EDUCATIONAL, SCIENTIFIC INSTITUTION' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7O)', 'NON-PROFIT CHARITABLE INSTITUTION' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7P)', 'MEMORIAL HOMES OR POSTS' )"));
                    // Apostrophes inside the literal are doubled as SQL requires; after
                    // unescaping, this description is 119 characters, within the 125 limit.
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7Q)', 'BOY OR GIRL SCOUT OR CAMPFIRE GIRL''S ORGANIZATION; 4-H CLUB OR FOUNDATION; YOUNG MEN''S OR WOMEN''S CHRISTIAN ASSOCIATION' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7R)', 'CERTAIN CLINICS' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7S)', 'HOUSES OF PUBLIC WORSHIP; PARSONAGE' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7T)', 'BURIAL GROUNDS, RIGHTS OF BURIAL, TOMBS AND MONUMENTS' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7U)', 'POVERTY EXEMPTION' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7V)', 'PROPERTY OF CERTAIN CORPORATIONS PAYING SPECIFIC TAX AND RAILROADS' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7W)', 'PROPERTY OF AGRICULTURAL SOCIETY USED PRIMARILY FOR FAIR PURPOSES' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7X)', 'PARKS, MONUMENT GROUND OR ARMORY, PROPERTY LEASED BY NONPROFIT CORPORATION TO STATE' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7Y)', 'LANDING AREA' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7Z)', 'SCHOOL' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7AA)', 'MUNICIPAL WATER AUTHORITY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7BB)', 'NURSERY STOCK SEASONAL PROTECTION UNIT' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7CC)', 'PRINCIPLE RESIDENCE EXEMPTION' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7DD)', 'DEFINITIONS' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7EE)', 'QUALIFIED AGRICULTURAL PROPERTY EXEMPTION FROM TAX LEVIED BY LOCAL SCHOOL DISTRICT FOR SCHOOL OPERATING PURPOSES, PROCEDURES' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7FF)', 'REAL & PERSONAL PROPERTY LOCATED IN RENAISSANCE ZONE' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7GG)', 'PROPERTY HELD BY LAND BANK FAST TRACK AUTHORITY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7HH)', 'QUALIFIED START-UP BUSINESS' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7II)', 'PROPERTY USED BY INNOVATIONS CENTER IN CERTIFIED TECHNOLOGY PARK' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7JJ)', 'FEDERALLY QUALIFIED HEALTH CENTER' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7JJ[1])', 'QUALIFIED FOREST PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.KK)', 'ELIGIBLE NON-PROFIT HOUSING PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7MM)', 'RETAIL STORE OF CHARITABLE NON-PROFIT HOUSING ORGANIZATION' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7NN)', 'SUPPORTIVE HOUSING PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7OO)', 'LOW GRADE IRON ORE PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7PP)', 'MINERAL AND OPEN MINE PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7QQ)', 'MINERAL PRODUCING PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7SS)', 'DEVELOPMENT PROPERTY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7TT)', 'ELIGIBLE ECONOMIC DEVELOPMENT GROUP' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7UU)', 'ACT INAPPLICABLE TO NON-PROFIT RAILWAY' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7VV)', 'TRANSITIONAL QUALIFIED FOREST' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[TaxableStatuses]([Code],[Description] ) VALUES( 'EXEMPT (211.7WW)', 'AQUACULTURE 125.1415A PILOT - EXEMPTION FOR NON-PROFIT HOUSING PROJECT 124.754(7) LAND BANK FAST TRACK AUTHORITY' )"));
                }

                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '01-ABANDONMENT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '02-ABATED' )"));
                // The apostrophe in ARM’S is a typographic character, not a single quote, so it
                // needs no doubling inside the SQL literal.
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '03-ARM’S LENGTH' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '04-BUYERS INTEREST IN A LC' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '05-CORRECTING TITLE' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '06-COURT JUDGEMENT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '07-DEATH CERTIFICATE' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '08-ESTATE' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '09-FAMILY SALE' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '10-FORECLOSURE' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '11-FROM LENDING INSTITUTION EXPOSED' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '12-FROM LENDING INSTITUTION NOT EXPOSED' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '13-GOVERNMENT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '14-INTO/OUT OF TRUST' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '15-LADY BIRD' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '16-LC PAYOFF' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '17-LENDING TO LENDING' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '18-LIFE ESTATE' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '19-MULTI PARCEL ARM’S LENGTH' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '20-MULTI PARCEL SALE REF' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '21-NOT USED' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '22-OUTLIER' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '23-PART OF REF' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '24-PARTIAL ASSESSMENT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '25-PARTIAL CONSTRUCTION' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '26-PARTIAL INTEREST' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '27-REDEMPTION' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '28-RELOCATION' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '29-SELLERS INTEREST IN A LC' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '30-SHORT SALE' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '31-SPLIT IMPROVED' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '32-SPLIT VACANT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '33-TO BE DETERMINED' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '34-TO LENDING INSTITUTION' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 6, '35-UNDER DURESS' )"));

                // SaleInstruments allows three-character codes, and PTA, MLC, OTH and AFF use the
                // full width. PROPERTY TRANSFER AFFIDAVIT, at 27 characters, is the longest
                // description against a limit of 30.
                if (!schemaHelper.TableExists("SaleInstruments"))
                {
                    result.CombineErrorCode(schemaHelper.RunSqlCommand(
                          @"CREATE TABLE [dbo].[SaleInstruments](
	                        [id] [bigint] IDENTITY(1,1) NOT NULL,
	                        [Code] [varchar](3) NOT NULL,
	                        [Description] [varchar](30) NOT NULL,
                             CONSTRAINT [PK_SaleInstruments] PRIMARY KEY CLUSTERED 
                            (
	                        [id] ASC
                            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                            ) ON [PRIMARY]"));

                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'WD', 'WARRANTY DEED' )"));
                    // SHERIFF''S doubles its apostrophe so the literal stays one SQL string.
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'SD', 'SHERIFF''S DEED' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'QC', 'QUIT CLAIM' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'PTA', 'PROPERTY TRANSFER AFFIDAVIT' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'OTH', 'OTHER' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'MLC', 'MEMO OF LAND CONTRACT' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'LC', 'LAND CONTRACT' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'CD', 'COVENANT DEED' )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[SaleInstruments]([Code],[Description] ) VALUES( 'AFF', 'AFFIDAVIT' )"));
                }

                // Record type 7 rows use the same one-command-per-row pattern as the record type 6
                // rows above.
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'AGENT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'BUYER/SELLER' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'DEED' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'NOT VERIFIED' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'OTHER' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'PROPERTY TRANSFER AFFIDAVIT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'REALTOR' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'REAL PROPERTY STATEMENT' )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'TITLE COMPANY' )"));

                // Description starts here as varchar(45). The longest value seeded,
                // RESIDENTIAL-CONSERVATION RESERVE RESTRICTED, is 43 characters. Execute_81 widens
                // the column before adding longer ones.
                if (!schemaHelper.TableExists("PropertyClassCodes"))
                {
                    result.CombineErrorCode(schemaHelper.RunSqlCommand(
                           @"CREATE TABLE [dbo].[PropertyClassCodes](
	                        	[id] [bigint] IDENTITY(1,1) NOT NULL,
	                        	[Code] [varchar](5) NOT NULL,
	                        	[Description] [varchar](45) NOT NULL,
                                [ClassType] [smallint] NOT NULL,
                                 CONSTRAINT [PK_PropertyClassCodes] PRIMARY KEY CLUSTERED 
                                (
	                        	[id] ASC
                                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                                ) ON [PRIMARY]"));
                    
                    // Each row pairs a three-digit code with a ClassType number; the numbers are
                    // stored as given, and this step does not interpret them.
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '001', 'RETIRED SPLIT/COMBINE', 15 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '002', 'NEW SPLIT/COMBINE', 15 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '003', 'REFERENCE PERSONAL', 16 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '004', 'REFERENCE SPECIAL ACTS REAL', 17 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '005', 'REFERENCE SPECIAL ACTS PERSONAL', 18 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '006', 'NON-ASSESSABLE PERMANENT REFERENCE', 21 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '101', 'AGRICULTURAL-IMPROVED', 0 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '102', 'AGRICULTURAL-VACANT', 0 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '110', 'AG-BUILDING ON LEASED LAND', 0 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '111', 'AG-LEASEHOLD IMPROVEMENTS', 6 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '151', 'AG-PERSONAL PROPERTY', 6 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '160', 'AG-CONSERVATION RESERVE RESTRICTED', 0 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '201', 'COMMERCIAL-IMPROVED', 1 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '202', 'COMMERCIAL-VACANT', 1 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '207', 'COMMERCIAL CONDOMINIUMS', 1 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '210', 'COMMERCIAL BUILDING ON LEASED LAND', 1 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '211', 'COMMERCIAL-LEASEHOLD IMPROVEMENTS', 7 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '251', 'COMMERCIAL PERSONAL', 7 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '260', 'COMMERCIAL-CONSERVATION RESERVE RESTRICTED', 1 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '301', 'INDUSTRIAL-IMPROVED', 2 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '302', 'INDUSTRIAL-VACANT', 2 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '307', 'INDUSTRIAL CONDOMINIUMS', 2 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '310', 'INDUSTRIAL BUILDING ON LEASED LAND', 2 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '311', 'INDUSTRIAL-LEASEHOLD IMPROVEMENTS', 8 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '351', 'INDUSTRIAL-PERSONAL PROPERTY', 8 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '352', 'INDUSTRIAL-PERSONAL PROPERTY SOLAR/WIND', 8 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '401', 'RESIDENTIAL-IMPROVED', 3 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '402', 'RESIDENTIAL-VACANT', 3 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '407', 'RESIDENTIAL CONDOMINIUMS', 3 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '408', 'RESIDENTIAL-IMPROVED WATERFRONT', 3 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '409', 'RESIDENTIAL-VACANT WATERFRONT', 3 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '410', 'RESIDENTIAL BUILDING ON LEASED LAND', 3 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '411', 'RESIDENTIAL LEASEHOLD IMPROVEMENTS', 9 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '451', 'RESIDENTIAL PERSONAL', 9 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '460', 'RESIDENTIAL-CONSERVATION RESERVE RESTRICTED', 3 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '501', 'TIMBER CUTOVER-IMPROVED', 4 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '502', 'TIMBER CUTOVER-VACANT', 4 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '551', 'UTILITY PERSONAL PROPERTY', 10 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '601', 'DEVELOPMENTAL-IMPROVED', 5 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '602', 'DEVELOPMENTAL-VACANT', 5 )"));
                    result.CombineErrorCode(schemaHelper.RunSqlCommand("INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '610', 'DEVELOPMENTAL BUILDING ON LEASED LAND', 5 )"));
                }                
			}
			catch (Exception ex)
			{
				return new ErrorCode(false,
					"Error attempting to update Database '" + schemaHelper.Connection.Database + ex.Message);
			}

			return result;
        }

        /// <summary>
        /// Changes one RevenueSharingCode unitName value. Only rows equal to the old text change,
        /// and a rerun matches nothing because the new text differs from the old.
        /// </summary>
        private ErrorCode Execute_78(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();

            try
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"UPDATE RevenueSharingCode SET unitName = 'SHERMAN TOWNSHIP' WHERE unitName = 'SHERMAN CHARTER TOWNSHIP'"));
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add custom naming fields:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Renames two record type 6 pick-list entries seeded by Execute_77 and adds an MLS entry
        /// under record type 7.
        /// </summary>
        private ErrorCode Execute_79(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            try
            {
                // Both updates also match recordType 6, so same-named entries under other record
                // types keep their text.
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"UPDATE AdminPickList SET pickListTypeName = '09-FAMILY' WHERE pickListTypeName = '09-FAMILY SALE' AND recordType = 6"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"UPDATE AdminPickList SET pickListTypeName = '21-NOT USED/OTHER' WHERE pickListTypeName = '21-NOT USED' AND recordType = 6"));

                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[AdminPickList]([recordType],[pickListTypeName] ) VALUES( 7, 'MLS' )"));
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add custom naming fields:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Changes one unitName value in RevenueSharingCode; rows not equal to the old value are
        /// untouched, so a rerun changes nothing.
        /// </summary>
        private ErrorCode Execute_80(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            try
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"UPDATE [dbo].[RevenueSharingCode] SET unitName = 'VILLAGE OF LAKEVIEW' WHERE unitName = 'VILLAGE OF LAKEVILLE';"));
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to fix Village of Lakeview Revenue Sharing Code:  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Widens PropertyClassCodes.Description, adds seven class codes, and deletes codes 160,
        /// 260 and 460, which Execute_77 seeded.
        /// </summary>
        private ErrorCode Execute_81(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            try
            {
                //Change the length of description from 45 to 150
                schemaHelper.AlterColumn("PropertyClassCodes", "Description", "varchar(150)", false, "");

                // The widening must come before these inserts: TIMBER CUTOVER-COMMON
                // ELEMENT/ASSESSED WITH OTHERS is 50 characters and DEVELOPMENTAL-COMMON
                // ELEMENT/ASSESSED WITH OTHERS is 49, both over the old limit of 45.
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '007', 'PERMANENT REFERENCE DDA/TIFA PERSONAL', 21 )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '103', 'AGRICULTURAL-COMMON ELEMENT/ASSESSED WITH OTHERS', 0 )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '203', 'COMMERCIAL-COMMON ELEMENT/ASSESSED WITH OTHERS', 1 )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '303', 'INDUSTRIAL-COMMON ELEMENT/ASSESSED WITH OTHERS', 2 )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '403', 'RESIDENTIAL-COMMON ELEMENT/ASSESSED WITH OTHERS', 3 )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '503', 'TIMBER CUTOVER-COMMON ELEMENT/ASSESSED WITH OTHERS', 4 )"));
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"INSERT INTO[PropertyClassCodes]([Code],[Description],[ClassType] ) VALUES( '603', 'DEVELOPMENTAL-COMMON ELEMENT/ASSESSED WITH OTHERS', 5 )"));

                // The DELETE matches on Code alone, so every row with one of those three codes
                // goes, whatever its ClassType.
                result.CombineErrorCode(schemaHelper.RunSqlCommand(@"DELETE FROM [PropertyClassCodes] WHERE CODE IN('160','260','460')"));

            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Replaces the Description of code 006, seeded by Execute_77. The match is on Code alone,
        /// so each row with that code is updated.
        /// </summary>
        private ErrorCode Execute_82(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode result = new ErrorCode();
            try
            {
                result.CombineErrorCode(schemaHelper.RunSqlCommand("UPDATE PropertyClassCodes SET Description = 'PERMANENT REFERENCE DDA/TIFA REAL' WHERE Code = '006';"));
            }
            catch (Exception ex)
            {
                return new ErrorCode(false,
                    "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to change 006 Property Class Description:  " + ex.Message);
            }

            return result;
        }

    }
}
