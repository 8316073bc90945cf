/*
 * Contract for checking whether a project id is allowed for use.
 */
namespace AlmeVia.Service.Entity.Validation.Common.Interfaces
{
    public interface IProjectValidator
    {
        bool ProjectInAllowedProjects(int projectId);
    }
}
