/*
 * Orders DataRows by their current position in their own table's Rows collection.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MelveTor.Tools
{
	public class DataRowCompare : IComparer<DataRow>
	{
		public int Compare(DataRow x, DataRow y)
		{
			return x.Table.Rows.IndexOf(x).CompareTo(y.Table.Rows.IndexOf(y));
		}
	}
}
