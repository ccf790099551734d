/*
 * Request listing the Nordevex user names to look up contractors for.
 */
using System.Collections.Generic;
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
	public class GetContractorsUserCanApplyForPermitsForDto
	{
		private List<string> _nordevexUserNames;
		/// <summary>
		/// The getter creates an empty list when the field is null, so callers can add names
		/// without a null check.
		/// </summary>
		public List<string> NordevexUserNames { get {
			if (_nordevexUserNames == null) { _nordevexUserNames = new List<string>(); }
			return _nordevexUserNames; }
			set
			{ _nordevexUserNames = value; } }
	}
}
