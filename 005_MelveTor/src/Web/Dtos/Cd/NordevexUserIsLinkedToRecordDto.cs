/*
 * User names and a record guid for a link check; NordevexUserIsLinkedToLinkFromRecordDto builds on
 * this class.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToRecordDto
    {
        private List<string> _nordevexUserNames;
        public List<string> NordevexUserNames
        {
            get
            {
                // Null is replaced with an empty list on read, in this class and in any subclass.
                if (_nordevexUserNames == null)
                {
                    _nordevexUserNames = new List<string>();
                }
                return _nordevexUserNames;
            }
            set { _nordevexUserNames = value; }
        }
        public Guid RecordGuid { get; set; }
    }
}
