/*
 * Holds update-log priority display labels as a public array, with no lookup or conversion
 * methods.
 */
using MelveTor.Tools;

namespace MelveTor
{
	public static class UpdateLogPriorityStrings
	{
        //in order of priority
		public static readonly string[] Values = new string[]
		{
            "Critical",
			"High Priority",
			"Medium Priority",
			"Low Priority (Optional Update)"			
		};
	}
}
