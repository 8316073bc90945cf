using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.Sync.Merge
{
    /// <summary>
    /// Combines a source object into a target of the same reference type.
    /// </summary>
    [ComVisible(false)]
    public interface IMerge<T> where T:class
    {
        T Merge(T target, T source);
    }
}
