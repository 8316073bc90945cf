/*
 * Adds one call that takes source and destination project ids and an EntityCode, returning
 * nothing.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IMetadataRepository : IDataRepository<Metadata, int>
    {
        void SpCreateProjectGrids(int sourceProjectId, int destinationProjectId, EntityCode entityCode);
    }
}
