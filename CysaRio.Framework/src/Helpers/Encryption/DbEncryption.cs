using System;
using System.Security.Cryptography;
using System.Text;

namespace CysaRio.Helpers.Encryption
{
    /// <summary>
    /// Symmetric encryption of stored fields: AES with a key derived from the text key, a random
    /// IV before the cipher text, all in base64.
    /// </summary>
    public static class DbEncryption
    {
        public static string Encrypt(string text, string key)
        {
            using (Aes aes = Create(key))
            {
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
                byte[] output = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(output, 0);
                cipher.CopyTo(output, aes.IV.Length);
                return Convert.ToBase64String(output);
            }
        }

        public static string Decrypt(string text, string key)
        {
            byte[] input = Convert.FromBase64String(text);
            using (Aes aes = Create(key))
            {
                byte[] iv = input.AsSpan(0, 16).ToArray();
                byte[] plain = aes.DecryptCbc(input.AsSpan(16), iv);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }
}
