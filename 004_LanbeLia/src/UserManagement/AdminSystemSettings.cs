using System.Windows.Forms;

namespace LanbeLia.UserManagement
{
    /// <summary>
    /// Various constants that are user for storing Admin System Settings.
    /// </summary>
    public static class AdminSystemSettings
    {
        /// <summary>
        /// Key strings for stored settings; changing a value stops earlier saved entries being
        /// found.
        /// </summary>
        public const string UserField1 = "userField1";
        public const string UserField2 = "userField2";
    }
}
