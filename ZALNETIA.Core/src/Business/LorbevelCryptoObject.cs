/*
 * Provides password-based symmetric encryption and RSA signing over strings. Encrypt derives a key
 * from the password on every call, generates a new IV and returns Base64 of the IV followed by the
 * ciphertext. Decrypt reuses a static keyed instance per algorithm name and password, then reads
 * the IV back off the front of its input. Both symmetric methods return their input unchanged when
 * the password is null or anything throws. Signing puts 16 random bytes in front of the message
 * before signing and in front of the signature in the output, and VerifySign splits them off
 * again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    public class LorbevelCryptoObject : IEncryptDecryptLibrary, ISigningLibrary
    {
        /// <summary>
        /// Keyed by algorithm name and master password, so each pair derives its key only once. The
        /// dictionary is static and shared by every instance. Decrypt overwrites the IV of the
        /// cached instance before each use.
        /// </summary>
        private static readonly Dictionary<Tuple<string, string>, SymmetricAlgorithm> AlgorithmCache = new Dictionary<Tuple<string, string>, SymmetricAlgorithm>();
        private const string PrivateKey = "<RSAKeyValue>PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";

        public string Encrypt(string algorithmName, string text, string masterPassword)
        {
            try
            {
                if (masterPassword == null)
                    return text;

                // An unrecognized name makes Create return null, so the default symmetric
                // algorithm is used. Decrypt applies the same fallback, so both sides pick the
                // same algorithm for the same name.
                SymmetricAlgorithm algorithm = (SymmetricAlgorithm.Create(algorithmName) ?? SymmetricAlgorithm.Create());

                // Must match the salt in Decrypt byte for byte, or the derived key differs and
                // decryption falls into the catch and returns the input.
                byte[] salt = Encoding.ASCII.GetBytes("jalvato".PadRight(8));

                using (var derivedBytes = new Rfc2898DeriveBytes(masterPassword, salt))
                {
                    // KeySize is in bits, so a 256-bit key asks the derivation for 32 bytes.
                    algorithm.Key = derivedBytes.GetBytes(algorithm.KeySize / 8);
                }
                // A fresh random IV on each call makes the same text encrypt to different output
                // each time. The IV is prepended below so that Decrypt can recover it.
                algorithm.GenerateIV();

                ICryptoTransform encryptor = algorithm.CreateEncryptor();

                byte[] encrypted;
                using (var memoryStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    using (var sw = new StreamWriter(cryptoStream))
                    {
                        sw.Write(text);
                    }

                    // The writer and the CryptoStream are disposed before ToArray, because
                    // disposal flushes the final padded block into the memory stream.
                    encrypted = memoryStream.ToArray();
                }
                // The output layout is IV bytes, then ciphertext. With a 16-byte IV and one
                // 16-byte block, 32 bytes are Base64-encoded.
                encrypted = algorithm.IV.Concat(encrypted.AsEnumerable()).ToArray();

                return Convert.ToBase64String(encrypted);
            }
            catch (Exception)
            {
                // Any failure yields the original text instead of an exception.
                return text;
            }
        }

        public string Decrypt(string algorithmName, string text, string masterPassword)
        {
            try
            {
                if (masterPassword == null)
                    return text;

                Tuple<string, string> cacheKey = new Tuple<string, string>(algorithmName, masterPassword);

                SymmetricAlgorithm algorithm;
                // Decoding happens before the cache lookup, so non-Base64 input throws into the
                // catch and never creates a cache entry.
                byte[] value = Convert.FromBase64String(text);

                if (!AlgorithmCache.TryGetValue(cacheKey, out algorithm))
                {
                    algorithm = (SymmetricAlgorithm.Create(algorithmName) ?? SymmetricAlgorithm.Create());

                    byte[] salt = Encoding.ASCII.GetBytes("jalvato".PadRight(8));

                    using (var derivedBytes = new Rfc2898DeriveBytes(masterPassword, salt))
                    {
                        algorithm.Key = derivedBytes.GetBytes(algorithm.KeySize / 8);
                    }

                    AlgorithmCache.Add(cacheKey, algorithm);
                }

                // The first BlockSize/8 bytes are the IV that Encrypt wrote. A 128-bit block gives
                // 16 bytes, and the rest is ciphertext.
                algorithm.IV = value.Take(algorithm.BlockSize / 8).ToArray();
                value = value.Skip(algorithm.BlockSize / 8).ToArray();


                ICryptoTransform decryptor = algorithm.CreateDecryptor();

                string retVal;

                using (var memoryStream = new MemoryStream(value))
                using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                using (var sr = new StreamReader(cryptoStream))
                {
                    // The reader decodes UTF-8 by default, matching the writer in Encrypt. A wrong
                    // key or corrupted data usually fails the padding check and returns the input
                    // via the catch.
                    retVal = sr.ReadToEnd();
                }

                return retVal;
            }
            catch (Exception)
            {
                return text;
            }
        }

        public string GenerateKeys()
        {
            // Creates a new 2048-bit key pair. Passing true exports the private parameters too;
            // GetPublicKey strips them again.
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                return rsa.ToXmlString(true);
            }
        }

        public string GetPublicKey(string key)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(key);
                // Passing false exports only the public modulus and exponent.
                return rsa.ToXmlString(false);
            }
        }

        public string Sign(string key, string message)
        {
            // The length is fixed at 16 because VerifySign splits off exactly 16 bytes.
            var salt = new byte[16];
            try
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(key);
                    using (var rng = new RNGCryptoServiceProvider())
                    {
                        rng.GetBytes(salt);
                    }

                    var msgBytes = Encoding.Unicode.GetBytes(message);
                    // The random bytes go in front of the UTF-16 message bytes, so signing the
                    // same message twice gives different signatures.
                    msgBytes = salt.Concat(msgBytes).ToArray();

                    using (var sha1 = new SHA1CryptoServiceProvider())
                    {
                        var signBytes = rsa.SignData(msgBytes, sha1);
                        // The output is the 16 random bytes followed by the signature. A 2048-bit
                        // key gives a 256-byte signature, so 272 bytes are Base64-encoded.
                        signBytes = salt.Concat(signBytes).ToArray();
                        return Convert.ToBase64String(signBytes);
                    }
                }
            }
            catch (Exception)
            {
                // Bad key XML or any other failure yields an empty string.
                return string.Empty;
            }
        }

        public bool VerifySign(string key, string message, string sign)
        {
            try
            {
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(key);

                var signBytes = Convert.FromBase64String(sign);
                var msgBytes = Encoding.Unicode.GetBytes(message);
                // Rebuilds exactly the bytes that Sign signed: the leading 16 bytes of the
                // signature, then the UTF-16 message.
                msgBytes = signBytes.Take(16).Concat(msgBytes).ToArray();
                signBytes = signBytes.Skip(16).ToArray();

                return rsa.VerifyData(msgBytes, new SHA1CryptoServiceProvider(), signBytes);
            }
            catch (Exception)
            {
                // Malformed Base64, bad key XML or a short signature give false instead of
                // throwing.
                return false;
            }
        }

        public string Sign(string message)
        {
            // Uses the class's built-in key constant instead of a caller-supplied key.
            return this.Sign(PrivateKey, message);
        }

        public bool VerifySign(string message, string sign)
        {
            return this.VerifySign(PrivateKey, message, sign);
        }
    }
}
