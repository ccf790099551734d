/*
 * Holds a list of accepted disclaimers together with who accepted them, both exposed through lazy
 * getters.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AcceptedDisclaimersDto
    {
        private List<AcceptedDisclaimerDto> _acceptedDisclaimerDtos;
        public List<AcceptedDisclaimerDto> AcceptedDisclaimerDtos 
        { 
            get
            {
                // A null list is replaced with a new empty one on read, so callers can add to
                // AcceptedDisclaimerDtos without a null check. Assigning null is allowed, but the
                // next read swaps it for an empty list.
                if (_acceptedDisclaimerDtos == null)
                {
                    _acceptedDisclaimerDtos = new List<AcceptedDisclaimerDto>();
                }
                return _acceptedDisclaimerDtos;
            }
            set { _acceptedDisclaimerDtos = value; }
        }
        private string _disclaimersAcceptedBy;
        public string DisclaimersAcceptedBy
        {
            get
            {
                // A null name reads back as an empty string, never as null.
                if (_disclaimersAcceptedBy == null)
                {
                    _disclaimersAcceptedBy = string.Empty;
                }
                return _disclaimersAcceptedBy;
            }
            set { _disclaimersAcceptedBy = value; }
        }
    }
}
