/*
 * Contract for DTOs carrying an entity code, held as a string.
 */
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IEntityCodeSpecificDto
    {
        string EntityCode { get; set; }
    }
}
