/*
 * Predicate taking a user's DataRow and returning a bool answer.
 */
using System.Data;

namespace LanbeLia.Settings
{
    public delegate bool AllowedToModifyUserRights(DataRow userToModfiy);
}
