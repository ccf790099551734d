/*
 * User names and a process step guid for checking whether those users are linked to the step.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToProcessStepDto
    {
        private List<string> _nordevexUserNames;
        public List<string> NordevexUserNames
        {
            get
            {
                // A null list, unset or assigned, is replaced with an empty one on read.
                if (_nordevexUserNames == null)
                {
                    _nordevexUserNames = new List<string>();
                }
                return _nordevexUserNames;
            }
            set { _nordevexUserNames = value; }
        }
        public Guid ProcessStepGuid { get; set; }
    }
}
