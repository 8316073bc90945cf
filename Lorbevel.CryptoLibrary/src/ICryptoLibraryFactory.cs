/*
 * COM-visible contract handing COM callers both the encryption and signing interfaces from one
 * factory object.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.CryptoLibrary
{
    [ComVisible(true)]
    [Guid("C5D35051-5C22-4527-B9E7-D5B145D32DA4")]
    public interface ICryptoLibraryFactory
    {
        ICryptoEncryptLibrary CreateEncryptLibrary();
        ICryptoSignLibrary CreateSignLibrary();
    }
}
