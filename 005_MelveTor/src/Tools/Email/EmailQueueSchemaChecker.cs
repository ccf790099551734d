using System;
using System.Data;
using MelveTor.DataBase;
using MelveTor.Collections;
using MelveTor.Data.SqlClient;
using MelveTor.Tools.SchemaTools;
using MelveTor;
using MelveTor.Licensing;

namespace MelveTor.Tools.Email
{
      /// <summary>
      /// This checker class will look at everything related to email data manager schemas
      /// </summary>
      public class EmailQueueSchemaChecker : SchemaCheckerBase
      {
            #region Local Fields

            //Program license that is passed into Schema Checker to determine if some tables exist or not
            private MelveTor.Licensing.ProgramLicense License;

            private EmailSchemaUpdateManager updateManager;
            #endregion //Local Fields

            #region Constructor

            public EmailQueueSchemaChecker(MelveTor.DataBase.SchemaChangesEventArgs schemaCheckerArgs, MelveTor.Licensing.ProgramLicense license = null)
                  : base(schemaCheckerArgs)
            {
                  License = license;
            }       

            #endregion //Constructor

            /// <summary>
            /// First makes sure the MiscVersionInformation table exists in its own transaction,
            /// then asks the update manager whether more changes are needed. A failure in the
            /// table step is rolled back here and the check still goes on to the update manager.
            /// </summary>
            public override bool CheckNeedsSchemaChanges()
            {
                  using(MelveTor.Data.SqlClient.LorreviaConnection conn = new LorreviaConnection(DBType, base.ConnectionString))
                  {
                        IDbTransaction trans = null;
                        try
                        {
                              conn.Open();
                              // Commit is only reached on the create path; when the table already
                              // exists nothing has been written, so there is nothing to commit.
                              trans = conn.BeginTransaction();
                              SchemaHelper schemaHelper = new SchemaHelper(conn, trans);
                              if(!schemaHelper.TableExists("MiscVersionInformation"))
                              {
                                    // Failures inside this call come back as an ErrorCode, not an
                                    // exception: a failed one is reported in the check's ErrorCode
                                    // and rolled back instead of committed.
                                    ErrorCode tableError = AddMiscVersionInformationTable(schemaHelper);
                                    if(tableError.Success)
                                    {
                                          trans.Commit();
                                    }
                                    else
                                    {
                                          schemaArgs.ErrorCode.CombineErrorCode(tableError);
                                          trans.Rollback();
                                    }
                              }
                        }
                        catch(Exception)
                        {
                              if(trans != null)
                              {
                                    trans.Rollback();
                              }

                        }
                  }

                  // Created on first use and shared with PerformSchemaChanges, so both calls use
                  // one manager built with the License given to the constructor.
                  if(this.updateManager == null)
                  {
                        this.updateManager = new EmailSchemaUpdateManager(this.DatabaseConnectionInformation, this.ApplicationDatabaseSettingsObject as MelveTor.Settings.ApplicationDatabaseSettings, this.AdminDatabaseConnectionInformation,License);
                  }
                  return this.updateManager.NeedsSchemaChanges(schemaArgs);

            }


            /// <summary>
            /// This method will perform the schema changes needed to update database schema of MiscVersionInformation
            /// </summary>
            /// <returns></returns>
            public override ErrorCode PerformSchemaChanges()
            {
                  if(this.updateManager == null)
                  {
                        this.updateManager = new EmailSchemaUpdateManager(this.DatabaseConnectionInformation, this.ApplicationDatabaseSettingsObject as MelveTor.Settings.ApplicationDatabaseSettings,this.AdminDatabaseConnectionInformation,License);
                  }

                  return this.updateManager.PerformSchemaChanges();
            }
            /// <summary>
            /// This method will perform the schema changes to add Email Data Manager Version Information table
            /// </summary>
            /// <param name="schemaHelper"></param>
            /// <returns></returns>
            private ErrorCode AddMiscVersionInformationTable(SchemaHelper schemaHelper)
            {
                  try
                  {
                        // Checked again so the method creates nothing when the table is already
                        // there, even if it is called without the outer check.
                        if(!schemaHelper.TableExists("MiscVersionInformation"))
                        {
                              // id counts up from 1 by 1. type defaults to '' and MinorVersion
                              // defaults to -1. MajorVersion has no default, so every insert must
                              // supply it.
                              string query = @"CREATE TABLE [dbo].[MiscVersionInformation](
                     [id] [bigint] IDENTITY(1,1) NOT NULL,
                     [type] [varchar](50) NOT NULL,
                     [MajorVersion] [bigint] NOT NULL,
                     [MinorVersion] [bigint] NOT NULL,
                CONSTRAINT [PK_MiscVersionInformation] PRIMARY KEY CLUSTERED 
               (
                     [id] ASC
               ) ON [PRIMARY]
               ) ON [PRIMARY];

               ALTER TABLE [dbo].[MiscVersionInformation] ADD  CONSTRAINT [DF_MiscVersionInformation_type]  DEFAULT ('') FOR [type];
               ALTER TABLE [dbo].[MiscVersionInformation] ADD  CONSTRAINT [DF_MiscVersionInformation_MinorVersion]  DEFAULT ((-1)) FOR [MinorVersion];
               ";
                              // Runs on the caller's connection and transaction, so the CREATE is
                              // committed or rolled back together with the caller's other work.
                              using(LorreviaCommand cmd = new LorreviaCommand(schemaHelper.Connection.DBType, string.Empty, schemaHelper.Connection, schemaHelper.Transaction))
                              {
                                    // 600 seconds, which is ten minutes.
                                    cmd.CommandTimeout = 600;
                                    cmd.CommandText = query;
                                    cmd.ExecuteNonQuery();
                              }
                        }
                  }
                  catch(Exception ex)
                  {
                        return new ErrorCode(false, "Updating EmailQueue table schema failed with the following error: " + ex.Message);
                  }
                  return new ErrorCode(true);
            }

      }
}
