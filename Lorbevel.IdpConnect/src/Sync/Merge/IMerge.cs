using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.Sync.Merge
{
    /// <summary>
    /// Interface for merging components that are able to produce a result of r=D(x,y) for given x,y
    /// where D is an operation of merging of x and y that produce a target r.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [ComVisible(false)]
    public interface IMerge<T> where T : class
    {
        /// <summary>
        /// Merge a <code>source</code> with a <code>target</code> and return a new object
        /// by the algorithm implemented by this class
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        /// <returns>The merged object</returns>
        T Merge(T target, T source);
    }
}
