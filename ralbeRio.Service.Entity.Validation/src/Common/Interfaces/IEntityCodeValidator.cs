/*
 * Contract for deciding whether an entity code string is valid.
 */
namespace ralbeRio.Service.Entity.Validation.Common.Interfaces
{
    public interface IEntityCodeValidator
    {
        bool ValidEntityCode(string entityCode);
    }
}
