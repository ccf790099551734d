using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    /// <summary>
    /// Asks whether any of the listed user names is linked to a document attachment.
    /// </summary>
    [Serializable]
    public class NordevexUserIsLinkedToDocumentAttachmentDto
    {
        private List<string> _nordevexUserNames;
        /// <summary>
        /// The lazy getter means NordevexUserNames is never null when read. An empty list asks about no
        /// users.
        /// </summary>
        public List<string> NordevexUserNames
        {
            get
            {
                if (_nordevexUserNames == null)
                {
                    _nordevexUserNames = new List<string>();
                }
                return _nordevexUserNames;
            }
            set { _nordevexUserNames = value; }
        }
        /// <summary>
        /// An unset AttachmentGuid is Guid.Empty.
        /// </summary>
        public Guid AttachmentGuid { get; set; }
    }
}
