/*
 * Contract for deciding whether a project id is among allowed projects.
 */
namespace ralbeRio.Service.Entity.Validation.Common.Interfaces
{
    public interface IProjectValidator
    {
        bool ProjectInAllowedProjects(int projectId);
    }
}
