using System;
using System.Linq;
using System.Security.Cryptography;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Random passwords for users created from LDAP or SSO identities. Each password holds at
    /// least one character of each group (upper-case, lower-case, digit, symbol), so it passes
    /// the advanced-security password rules.
    /// </summary>
    public class PasswordGenerator : IPasswordGenerator
    {
        private const int PasswordLength = 12;
        private const string Upper = "ABCDEFGHJKLMNPQRSTUVWXYZ";
        private const string Lower = "abcdefghijkmnopqrstuvwxyz";
        private const string Digits = "23456789";
        private const string Symbols = "!#$%*+-=?@_";

        public string GeneratePassword()
        {
            string[] groups = { Upper, Lower, Digits, Symbols };
            string all = string.Concat(groups);
            var chars = new char[PasswordLength];

            using (var rng = new RNGCryptoServiceProvider())
            {
                for (int i = 0; i < PasswordLength; i++)
                {
                    // The first characters take one of each group; the rest come from all groups.
                    string source = i < groups.Length ? groups[i] : all;
                    chars[i] = source[Next(rng, source.Length)];
                }

                // Shuffle, so the groups do not always stand in the same places.
                for (int i = chars.Length - 1; i > 0; i--)
                {
                    int j = Next(rng, i + 1);
                    var tmp = chars[i];
                    chars[i] = chars[j];
                    chars[j] = tmp;
                }
            }

            return new string(chars);
        }

        private static int Next(RandomNumberGenerator rng, int maxExclusive)
        {
            var bytes = new byte[4];
            rng.GetBytes(bytes);
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxExclusive);
        }
    }
}
