using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for contact records, keyed by int.
    /// </summary>
    public interface IContactRepository : IDataRepository<Contact, int>
    {
    }
}
