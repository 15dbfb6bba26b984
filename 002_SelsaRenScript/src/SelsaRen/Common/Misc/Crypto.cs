using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// Reversible encryption of the passwords that project files and settings store (AES with a
    /// key derived from a fixed phrase; base64 of IV and cipher text).
    /// </summary>
    public static class Crypto
    {
        #region Fields

        private static readonly byte[] s_salt = Encoding.ASCII.GetBytes("SelsaRen.Common.Misc.Crypto");
        private const string PHRASE = "SelsaRen stored password";

        #endregion

        #region Methods

        public static string Encrypt(string text)
        {
            using (Aes aes = CreateAes())
            {
                aes.GenerateIV();
                using (MemoryStream memory = new MemoryStream())
                {
                    memory.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream stream = new CryptoStream(memory, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    return Convert.ToBase64String(memory.ToArray());
                }
            }
        }

        /// <summary>
        /// Reverses <see cref="Encrypt"/>; throws FormatException or CryptographicException for
        /// text it did not make.
        /// </summary>
        public static string Decrypt(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length < iv.Length)
                {
                    throw new CryptographicException("The encrypted text is too short.");
                }
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(PHRASE, s_salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }

        #endregion
    }
}
