/*
 * Result list of contractors; the getter replaces a null field with a new empty list, so it never
 * returns null.
 */
using System.Collections.Generic;
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
	public class GetContractorsUserCanApplyForPermitsForResultDto
	{
		private List<ContractorDto> _contractors;
		public List<ContractorDto> Contractors { get {
			if (_contractors == null) { _contractors = new List<ContractorDto>(); }
			return _contractors; }
			set
			{ _contractors = value; } }
	}
}
