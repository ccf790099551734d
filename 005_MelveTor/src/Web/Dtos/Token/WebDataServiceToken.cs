/*
 * Holds a key string that has been serialized to bytes and then encrypted, and compares two tokens
 * by decrypting both and comparing the recovered strings. Derived classes build those bytes with
 * CreateToken and pass them to the constructor.
 */
using System;
using MelveTor.Security.Cryptography;
using MelveTor.WebDataService;
using MelveTor.Web.Dtos.Cd;

namespace MelveTor.Web.Dtos.Token
{
  [Serializable]
  public abstract class WebDataServiceToken : IWebDataServiceToken
  {
    public byte[] Token { get { return _token; } }

    private readonly byte[] _token;

    protected WebDataServiceToken(byte[] token)
    {
      _token = token;
    }

    private string DecryptToken(byte[] token)
    {
      return token.Decrypt().Deserialize<string>();
    }

    protected static byte[] CreateToken(string key)
    {
      return key.SerializeToByteArray().Encrypt();
    }

    public bool CompareToken(IWebDataServiceToken _webDataServiceToken)
    {
      // Equality is judged on the decrypted strings, not on the raw byte arrays.
      return DecryptToken(_webDataServiceToken.Token) == DecryptToken(_token);
    }

    public WebDataServiceTokenDto CreateWebDataServiceTokenDto()
    {
      return new WebDataServiceTokenDto { Token = Token };
    }
  }
}
