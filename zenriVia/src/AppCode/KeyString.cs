using System;
using System.Security.Cryptography;
using System.Text;

namespace lorbevelKeyString
{
    /// <summary>
    /// One-time keys for the update protocol of ServiceForUpdate: the service hands out a random
    /// key, and the client proves it holds that key by sending back its hash.
    /// </summary>
    public static class KeyString
    {
        private const int KeyLength = 32;

        /// <summary>
        /// A new random key: 32 bytes from a cryptographic random generator, as 64 hex digits
        /// (upper case).
        /// </summary>
        public static string GenerateKeyString()
        {
            byte[] bytes = new byte[KeyLength];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return ToHex(bytes);
        }

        /// <summary>
        /// The hash a client sends for a key: SHA-256 of the key's UTF-8 bytes, as 64 hex digits
        /// (upper case). Null is hashed as the empty string.
        /// </summary>
        public static string HashFromKeyString(string KeyString)
        {
            using (var sha = SHA256.Create())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(KeyString ?? string.Empty)));
            }
        }

        private static string ToHex(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
