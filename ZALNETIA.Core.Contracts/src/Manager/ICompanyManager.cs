using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for company records, keyed by int.
    /// </summary>
    public interface ICompanyManager : IManagerContract<Company, int>
    {
    }
}
