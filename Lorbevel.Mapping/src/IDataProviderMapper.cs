/*
 * Declares mapping of a single object and of a sequence between any source and target types.
 */
using System.Collections.Generic;

namespace Lorbevel.Mapping
{
    public interface IDataProviderMapper
    {
        TTo Map<TFrom, TTo>(TFrom entity);

        IEnumerable<TTo> MapCollection<TFrom, TTo>(IEnumerable<TFrom> entities);
    }
}
