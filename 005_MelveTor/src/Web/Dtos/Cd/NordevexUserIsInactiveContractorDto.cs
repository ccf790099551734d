/*
 * Nordevex user names to check for inactive contractor status; the getter swaps a null list for an
 * empty one, so reads never return null.
 */
using System.Collections.Generic;
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsInactiveContractorDto
    {
        private List<string> _nordevexUserNames;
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
    }
}
