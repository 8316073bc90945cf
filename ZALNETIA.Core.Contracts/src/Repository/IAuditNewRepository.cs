/*
 * Audit repository keyed by Guid that updates project id from a source to a destination for one
 * entity code and FK id.
 */
using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IAuditNewRepository : IDataRepository<Audit, System.Guid>
    {
        void UpdateProjId(string entityCode, int srcProjId, int destProjId, int fKId);
    }
}
