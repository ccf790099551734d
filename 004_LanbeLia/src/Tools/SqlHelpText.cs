/*
 * Supplies a fixed HTML help page for a Connect to SQL Server dialog, covering the server name,
 * start option, server list and the two authentication modes.
 */
namespace LanbeLia.Tools
{
  public static class SqlHelpText
  {
    /// <summary>
    /// Builds no state and reads nothing, so every call returns the same markup; the result is a
    /// BODY fragment with its own inline styling, not a complete HTML document.
    /// </summary>
    public static string GetMicrosoftHelpText()
    {
      // A verbatim string keeps the markup's line breaks as written; attributes use single quotes
      // because a double quote inside a verbatim string would have to be doubled.
      string helpString = @"<BODY>
<DIV id='nstext' valign='top'>

<H2><A NAME='_connect_to_sql_server_dialog_box'></A>Connect to SQL Server Dialog Box</H2>

<P>Use the <B>Connect to SQL Server</B> dialog box to connect to a Microsoft&reg; SQL Server&trade; database.</P>

<H5>Options</H5>

<P><B>SQL Server</B></P>

<P >Specify the name of an instance of SQL Server to which you want to connect. In Microsoft Windows NT&reg;, you must have the required system permissions and rights to start SQL Server either locally or remotely. On computers running the Microsoft Windows&reg; 95 or Windows 98 operating system, every user can start SQL Server locally. The operating system prevents SQL Server from being started remotely.</P>

<P><B>Start SQL Server if it is stopped</B></P>

<P >Start an instance of SQL Server if it is stopped.</P>

<P><B>(...)</B></P>

<P >Display the list of active SQL Server database servers on the network. This list only displays instances of SQL Server on Windows NT. This functionality is not available on computers running the Microsoft Windows 95 or Windows 98 operating system.</P>

<P><B>Connect using:</B></P>

<P >Specify the type of authentication to use when connecting to the database server.</P>

<TABLE border=1 cellpadding=2 cols=2 width=571>

<TR VALIGN='top'>
<TD width=25%><font face='verdana' size='1'><B>Windows NT authentication</B></font></TD>
<TD width=75%><font face='verdana' size='1'>Specify that SQL Server will use the Windows NT user information to validate the user. This option is only available when connecting to an instance of SQL Server on Windows NT. The client needs to be part of a Windows NT domain or workgroup. The user needs to be validated as a Windows NT user before access is granted.</font></P></TR>

<TR VALIGN='top'>
<TD width=25%><font face='verdana' size='1'><B>SQL Server authentication</B></font></TD>
<TD width=75%><font face='verdana' size='1'>Specify the use of&nbsp; standard SQL Server security validation. This is the default and only available option for an instance of SQL Server on the Windows 95 or Windows 98 operating system. It is optional for an instance of SQL Server on Windows NT. The login must be added to the SQL Server before a user can log in.</font></P></TR>

<TR VALIGN='top'>
<TD width=25%><font face='verdana' size='1'><B>Login name</B></font></TD>
<TD width=75%><font face='verdana' size='1'>Specify a login recognized in SQL Server.</P></font></TR>

<TR VALIGN='top'>
<TD width=25%><font face='verdana' size='1'><B>Password</B></font></TD>
<TD width=75%><font face='verdana' size='1'>Specify the password for the login name.</font></P></TR>
</TABLE><BR>
<!--END--><SPAN ID='EndOfFile'></SPAN>

</BODY>";
      // Returned as is, with the HTML entities left unescaped for whatever renders it.
      return helpString;
    }
  }
}
