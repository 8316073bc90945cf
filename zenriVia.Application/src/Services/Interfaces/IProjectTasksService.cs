using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    /// <summary>
    /// Project task service built on the generic contract for ProjectTask.
    /// </summary>
    public interface IProjectTasksService : IGenericService<ProjectTask>
    {
    }
}
