/*
 * Schema step 0.3 rewrites null attachmentFileName2 and attachmentFileName3 values in EmailQueue
 * to empty strings. It then alters each column to varchar(50) with an empty-string setting, unless
 * a default constraint already exists on that column.
 */
using System;
using MelveTor.DataBase;
using MelveTor;
using MelveTor.Tools.SchemaTools;



//Updates the emailQueue table to use Not NULL columns
namespace MelveTor.Tools.Email.DatabaseUpdates
{
    class EmailQueueSchemaUpdate_00_3:SchemaUpdateObject
    {
        
        public EmailQueueSchemaUpdate_00_3()
            : base(0, 3)
        {
        }


        public override ErrorCode Run(SchemaHelper schemaHelper)
        {
            ErrorCode err = new ErrorCode(true);
            try
            {

                string changeToEmpty = @"update EmailQueue set attachmentFileName2 = '' where attachmentFileName2 is null;update EmailQueue set attachmentFileName3 = '' where attachmentFileName3 is null;";
                // This runs before the column changes so that no null rows remain when each column
                // is altered. It runs on every execution.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, changeToEmpty);

                string defaultName;
                
                // An existing default constraint is taken to mean the column was already altered,
                // so a rerun only repeats the update above. defaultName is not read.
                if (!schemaHelper.DefaultConstraintExists("attachmentFIleName2", "emailQueue", out defaultName))
                    err.CombineErrorCode(schemaHelper.AlterColumn("EmailQueue", "attachmentFileName2", "varchar(50)", false, string.Empty));
                if (!schemaHelper.DefaultConstraintExists("attachmentFIleName3", "emailQueue", out defaultName))
                    err.CombineErrorCode(schemaHelper.AlterColumn("EmailQueue", "attachmentFileName3", "varchar(50)", false, string.Empty));


            }

            catch (Exception e)
            {
                // Exceptions become a failed ErrorCode instead of propagating to the caller.
                err.CombineErrorCode(new ErrorCode(false, "Failed to update database for EmailQueue Version 0.3: " + e.Message));
            }
            return err;
        }
    }
}
