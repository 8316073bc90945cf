using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for defect records, including reads and purges of the deleted ones.
    /// </summary>
    public interface IDefectManager : IManagerContract<Defect, int>, IDeletedItemsContract<Defect, int>
    {
    }
}
