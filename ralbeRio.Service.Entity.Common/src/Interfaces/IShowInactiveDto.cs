/*
 * The flag is nullable, so an unset value is told apart from false.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IShowInactiveDto
    {
        bool? ShowInactive { get; set; }
    }
}
