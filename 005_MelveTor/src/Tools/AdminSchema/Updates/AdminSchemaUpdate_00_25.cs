using MelveTor.Tools.SchemaTools;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_25 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_25()
            : base(0, 25)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();
            commands.Add("ALTER TABLE AttachmentPaths ALTER COLUMN [path] varchar(300)");
            // Queued after the ALTER, so the index is built on the narrowed column. A second run
            // would fail here, because an index with this name would already exist.
            commands.Add("CREATE INDEX [IDX_AttachmentPaths_path] ON [dbo].[AttachmentPaths]([path]) ON [PRIMARY]");
            return errorCode;
        }
    }
}
