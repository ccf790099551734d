/*
 * Holds one page of records, copied into a list when the object is built, together with a record
 * count supplied separately that need not equal the page's size.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelveTor.Data.Paging
{
	public abstract class PageOfRecordsModelBase<T>
	{
		private readonly int _recordCount;
		private readonly List<T> _pageOfRecords;

		public int RecordCount { get { return _recordCount; } }
		public List<T> PageOfRecords { get { return _pageOfRecords; } }

		protected PageOfRecordsModelBase(IEnumerable<T> pageOfRecords, int recordCount)
		{
			// ToList enumerates the source once, so later changes to that source do not affect the
			// page.
			_pageOfRecords = pageOfRecords.ToList();
			_recordCount = recordCount;
		}
	}
}
