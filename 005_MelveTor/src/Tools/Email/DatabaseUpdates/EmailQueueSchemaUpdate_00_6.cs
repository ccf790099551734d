/*
 * Schema step 0.6 asks CreateColumnIfNotExists to add failureCount to EmailQueue as an int, with
 * false and 0 as the remaining settings, and returns its ErrorCode.
 */
using MelveTor.DataBase;
using MelveTor;
using MelveTor.Tools.SchemaTools;


//add failureCount to EmailQueue
namespace MelveTor.Tools.Email.DatabaseUpdates
{
    class EmailQueueSchemaUpdate_00_6:SchemaUpdateObject
    {

        public EmailQueueSchemaUpdate_00_6()
            : base(0, 6)
        {
        }

        public override ErrorCode Run(SchemaHelper schemaHelper)
        {
            return schemaHelper.CreateColumnIfNotExists("EmailQueue", "failureCount", "int", false, 0);
        }

    }
}
