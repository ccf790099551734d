/*
 * Wraps a list of any reference-type items; the list starts empty, but the setter also accepts
 * null.
 */
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL
{
	public class DtoContainer <T> where T:class
	{
		private List<T> _Dtos = new List<T>(); 

		public List<T> Dtos
		{
			get { return _Dtos; }
			set { _Dtos = value; }
		}


	}

}
