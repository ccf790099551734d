/*
 * Encrypts text with AES and PKCS7 padding and returns Base64, and decrypts Base64 back to a
 * string or a read-only SecureString. The public methods pick ASCII or UTF-16 bytes and then call
 * the private Encrypt/Decrypt pair; both go through Transform on the single AesManaged instance
 * built in the constructor. Decryption runs through nested SecureAction helpers: the bytes are
 * decrypted, turned into chars and handed to a callback. Each intermediate buffer is wiped in a
 * finally block once the callback returns. The parameterless constructor uses the class's built-in
 * key and IV.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace MelveTor.Falcon
{
    public class AesDataEncryptor : IDisposable
    {
        /// <summary>
        /// Every Encrypt and Decrypt call creates its own transform from this instance, so the key
        /// and IV stay fixed for the object's lifetime.
        /// </summary>
        private readonly AesManaged _algorithm;
        private bool _disposedValue = false;

        private static readonly byte[] _key = Encoding.ASCII.GetBytes("AES_KEY_PLACEHOLDER_32_BYTES_XXX");

        private static readonly byte[] _iv = Encoding.ASCII.GetBytes("AES_IV_PLACEHOLD");

        public AesDataEncryptor() : this(_key, _iv) { }

        /// <summary>
        /// AesManaged accepts only 16-, 24- or 32-byte keys and a 16-byte IV; other lengths throw
        /// when the properties are set, so a bad pair fails here rather than on first use.
        /// </summary>
        public AesDataEncryptor(byte[] key, byte[] iv)
        {
            _algorithm = new AesManaged
            {
                Key = key,
                IV = iv,
                Padding = PaddingMode.PKCS7
            };
        }

        public string Encrypt(string value, bool singleByteEncoding = false)
        {
            // Empty input short-circuits to an empty string rather than a padded block, and
            // Decrypt maps empty back to empty, so the pair round-trips; a null value throws
            // NullReferenceException here.
            if (value.Length == 0)
                return "";

            // Unicode is UTF-16 little-endian, two bytes per char: "ab" becomes 4 bytes, PKCS7
            // pads them to one 16-byte block, and the Base64 result is 24 characters. Decrypt must
            // get the same flag, or the bytes are decoded with the wrong width.
            var encoding = singleByteEncoding ? Encoding.ASCII : Encoding.Unicode;
            var data = encoding.GetBytes(value);
            var encrypted = Encrypt(data);

            return Convert.ToBase64String(encrypted);
        }

        public string Encrypt(SecureString value, bool singleByteEncoding = false)
        {
            if (value.Length == 0)
                return "";

            var pointer = IntPtr.Zero;
            byte[] bytes;

            if (singleByteEncoding)
            {
                pointer = Marshal.SecureStringToGlobalAllocAnsi(value);
                // Length counts chars, so the ANSI copy needs one byte per char and the Unicode
                // copy two.
                bytes = new byte[value.Length];
            }
            else
            {
                pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
                bytes = new byte[value.Length * 2];
            }

            var encrypted = "";
            // Pinning keeps the garbage collector from moving the array and leaving unwiped copies
            // of the plaintext before Array.Clear runs.
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);

            try
            {
                // The secret is copied byte by byte out of the unmanaged buffer, so no managed
                // string of it is created.
                for (var i = 0; i < bytes.Length; i++)
                    bytes[i] = Marshal.ReadByte(pointer, i);

                var encryptedBytes = Encrypt(bytes);
                encrypted = Convert.ToBase64String(encryptedBytes);
            }
            finally
            {
                if (pointer != IntPtr.Zero)
                {
                    // Go ahead and clears in all cases since we created it
                    if (singleByteEncoding)
                        Marshal.ZeroFreeGlobalAllocAnsi(pointer);
                    else
                        Marshal.ZeroFreeGlobalAllocUnicode(pointer);
                }

                if (bytes != null)
                    Array.Clear(bytes, 0, bytes.Length);

                if (handle.IsAllocated)
                    handle.Free();
            }

            return encrypted;
        }

        public string Decrypt(string encrypted, bool singleByteEncoding = false)
        {
            // Only empty input is special-cased; invalid Base64 makes Convert.FromBase64String
            // throw FormatException, and a wrong key usually surfaces as a CryptographicException
            // from the padding check.
            if (encrypted.Length == 0)
                return "";

            // charsDecryptedAction works with secured data so zero it out afterwards for security
            return SecureAction(encrypted, singleByteEncoding, chars => new string(chars));
        }

        public SecureString DecryptToSecureString(string encrypted, bool singleByteEncoding = false)
        {
            // Empty input still yields a read-only SecureString, matching what callers get for
            // non-empty input.
            if (encrypted.Length == 0)
            {
                var e = new SecureString();
                e.MakeReadOnly();
                return e;
            }

            // The callback copies each char into the SecureString before SecureAction clears the
            // char array, so the result does not depend on the wiped buffer.
            return SecureAction(encrypted, singleByteEncoding, chars =>
            {
                var value = new SecureString();

                for (var i = 0; i < chars.Length; i++)
                    value.AppendChar(chars[i]);

                value.MakeReadOnly();
                return value;
            });
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The flag makes repeated calls harmless, so the algorithm is disposed at most once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _algorithm.Dispose();
                }
            }

            _disposedValue = true;
        }

        #region Binary Private Functions
        //------------------------------------------
        // Binary "Master" methods

        private byte[] Encrypt(byte[] plainData)
        {
            // Encryption and decryption differ only in which transform Transform creates from
            // _algorithm.
            return Transform(plainData, algorithm => algorithm.CreateEncryptor());
        }

        private byte[] Decrypt(byte[] encryptedData)
        {
            return Transform(encryptedData, algorithm => algorithm.CreateDecryptor());
        }
        //------------------------------------------

        private byte[] Transform(byte[] data, Func<SymmetricAlgorithm, ICryptoTransform> getTransform)
        {
            // The CryptoStream must be disposed before ToArray, because closing it writes the
            // final padded block; reading memoryStream inside that using would miss that block.
            // MemoryStream.ToArray still works after the CryptoStream has closed the stream.
            using (var transform = getTransform(_algorithm))
            using (var memoryStream = new System.IO.MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                    cryptoStream.Write(data, 0, data.Length);

                return memoryStream.ToArray();
            }
        }
        #endregion

        #region Binary Private Decryption-With-Callback-Methods
        /// <summary>
        /// When this method completes the contents of the byte[] decryptedData are zeroed out succesively, even when there
        /// exceptions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="encryptedText"></param>
        /// <param name="decryptedDataAction"></param>
        /// <returns></returns>
        private T SecureAction<T>(string encryptedText, Func<byte[], T> decryptedDataAction)
        {
            byte[] encryptedData = Convert.FromBase64String(encryptedText);
            return SecureAction(encryptedData, decryptedDataAction);
        }

        private T SecureAction<T>(string encryptedText, bool singleByteEncoding, Func<char[], T> decryptedDataAction)
        {
            byte[] encryptedData = Convert.FromBase64String(encryptedText);
            return SecureAction(encryptedData, singleByteEncoding, decryptedDataAction);
        }

        private T SecureAction<T>(byte[] encryptedData, bool singleByteEncoding, Func<char[], T> decryptedDataAction)
        {
            char[] chars = new char[encryptedData.Length];
            GCHandle handle = GCHandle.Alloc(chars, GCHandleType.Pinned);
            Encoding encoding = singleByteEncoding ? Encoding.ASCII : Encoding.Unicode;

            try
            {
                // The inner SecureAction decrypts, decodes the bytes to chars and wipes the
                // decrypted bytes before it returns, so only the char array holds plaintext while
                // the callback runs.
                chars = SecureAction<char[]>(encryptedData, bytes => encoding.GetChars(bytes));
                return decryptedDataAction.Invoke(chars);
            }
            finally
            {
                // The array is cleared after the callback returns, so a callback must copy what it
                // needs and must not return or keep the array itself.
                if (chars != null)
                    Array.Clear(chars, 0, chars.Length);

                if (handle.IsAllocated)
                    handle.Free();

            }
        }

        /// <summary>
        /// When this method completes the contents of the byte[] decryptedData are zeroed out succesively, even when there
        /// exceptions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="encryptedData"></param>
        /// <param name="decryptedDataAction"></param>
        /// <returns></returns>
        private T SecureAction<T>(byte[] encryptedData, Func<byte[], T> decryptedDataAction)
        {
            // Callbacks must return data that does not share the decrypted array, since that array
            // is cleared afterwards.
            byte[] decryptedData = new byte[encryptedData.Length];
            GCHandle handle = GCHandle.Alloc(decryptedData, GCHandleType.Pinned);

            try
            {
                decryptedData = Decrypt(encryptedData);
                return decryptedDataAction.Invoke(decryptedData);
            }
            finally
            {
                if (decryptedData != null)
                    Array.Clear(decryptedData, 0, decryptedData.Length);

                if (handle.IsAllocated)
                    handle.Free();
            }
        }
        #endregion
    }
}
