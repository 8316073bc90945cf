/*
 * Connects the COM-facing crypto interfaces to the injected encryption and signing services. The
 * factory returns the two instances it received at construction, so every call yields the same
 * object rather than a new one. LorbevelCryptoObject forwards each call to those services. Sign
 * and VerifySign switch to keyless overloads when the key is null, empty or whitespace.
 */
namespace Lorbevel.CryptoLibrary
{
    using System.Runtime.InteropServices;
    using ZALNETIA.Core.Contracts.Business;

    /// <summary>
    /// ComVisible(false) keeps this class out of COM export, while the interfaces it implements
    /// stay visible.
    /// </summary>
    [ComVisible(false)]
    public class CryptoLibraryFactory : ICryptoLibraryFactory
    {
        private readonly ICryptoEncryptLibrary _cryptoEncryptLibrary;
        private readonly ICryptoSignLibrary _cryptoSignLibrary;

        /// <summary>
        /// Neither argument is null-checked, so a null passed here is handed back unchanged by the
        /// matching Create method.
        /// </summary>
        public CryptoLibraryFactory(ICryptoEncryptLibrary cryptoEncryptLibrary,
                                    ICryptoSignLibrary cryptoSignLibrary)
        {
            _cryptoEncryptLibrary = cryptoEncryptLibrary;
            _cryptoSignLibrary = cryptoSignLibrary;
        }

        /// <summary>
        /// No object is built here, and repeated calls return the same stored instance.
        /// </summary>
        public ICryptoEncryptLibrary CreateEncryptLibrary()
        {
            return _cryptoEncryptLibrary;
        }

        public ICryptoSignLibrary CreateSignLibrary()
        {
            return _cryptoSignLibrary;
        }
    }

    [ComVisible(true)]
    public class LorbevelCryptoObject : ICryptoEncryptLibrary, ICryptoSignLibrary
    {
        private readonly IEncryptDecryptLibrary _encryptDecryptLibrary;
        private readonly ISigningLibrary _signingLibrary;

        public LorbevelCryptoObject(IEncryptDecryptLibrary encryptDecryptLibrary,
                               ISigningLibrary signingLibrary)
        {
            _encryptDecryptLibrary = encryptDecryptLibrary;
            _signingLibrary = signingLibrary;
        }

        /// <summary>
        /// All three strings are passed through unchanged, so any check of the algorithm name or
        /// password happens in the injected service.
        /// </summary>
        public string Encrypt(string algorithmName, string text, string password)
        {
            return _encryptDecryptLibrary.Encrypt(algorithmName, text, password);
        }

        public string Decrypt(string algorithmName, string text, string password)
        {
            return _encryptDecryptLibrary.Decrypt(algorithmName, text, password);
        }

        public string GenerateKeys()
        {
            return _signingLibrary.GenerateKeys();
        }

        public string GetPublicKey(string key)
        {
            return _signingLibrary.GetPublicKey(key);
        }

        public string Sign(string key, string message)
        {
            // A null, empty or whitespace key selects the keyless overload. For example, a key of
            // "  " calls Sign(message) and never reaches Sign(key, message).
            if (string.IsNullOrWhiteSpace(key))
            {
                return _signingLibrary.Sign(message);
            }

            return _signingLibrary.Sign(key, message);
        }

        public bool VerifySign(string key, string message, string sign)
        {
            // This uses the same blank-key rule as Sign, so a blank key here goes to the keyless
            // VerifySign overload, matching how Sign handled it.
            if (string.IsNullOrWhiteSpace(key))
            {
                return _signingLibrary.VerifySign(message, sign);
            }

            return _signingLibrary.VerifySign(key, message, sign);
        }
    }
}
