/*
 * Points to a record by a string key and a SiteSearchRecordKeyType, both set through the public
 * constructor; the properties read and write their backing fields with no added logic.
 */
using System;
using MelveTor.Web.Data;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class RecordLinkDto
	{
		#region Private Fields

		private string _recordKey;
		private SiteSearchRecordKeyType _recordKeyType;

		#endregion

		#region Properties

		public string RecordKey
		{
			get { return _recordKey; }
			set { _recordKey = value; }
		}

		public SiteSearchRecordKeyType RecordKeyType
		{
			get { return _recordKeyType; }
			set { _recordKeyType = value; }
		}

    #endregion

		#region Methods

		/// <summary>
		/// Private, so outside code must supply both the key type and the key.
		/// </summary>
		private RecordLinkDto()
		{
		}

		public RecordLinkDto(SiteSearchRecordKeyType recordKeyType, string recordKey)
		{
			_recordKeyType = recordKeyType;
			_recordKey = recordKey;
		}

    #endregion

	}
}
