/*
 * Processes a set of connects for one project and one entity code in a single call.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models;

namespace evsaRio.Contracts.OneToMany
{
    public interface IConnectsOneToManyStatusSetter
    {
        void ProcessConnects(int projectId, EntityCode entityCode, IEnumerable<Connect> connects);
    }
}
