using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for requirement records, including reads and purges of the deleted ones.
    /// </summary>
    public interface IRequirementManager : IManagerContract<Requirement, int>, IDeletedItemsContract<Requirement, int>
    {
    }
}
