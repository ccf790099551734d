/*
 * Receives a rights data set, a UserGroupMode and an id that may be null.
 */
using LanbeLia.UserManagement;

namespace LanbeLia.Settings
{
    public delegate void ModifyUserGroupProgramRightsDataSet(UserGroupProgramRightsDataSet dataSet, UserGroupMode mode, long? id);
}
