using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for contact records, keyed by int.
    /// </summary>
    public interface IContactManager : IManagerContract<Contact, int>
    {
    }
}
