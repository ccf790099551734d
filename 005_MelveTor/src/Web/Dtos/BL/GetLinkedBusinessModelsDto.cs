using System;
using System.Collections.Generic;


namespace MelveTor.Web.Dtos.BL 
{
	/// <summary>
	/// Which businesses to build linked-business models for.
	/// </summary>
	[Serializable]
	public class GetLinkedBusinessModelsDto 
	{
		private List<long> _businessIds;
		/// <summary>
		/// Businesses to which we want information.  We typically do not want to loop through ALL the
		/// the businesses, so SHOULD pass in whatever businesses we are interested in, because this should
		/// be the smallest number possible.  Check business linkages to determine whether we should be passing
		/// in 1 business id, or possibly multiple business ids.
		/// </summary>
		public List<long> BusinessIds 
		{
			get {
        // Never returns null; a null assigned here becomes a fresh empty list on the next read.
        if (this._businessIds == null)
        {
          this._businessIds = new List<long>();
        }
			  return this._businessIds; 
			}
			set{
				this._businessIds = value; 
			}
		}
	}
}
