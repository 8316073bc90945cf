/*
 * Makes a new salt on each call by filling a fixed-size buffer from the cryptographic random
 * number generator and encoding it as Base64, so 32 bytes become 44 characters.
 */
using System;
using System.Security.Cryptography;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// 32 random bytes from the cryptographic generator, as Base64 text.
    /// </summary>
    public class RandomSaltGenerator : ISaltGenerator
    {
        private const int SaltLength = 32;

        public string GenerateSalt()
        {
            var bytes = new byte[SaltLength];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }
    }
}
