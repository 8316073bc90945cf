using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for custom field values history records, keyed by Guid.
    /// </summary>
    public interface ICustomFieldValuesHistoryRepository : IDataRepository<CustomFieldValuesHistory, Guid>
    {
    }
}
