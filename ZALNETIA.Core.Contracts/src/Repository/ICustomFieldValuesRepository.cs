using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for custom field values records, keyed by int.
    /// </summary>
    public interface ICustomFieldValuesRepository : IDataRepository<CustomFieldValues, int>
    {
    }
}
