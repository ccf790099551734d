/*
 * Supplies fixed HTML help text that describes the Enterprise Administrator setting.
 */
namespace LanbeLia.UserManagement.Forms
{
    public static class UserFormHelpText
    {
        public static string GetEnterpriseHTMLText()
        {
            // The markup is a single-cell Tahoma table with an underlined heading, a paragraph and
            // a bulleted list of rights. The &nbsp; entities keep the joined words on one line.
            return "<table border='0' width='100%' cellspacing='0' cellpadding='0' height='125'><tr><td width='100%' height='27'><b><font face='Tahoma' size='2'><u>Enterprise&nbsp;Administrator</u></font></b></td></tr><tr><td width='100%' height='98'><font face='Tahoma' size='2'>An <b>Enterprise&nbsp;Administrator</b> is the highest level Administrator in the system.&nbsp;An Enterprise Administrator has rights to perform tasks that affect both Users and Groups&nbsp;in <b>all applications</b>. This setting overrides any security settings for this user.<br><br>Enterprise Administrators have:<br><ul><li>The ability to <b>Add</b> and <b>Delete</b> any User or Group record.<li>Full administrative security rights to <b>all applications</b><li>The ability to&nbsp;create new Enterprise Administrators.</ul></font></td></tr></table>";
        }
    }
}
