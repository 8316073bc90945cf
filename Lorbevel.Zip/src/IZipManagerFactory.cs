/*
 * COM-visible contract that hands callers an IZipManager instance.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.Zip
{
    [Guid("A2E08E73-7014-4FEB-98BD-AD537D6370A5")]
    [ComVisible(true)]
    public interface IZipManagerFactory
    {
        IZipManager CreateZipManager();
    }
}
