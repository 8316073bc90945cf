using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for extended attributes records, keyed by int.
    /// </summary>
    public interface IExtendedAttributesRepository : IDataRepository<ExtendedAttributes, int>
    {
    }
}
