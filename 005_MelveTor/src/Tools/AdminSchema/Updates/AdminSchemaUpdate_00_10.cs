/*
 * Queues the creation of ElevatedSecuritySettings, a table with two nullable text columns and no
 * key, when the table is missing. The list then goes to base.OnRun.
 */
using System.Collections.Generic;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_10 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_10() : base(0, 10) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode ret = new ErrorCode();

            if (!schemaHelper.TableExists("ElevatedSecuritySettings")) {
                // The column text is padded with spaces inside the string; SQL Server ignores that
                // whitespace.
                commands.Add("CREATE TABLE [dbo].[ElevatedSecuritySettings](\r\n" +
                        "\t                     [adminusername] [text] NULL,\r\n" +
                        "\t                     [adminpassword] [text] NULL\r\n" +
                        "                        ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]"
                    );                
            }
            // The base class runs the list, which stays empty when the table already existed.
            return base.OnRun(schemaHelper, commands); 
        }
    }
}
