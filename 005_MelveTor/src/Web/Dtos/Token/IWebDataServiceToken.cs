/*
 * Exposes a token as a byte array, readable but not settable here.
 */
namespace MelveTor.Web.Dtos.Token
{
    public interface IWebDataServiceToken
    {
        byte[] Token { get; }
    }
}
