/*
 * Contract for deciding whether an output format string is valid.
 */
namespace ralbeRio.Service.Entity.Validation.Common.Interfaces
{
    public interface IOutputFormatValidator
    {
        bool OutputFormatIsValid(string outputFormat);
    }
}
