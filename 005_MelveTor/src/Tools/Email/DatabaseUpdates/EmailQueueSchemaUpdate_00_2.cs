/*
 * Schema step 0.2 ensures five named indexes on EmailQueue and a clustered primary key on its id
 * column. Run first checks whether anything is missing. If nothing is, it returns a fresh
 * ErrorCode without touching the database. Otherwise ExecuteSchemaChange creates only what is
 * absent, so a rerun adds just the missing pieces.
 */
using System;
using System.Collections.Generic;
using MelveTor.DataBase;
using MelveTor;
using MelveTor.Tools.SchemaTools;


//Add indexes to the EmailQueue table
namespace MelveTor.Tools.Email.DatabaseUpdates
{
    class EmailQueueSchemaUpdate_00_2:SchemaUpdateObject
    {

        /// <summary>
        /// Maps each index name to the column that is passed to CreateIndex for it.
        /// </summary>
        Dictionary<string, string> indexDict = new Dictionary<string, string>();


        public EmailQueueSchemaUpdate_00_2()
            : base(0, 2)
        {
            indexDict.Add("IX_EmailQueue_CurrentUser", "currentUser");
            indexDict.Add("IX_EmailQueue_DateCreated", "dateCreated");
            indexDict.Add("IX_EmailQueue_Subject", "subject");
            indexDict.Add("IX_EmailQueue_toAddress", "toAddress");
            indexDict.Add("IX_EmailQueue_toUserName", "toUserName");
        }

        public override ErrorCode Run(SchemaHelper schemaHelper)
        {

            if (!NeedsSchemaChange(schemaHelper))
                return new ErrorCode();

            return this.ExecuteSchemaChange(schemaHelper);
        }

        private bool NeedsSchemaChange(SchemaHelper schemaHelper)
        {
            foreach (string indexName in indexDict.Keys)
            {
                if (!schemaHelper.IndexExists(indexName))
                    return true;
            }

            if (!schemaHelper.IndexExists("PK_EmailQueue_id"))
                return true;

            return false;
        }

        private ErrorCode ExecuteSchemaChange(SchemaHelper schemaHelper)
        {

            ErrorCode errCode = new ErrorCode();
            try
            {

                foreach (string indexName in indexDict.Keys)
                {
                    // The Success check stops further index creations once a failure has been
                    // combined in, and it also gates the primary-key step.
                    if (errCode.Success && !schemaHelper.IndexExists(indexName))
                        errCode.CombineErrorCode(schemaHelper.CreateIndex(indexName, "EmailQueue", indexDict[indexName],
                                                 false));

                }

                if (errCode.Success && !schemaHelper.IndexExists("PK_EmailQueue_id") &&
                    !schemaHelper.IndexExists("PX_EmailQueue_id"))
                {
                    // Any IX- or UX-named index on id is dropped before the clustered primary key
                    // is added.
                    if (schemaHelper.IndexExists("IX_EmailQueue_ID"))
                        errCode.CombineErrorCode(schemaHelper.DropIndex("EmailQueue", "IX_EmailQueue_ID"));

                    if (schemaHelper.IndexExists("UX_EmailQueue_Id"))
                        errCode.CombineErrorCode(schemaHelper.DropIndex("EmailQueue", "UX_EmailQueue_Id"));

                    // Table and column names go through the provider's delimiting. The key is
                    // clustered on id ascending, with fill factor 100, on the PRIMARY filegroup.
                    string createPK = string.Format(@"ALTER TABLE {0} ADD CONSTRAINT [PK_EmailQueue_id] PRIMARY KEY CLUSTERED ( {1} ASC) WITH FILLFACTOR = 100 ON [PRIMARY]; ", 
                        schemaHelper.Connection.Provider.DelimitTable("EmailQueue"), schemaHelper.Connection.Provider.DelimitColumn("id"));
                    // Runs inside schemaHelper's transaction together with the index changes. A
                    // failure here arrives as an exception and is handled by the catch below.
                    DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, createPK);
                }

            }

            catch (Exception e)
            {
                // Any exception becomes a failed ErrorCode carrying its message and is combined
                // with the earlier results, so this method returns rather than throws.
                errCode.CombineErrorCode(new ErrorCode(false, "Failed to update databse for EmailQueue Indexes: " + e.Message));
            }
            return errCode;
        }
    }
}
