namespace LanbeLia.UserManagement
{
    /// <summary>
    /// The UserGroupMode enum indicates whether the underlying code should use 
    /// User Objects or Group objects.
    /// </summary>
    public enum UserGroupMode
    {
        /// <summary>
        /// Only two modes exist; code choosing objects may treat non-User as Group.
        /// </summary>
        User = 0,
        Group = 1
    }
}
