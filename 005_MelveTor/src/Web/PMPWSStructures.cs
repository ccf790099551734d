/*
 * Audit action and record-type codes, plus a delegate that selects settings fields into a DataSet
 * out parameter and returns an ErrorCode.
 */
using System.Data;

namespace MelveTor.Web
{
    public enum NordevexAuditType
    {
        /// <summary>
        /// NotSet is -1, so the implicit members start at 0: AddUser is 0 and EditSettings is 14.
        /// </summary>
        NotSet = -1,
        AddUser,
        EditUser,
        DeleteUser,
        ChangePassword,
        AddGroup,
        EditGroup,
        DeleteGroup,
        AddUnit,
        EditUnit,
        DeleteUnit,
        EditUserGroupSecurity,
        CreatePostback,
        UpdatePostback,
        RetryPostbackAppInsert,
        EditSettings
    }

    public enum NordevexAuditRecordType
    {
        NotSet = -1,
        User,
        UserGroup,
        Unit,
        UserGroupSecurity,
        Postback,
        Settings
    }

    public delegate ErrorCode GetSettingsValuesDelegate(string fieldsToSelect, out DataSet dataSet);
}
