/*
 * Applies AES through the crypto library, using a master password fetched from the provider on
 * every call. Null or empty input passes through untouched, and so does any input when the
 * provider has no password.
 */
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    public class LorbevelEncryptStrategy : IEncryptStrategy
    {
        private readonly IMasterPasswordProvider _masterPasswordProvider;
        private readonly IEncryptDecryptLibrary _cryptoLib;

        public LorbevelEncryptStrategy(IEncryptDecryptLibrary encryptDecryptLibrary, IMasterPasswordProvider masterPasswordProvider)
        {
            this._masterPasswordProvider = masterPasswordProvider.CheckNullDependency();
            this._cryptoLib = encryptDecryptLibrary.CheckNullDependency();
        }

        public string Decrypt(string input)
        {
            if (string.IsNullOrEmpty(input)) return input;
            // The password is read on every call, so a change in the provider takes effect on the
            // next call.
            string masterPassword = this._masterPasswordProvider.GetMasterPassword();
            if (!string.IsNullOrEmpty(masterPassword))
            {
                // The library itself also returns the input unchanged when decryption fails.
                return _cryptoLib.Decrypt("AES", input, masterPassword);
            }
            return input;
        }

        public string Encrypt(string input)
        {
            if (string.IsNullOrEmpty(input)) return input;
            string masterPassword = this._masterPasswordProvider.GetMasterPassword();
            if (string.IsNullOrEmpty(masterPassword))
            {
                return input;
            }
            // The "AES" name matches the one Decrypt uses, so both sides create the same
            // algorithm.
            return _cryptoLib.Encrypt("AES", input, masterPassword);
        }
    }
}
