/*
 * COM-visible contract for string encryption and decryption, each selecting the algorithm by name
 * and taking a password.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.CryptoLibrary
{
    [ComVisible(true)]
    [Guid("3E0DAD5E-E906-4786-ABB4-997C0B7B9DFD")]
    public interface ICryptoEncryptLibrary
    {
        string Encrypt(string algorithmName, string text, string password);
        string Decrypt(string algorithmName, string text, string password);
    }
}
