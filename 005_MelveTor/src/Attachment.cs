using System;

namespace MelveTor
{
    /// <summary>
    /// A file attached to a record of an application database: one row of the admin database's
    /// Attachments table, whose file AttachmentManager keeps in the shared attachment folder.
    /// </summary>
    [Serializable]
    public class Attachment
    {
        public long ID { get; set; }
        public ApplicationType Application { get; set; }
        public string DatabaseName { get; set; }
        public int ForeignType { get; set; }
        public long ForeignKey { get; set; }
        /// <summary>The name of the stored file in the shared attachment folder.</summary>
        public string FileName { get; set; }
        /// <summary>The name the file had when it was attached.</summary>
        public string OriginalFileName { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public DateTime DateAttached { get; set; }
        public DateTime DateCreated { get; set; }
        public long Size { get; set; }
        public bool ShowToPublic { get; set; }
        public bool PrintImage { get; set; }
    }
}
