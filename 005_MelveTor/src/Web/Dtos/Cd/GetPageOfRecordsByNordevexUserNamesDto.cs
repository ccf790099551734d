/*
 * Page request scoped to a list of Nordevex user names instead of a single web user, with filter
 * and sort descriptors added to what GetPageOfDataDtoBase carries.
 */
using System.Collections.Generic;
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfRecordsByNordevexUserNamesDto : GetPageOfDataDtoBase
	{
		private List<string> _nordevexUserNames;
		/// <summary>
		/// Reading a null field yields a fresh empty list, and the setter stores the caller's list
		/// reference as given.
		/// </summary>
		public List<string> NordevexUserNames { get {
			if (_nordevexUserNames == null) { _nordevexUserNames = new List<string>(); }
			return _nordevexUserNames; }
			set
			{ _nordevexUserNames = value; } }
		public MelveTor.Web.Dtos.FilterDescriptor.FilterDescriptorCollectionDto FilterDescriptorCollectionDto { get; set; }
		public MelveTor.Web.Dtos.SortDescriptor.SortDescriptorDto SortDescriptorDto { get; set; }
	}
}
