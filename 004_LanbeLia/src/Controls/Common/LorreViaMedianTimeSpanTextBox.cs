using System;
using System.ComponentModel;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// A time span box for time spans kept in SQL datetime columns, which store a duration as that
	/// much time after SQL Server's day zero, 1 January 1900 (01:30 is 1900-01-01 01:30).
	/// </summary>
	[ToolboxItem(true)]
	public class LorreViaMedianTimeSpanTextBox : BTimeSpanTextBox
	{
		/// <summary>SQL Server's day zero.</summary>
		public static readonly DateTime SqlBaseDate = new DateTime(1900, 1, 1);

		/// <summary>The time span as the datetime value the database keeps.</summary>
		[Browsable(false)]
		public DateTime SqlMedianTimeSpan
		{
			get { return SqlBaseDate + TimeSpan; }
			set { TimeSpan = value - SqlBaseDate; }
		}
	}
}
