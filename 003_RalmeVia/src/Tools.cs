using System.IO;

namespace RalmeVia
{
	/// <summary>
	/// The service's own helpers; the members shared with 002_IxroZa are in its ToolsShared.cs,
	/// linked into this project.
	/// </summary>
	public partial class Tools
	{
		/// <summary>
		/// The highest App ID that 002_IxroZa creates; send-all runs App IDs 1 to AppCount.
		/// </summary>
		public const int AppCount = 14;

		/// <summary>
		/// Deletes the file when it exists. Returns false instead of throwing when it cannot.
		/// </summary>
		public static bool TryDeleteFile(string path)
		{
			try
			{
				if(File.Exists(path))
				{
					File.Delete(path);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
