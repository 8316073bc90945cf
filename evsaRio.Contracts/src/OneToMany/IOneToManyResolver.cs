/*
 * Filters a set of connects for an internal entity code and id. There is one filter for add
 * operations and another for update or delete operations, and the second also receives the
 * operation name. LogConnectChoice is a settable flag.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts.OneToMany
{
    public interface IOneToManyResolver
    {
        IEnumerable<Connect> FilterConnectsForAddOperation(string internalEntityCode, int internalId, IEnumerable<Connect> connects);
        IEnumerable<Connect> FilterConnectsForUpdateOrDeleteOperation(string operationName, string internalEntityCode, int internalId, IEnumerable<Connect> connects);

        bool LogConnectChoice { get; set; }
    }
}
