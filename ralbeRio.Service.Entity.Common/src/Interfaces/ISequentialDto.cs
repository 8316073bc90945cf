/*
 * Flags a request as sequential; PatchRequestExtension.HasChanges skips this property when it
 * looks for changes.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface ISequentialDto
    {
        bool IsSequentialRequest { get; set; }
    }
}
