/*
 * COM-visible signing contract covering key generation, public-key lookup, signing and
 * verification, with every key, message and signature passed as a string.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.CryptoLibrary
{
    [ComVisible(true)]
    [Guid("DBA224D1-9A00-4AF6-AE1C-64759F4CACD9")]
    public interface ICryptoSignLibrary
    {
        string GenerateKeys();
        string GetPublicKey(string key);
        string Sign(string key, string message);
        bool VerifySign(string key, string message, string sign);
    }
}
