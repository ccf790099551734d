/*
 * Same parameter list as UserFoundEvent, but a distinct, non-interchangeable delegate type.
 */
namespace LanbeLia.Net
{
    public delegate void UserLeaveEvent(BRALANORUserInformation userInformation);
}
