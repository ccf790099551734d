/*
 * Handler signature that receives a single BRALANORUserInformation object.
 */
namespace LanbeLia.Net
{
    public delegate void UserFoundEvent(BRALANORUserInformation userInformation);
}
