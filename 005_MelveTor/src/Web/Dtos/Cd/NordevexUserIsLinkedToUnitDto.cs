/*
 * User names for the unit link check; unlike the sibling request classes it carries no guid naming
 * a unit.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToUnitDto
    {
        private List<string> _nordevexUserNames;
        public List<string> NordevexUserNames
        {
            get
            {
                // Never null when read; a null list becomes an empty one.
                if (_nordevexUserNames == null)
                {
                    _nordevexUserNames = new List<string>();
                }
                return _nordevexUserNames;
            }
            set { _nordevexUserNames = value; }
        }
    }
}
