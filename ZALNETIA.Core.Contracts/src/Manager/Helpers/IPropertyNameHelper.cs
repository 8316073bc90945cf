/*
 * Maps property names between domain and database forms for an entity type; the database direction
 * also returns a list of aliases through an out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Manager.Helpers
{
    public interface IPropertyNameHelper
    {
        string GetDomainPropertyName(Type entityType, string dbPropertyName);

        string GetDbPropertyName(Type entityType, string domainPropertyName, out List<string> aliasesList);
    }
}
