/*
 * One row of a document review summary grid: document title and revision, its process step, the
 * parent record's number, type and address, the status, and the completion date.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class DocumentReviewSummaryGridModelDto
    {
        public Guid Guid { get; set; }
        public Guid ProcessStepGuid { get; set; }
        public string Title { get; set; }
        public string Revision { get; set; }
        public string ParentNumber { get; set; }
        public string ParentType { get; set; }
        public string Address { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Null when no completion date is sent.
        /// </summary>
        public DateTime? DateCompleted { get; set; }
    }
}
