/*
 * Result list of linked names; reading a null field yields a new empty list, so the getter never
 * returns null.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetLinkedNamesResultDto
	{
		private List<LinkedNameDto> _linkedNameDtos;
		public List<LinkedNameDto> LinkedNameDtos { get {
			if (_linkedNameDtos == null) { _linkedNameDtos = new List<LinkedNameDto>(); }
			return _linkedNameDtos; }
			set
			{ _linkedNameDtos = value; } }
	}
}
