/*
 * Looks up the report data provider for an entity code in a dictionary supplied at construction.
 */
using ReportEngine.Data.Contracts;
using System.Collections.Generic;

namespace ReportEngine.Data
{
    public class EntityDataProviderSelector : IEntityDataProviderSelector
    {
        private readonly Dictionary<string, IEntityDataProvider> _dataProviders;

        public EntityDataProviderSelector(Dictionary<string, IEntityDataProvider> dataProviders)
        {
            _dataProviders = dataProviders;
        }

        public IEntityDataProvider GetEntityDataProvider(string entityCode)
        {
            // Unknown codes return null, not an exception, so callers must check the result.
            if (!_dataProviders.ContainsKey(entityCode))
                return null;
            return _dataProviders[entityCode];
        }
    }
}
