/*
 * Schema step 0.4 asks CreateColumnIfNotExists to add currentUserEmail to EmailQueue as
 * varchar(255), with false and an empty string as the remaining settings, and returns its
 * ErrorCode.
 */
using MelveTor.DataBase;
using MelveTor;
using MelveTor.Tools.SchemaTools;


//Add currentUserEmail column to EmailQueue
namespace MelveTor.Tools.Email.DatabaseUpdates
{
    class EmailQueueSchemaUpdate_00_4:SchemaUpdateObject
    {
        public EmailQueueSchemaUpdate_00_4()
            : base(0, 4)
        {
        }

        public override ErrorCode Run(SchemaHelper schemaHelper)
        {
            return schemaHelper.CreateColumnIfNotExists("EmailQueue", "currentUserEmail", "varchar(255)", false, string.Empty);
        }

    }
}
