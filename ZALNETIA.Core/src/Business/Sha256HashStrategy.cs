/*
 * Hashes the UTF-8 bytes of a string with SHA-256 and returns the digest as 64 uppercase hex
 * characters, two per byte.
 */
using System.Security.Cryptography;
using System.Text;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    public class Sha256HashStrategy : IHashStrategy
    {
        public string Hash(string input)
        {
            var sha256 = SHA256.Create();
            return ByteArrayAsString(sha256.ComputeHash(Encoding.UTF8.GetBytes(input)));
        }

        private string ByteArrayAsString(byte[] array)
        {
            var writer = new System.IO.StringWriter();
            for (var i = 0; i < array.Length; i++)
            {
                // X2 pads each byte to two digits, so byte 10 becomes "0A".
                writer.Write(string.Format("{0:X2}", array[i]));
            }
            writer.Close();

            return writer.ToString();
        }
    }
}
