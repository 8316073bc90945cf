/*
 * Contract for a repository that reads items by key and persists changes staged through Store.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.DataAccess
{
    [ComVisible(false)]
    public interface IRepository<T> where T : class
    {
        IList<T> GetAll();
        T GetBy(T item);
        T GetByKey(string key);
        void Store(T dstUser);
        /// <summary>
        /// In UserRepository, this returns false when any batch fails to write.
        /// </summary>
        bool Flush();
        event EventHandler<ProgressEventArgs> ProgressEvent;
    }
}
