using System.Collections.Generic;

namespace LanbeLia.TechSupportUtilities
{
    /// <summary>
    /// The tech support utilities loaded at startup, by name, for the utility picker.
    /// </summary>
    public static class UtilityManager
    {
        private static readonly Dictionary<string, Utility> _Utilities = new Dictionary<string, Utility>();

        public static Dictionary<string, Utility> Utilities
        {
            get { return _Utilities; }
        }

        /// <summary>
        /// Adds the utility under its name; a utility of the same name replaces the earlier one.
        /// </summary>
        public static void AddUtility(Utility utility)
        {
            _Utilities[utility.Name] = utility;
        }
    }
}
