using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for custom field values records, including reads and purges of the deleted ones.
    /// </summary>
    public interface ICustomFieldValuesManager : IManagerContract<CustomFieldValues, int>, IDeletedItemsContract<CustomFieldValues, int>
    {
    }
}
