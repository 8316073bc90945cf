/*
 * Contract for checking whether a release type string is accepted.
 */
namespace AlmeVia.Service.Entity.Validation.Common.Interfaces
{
    public interface IReleaseTypeValidator
    {
        bool ValidReleaseType(string releaseType);
    }
}
