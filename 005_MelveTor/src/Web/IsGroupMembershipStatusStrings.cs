/*
 * Seven display labels for group membership statuses, read by position.
 */
namespace MelveTor.Web
{
    public static class IsGroupMembershipStatusStrings
    {
        public static readonly string[] Values = { "Active", "Pending", "Denied", "Pending Error", "Change Pending", "Change Denied", "Change Error" };
    }
}
