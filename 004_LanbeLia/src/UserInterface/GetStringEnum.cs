/*
 * Callback that takes one string and returns another string.
 */
namespace LanbeLia.UserInterface
{
    public delegate string GetStringEnum(string s);
}
