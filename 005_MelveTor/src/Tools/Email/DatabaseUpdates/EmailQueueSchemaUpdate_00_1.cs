/*
 * Schema step 0.1 for EmailQueue: it passes the version pair to the base and leaves all the work
 * to CreateEmailQueueTable, returning that method's result.
 */
using MelveTor.Tools.SchemaTools;
using MelveTor.DataBase;

//Create the EmailQueue table
namespace MelveTor.Tools.Email.DatabaseUpdates
{
    class EmailQueueSchemaUpdate_00_1:SchemaUpdateObject
    {

         public EmailQueueSchemaUpdate_00_1()
            :base(0, 1)
         {
         }

        public override ErrorCode Run(SchemaHelper schemaHelper)
        {

            return BatchEmailTools.SchemaUpdateHelpers.CreateEmailQueueTable(schemaHelper);
            
        }
    }
}
