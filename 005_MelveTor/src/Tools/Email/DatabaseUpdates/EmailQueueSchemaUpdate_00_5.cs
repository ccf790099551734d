/*
 * Schema step 0.5 asks CreateColumnIfNotExists to add overriddenSenderName to EmailQueue as
 * varchar(50), with false and an empty string as the remaining settings, and returns its
 * ErrorCode.
 */
using MelveTor.DataBase;
using MelveTor;
using MelveTor.Tools.SchemaTools;


//Add overriddenSenderName column to EmailQueue
namespace MelveTor.Tools.Email.DatabaseUpdates
{
    class EmailQueueSchemaUpdate_00_5:SchemaUpdateObject
    {

        public EmailQueueSchemaUpdate_00_5()
            : base(0, 5)
        {
        }

        public override ErrorCode Run(SchemaHelper schemaHelper)
        {
            return schemaHelper.CreateColumnIfNotExists("EmailQueue", "overriddenSenderName", "varchar(50)", false, string.Empty);
        }

    }
}
