/*
 * Translates property names between domain and database form for an entity type by passing each
 * request straight to the injected domain mapper, which does all the work.
 */
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Helpers
{
    public class PropertyNameHelper : IPropertyNameHelper
    {
        private readonly IDomainMapper _mapper;
        public PropertyNameHelper(IDomainMapper mapper)
        {
            _mapper = mapper;
        }

        public string GetDomainPropertyName(Type entityType, string dbPropertyName)
        {
            var domainProperty = _mapper.GetDomainPropertyName(entityType, dbPropertyName);
            return domainProperty;
        }

        /// <summary>
        /// The aliases list is whatever the mapper fills in alongside the database name.
        /// </summary>
        public string GetDbPropertyName(Type entityType, string domainPropertyName, out List<string> aliasesList)
        {
            return _mapper.GetDbPropertyName(entityType, domainPropertyName, out aliasesList);
        }
    }
}
