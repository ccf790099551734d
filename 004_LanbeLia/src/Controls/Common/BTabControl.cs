/*
 * Declares an internal class with no members.
 */
namespace LanbeLia.Controls.Common
{
    class BTabControl
    {
    }
}
