/*
 * Exposes project tasks through the generic ServiceBase, which supplies the Load, Delete, Add,
 * Update and LoadByCriteria handlers for the request and response pairs listed in its type
 * arguments.
 */
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.ProjectTask;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;

namespace welvoDor.Service.Services
{
    /// <summary>
    /// Both entity types are named ProjectTask, so each is fully qualified: the domain type first,
    /// then the data object.
    /// </summary>
    public class ProjectTaskService : ServiceBase<ZALNETIA.Common.Domain.ProjectTask, welvoDor.Service.Entity.DataObjects.ProjectTask, ProjectTasks_Load, ProjectTasks_LoadResponse, ProjectTasks_Delete, ProjectTasks_DeleteResponse, ProjectTasks_Add, ProjectTasks_AddResponse, ProjectTasks_Update, ProjectTasks_UpdateResponse, ProjectTasks_LoadByCriteria, ProjectTasks_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Every dependency goes straight to the base constructor, with ITaskManager serving as its
        /// manager.
        /// </summary>
        public ProjectTaskService(ITaskManager manager,
            INotesManager notesManager,
            IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            IDtoMapper mapper,
            IPerfLogsManager perfLogsManager,
            IUnicodeConverter unicodeConverter,
            IServiceHelper serviceHelper) : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager, unicodeConverter, serviceHelper)
        {
        }
    }
}
