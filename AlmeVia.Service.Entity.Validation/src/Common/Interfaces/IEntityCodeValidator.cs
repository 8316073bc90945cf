/*
 * Contract for checking whether an entity code string is allowed.
 */
namespace AlmeVia.Service.Entity.Validation.Common.Interfaces
{
    public interface IEntityCodeValidator
    {
        bool ValidEntityCode(string entityCode);
    }
}
