/*
 * Lets an object carry a settable SecurityItem that callers read or assign.
 */
using MelveTor.Security.User;

namespace LanbeLia.Interfaces
{
    public interface ISecuredItem
    {
        SecurityItem SecurityItem { get; set; }
    }
}
