/*
 * Result listing one summary model per linked business.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL 
{
  [Serializable]
	public class GetLinkedBusinessModelsResultDto 
	{
		private List<LinkedBusinessModelDto> _linkedBusinessModelDtos;
		public List<LinkedBusinessModelDto> LinkedBusinessModelDtos { 
			get {
        // Replaces a null field with a new empty list on read, so callers may add items without a
        // null check.
        if (this._linkedBusinessModelDtos == null)
        {
          this._linkedBusinessModelDtos = new List<LinkedBusinessModelDto>();
        }
			  return this._linkedBusinessModelDtos; 
			}
			set{
				this._linkedBusinessModelDtos = value; 
			}
		}
	}
}
