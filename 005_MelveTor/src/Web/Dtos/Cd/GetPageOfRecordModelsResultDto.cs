/*
 * One page of TModel records plus a separate RecordCount; TModel must be a reference type.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfRecordModelsResultDto<TModel> where TModel : class
	{
    #region Properties

    public int RecordCount { get; set; }

    public List<TModel> RecordModels { get; set; }

    #endregion
	}
}
