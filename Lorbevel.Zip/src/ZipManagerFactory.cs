/*
 * Returns the single injected IZipManager on every CreateZipManager call instead of building a new
 * one, and the class is hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.Zip
{
    [ComVisible(false)]
    public class ZipManagerFactory : IZipManagerFactory
    {
        private readonly IZipManager _zipManager;

        public ZipManagerFactory(IZipManager zipManager)
        {
            _zipManager = zipManager;
        }

        public IZipManager CreateZipManager()
        {
            return _zipManager;
        }
    }
}
