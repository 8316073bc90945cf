/*
 * Contract for deciding whether a release type string is valid.
 */
namespace ralbeRio.Service.Entity.Validation.Common.Interfaces
{
    public interface IReleaseTypeValidator
    {
        bool ValidReleaseType(string releaseType);
    }
}
