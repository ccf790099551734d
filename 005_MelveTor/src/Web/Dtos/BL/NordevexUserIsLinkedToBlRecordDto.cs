using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL
{
	/// <summary>
	/// Represents the NORDEVEX usernames (MelveTor.Web.Repository.Nordevex.Db11.Person.GetLogin) that are
	/// linked to the BL record.  Typically used in conjucntion with 
	/// MelveTor.Web.Repository.Nordevex.Db11.UserLinks.DoesNordevexUserHaveAccessToBlRecord if there are multiple NORDEVEX users
	/// linked to the BL record and we need to display information for the NORDEVEX user who has access..
	/// </summary>
	[Serializable]
	public class NordevexUserIsLinkedToBlRecordDto
	{
		/// <summary>
		/// Id of the BL record the usernames are linked to.
		/// </summary>
		public long RecordId { get; set; }
		public List<string> NordevexUserNames {
		get
		{
		  // Lazy creation keeps reads non-null, though setting null is still allowed.
		  return this._nordevexUserNames ??
		         (this._nordevexUserNames = new List<string>());
		}
		set
		{
		  this._nordevexUserNames = value;
		}
		}
		private List<string> _nordevexUserNames;
	}
}
