// Compiled into 002_IxroZa (namespace IxroZa) and linked into 003_RalmeVia (namespace RalmeVia,
// symbol RALMEVIA), which must not see 002's namespace: the members that both programs use.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

#if RALMEVIA
namespace RalmeVia
#else
namespace IxroZa
#endif
{
    public partial class Tools
    {
        public static int ConvertToDotNetAppNum(int appId)
        {
            switch (appId)
            {
                case 1:
                    return 4;
                case 2:
                    return 1;
                case 3:
                    return 7;
                case 4:
                    return 2;
                case 5:
                    return 5;
                case 6:
                    return 13;
                case 7:
                    return 8;
                case 8:
                    return 10;
                case 9:
                    return 0;
                case 11:
                    return 20;
                case 12:
                    return 6;
                case 13:
                    return -1;
                case 14:
                    return 9;
                    
            }
            return int.MinValue;
        }
        
        public static string EncryptPassword(string plainTextPassword)
        {
            if(plainTextPassword==null || plainTextPassword.Length==0)
            {
                return "";
            }
            byte [] plainTextPwdBytes=Encoding.Unicode.GetBytes(plainTextPassword);
            byte [] encryptedPwdBytes=Encrypt(plainTextPwdBytes);
            return Convert.ToBase64String(encryptedPwdBytes);
        }
        
        private static byte [] Encrypt(byte[] plainData)
        {
            MemoryStream inputStream = new MemoryStream();
            RijndaelManaged algorithm = new RijndaelManaged();
            algorithm.Padding=PaddingMode.PKCS7;
            CryptoStream encryptionStream = new CryptoStream(inputStream, algorithm.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
            encryptionStream.Write(plainData, 0, plainData.Length);
            encryptionStream.Close();
            return inputStream.ToArray();
        }
        
        private static byte [] Decrypt(byte[] encryptedData)
        {
            MemoryStream outputStream = new MemoryStream();
            RijndaelManaged algorithm = new RijndaelManaged();
            algorithm.Padding=PaddingMode.PKCS7;
            CryptoStream decryptionStream = new CryptoStream(outputStream, algorithm.CreateDecryptor(Key, IV), CryptoStreamMode.Write);
            decryptionStream.Write(encryptedData, 0, encryptedData.Length);
            decryptionStream.Close();
            return outputStream.ToArray();
        }
        
        public static string DecryptPassword(string encryptedPassword)
        {
            if(encryptedPassword==null || encryptedPassword.Length==0)
            {
                return "";
            }
            byte[] encryptedPwdBytes=Convert.FromBase64String(encryptedPassword);
            byte[] decryptedPwdBytes=Decrypt(encryptedPwdBytes);
            return Encoding.Unicode.GetString(decryptedPwdBytes);
        }


        private static byte [] Key = Encoding.ASCII.GetBytes("KEY_HERE");
        private static byte [] IV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER!!");
    }
}
