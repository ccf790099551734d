using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MelveTor;
using MelveTor.Interfaces;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    /// <summary>
    /// A record row deleted in a save marks its tracked attachments for deletion at commit.
    /// </summary>
    public class RecordAttachmentManagerTests
    {
        [Fact]
        public void DeletingARowMarksItsAttachments()
        {
            var manager = new RecordAttachmentManager(null, null, null, null, ApplicationType.AdminDatabase, 1, "Owners");
            manager.AttachmentAdded(new Attachment { ID = 10, ForeignType = 1, ForeignKey = 7 });
            manager.AttachmentAdded(new Attachment { ID = 11, ForeignType = 1, ForeignKey = 7 });
            manager.AttachmentAdded(new Attachment { ID = 12, ForeignType = 1, ForeignKey = 8 });

            var table = new DataTable("Owners");
            table.Columns.Add("id", typeof(long));
            DataRow row = table.Rows.Add(7L);
            table.AcceptChanges();
            row.Delete();

            typeof(RecordAttachmentManager).GetMethod("recordView_RecordDeleted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { row, null, null });
            var marked = (List<Attachment>)typeof(RecordAttachmentManager).GetField("listDeletedAttachments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
            Assert.Equal(new long[] { 10, 11 }, marked.ConvertAll(a => a.ID));
        }
    }
}
