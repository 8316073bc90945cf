using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for the custom field values history records; also serves as the generic history contract for CustomFieldValues.
    /// </summary>
    public interface ICustomFiledValuesHistoryManager : IManagerContract<CustomFieldValuesHistory, Guid>, IHistoryManager<CustomFieldValuesHistory, CustomFieldValues>
    {
    }
}
