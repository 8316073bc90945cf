/*
 * Serves ProjectTask entities for one caller by building a "ProjectTasks" entity factory, giving
 * it to a ProjectTaskManager, and keeping the AuthenticationData for every call. Unlike the
 * neighbouring services, it adds no profiling. Each method is a one-line pass-through to the
 * factory or the manager, and the nullable paging values are forwarded unchanged.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class ProjectTasksService : IProjectTasksService, IHaveAuthenticationData
    {

        #region "Private members"

        /// <summary>
        /// The constructor replaces this with a manager built on _factory, and that manager serves
        /// every method.
        /// </summary>
        private readonly ProjectTaskManager _manager = new ProjectTaskManager();
        private readonly AuthenticationData _authenticationData;
        private readonly IEntityFactory<ProjectTask> _factory;

        #endregion

        #region "Constructor"

        /// <summary>
        /// The factory is created first because the manager is built on it. CreateFactory is
        /// virtual and is called before _authenticationData is set, so an override must rely on its
        /// authData parameter.
        /// </summary>
        public ProjectTasksService(AuthenticationData authData)
        {
            _factory = CreateFactory(authData);
            _manager = new ProjectTaskManager(_factory);
            _authenticationData = authData;
        }

        #endregion

        #region "Public methods"

        protected virtual IEntityFactory<ProjectTask> CreateFactory(AuthenticationData authData)
        {
            return new CustomEntityFactory<ProjectTask>(authData, "ProjectTasks");
        }

        public ProjectTask CreateEntity()
        {
            return _factory.Create();
        }

        public ProjectTask LoadById(int EntityId)
        {
            return _manager.Load(_authenticationData, EntityId);
        }

        public CollectionOfEntities<ProjectTask> LoadByCriteria(string Condition, string Sorting, int? PageSize, int? PageNumber)
        {
            // A null PageSize or PageNumber goes to the manager as null rather than throwing here.
            return _manager.LoadByCriteria(_authenticationData, Condition, Sorting, PageSize, PageNumber);
        }

        public void Update(ProjectTask ProjectTask, bool SendEmailAlert)
        {
            _manager.Update(_authenticationData, ProjectTask, SendEmailAlert);
        }

        public int Add(ProjectTask ProjectTask, bool SendEmailAlert, string NewNotes )
        {
            return _manager.Add(_authenticationData, ProjectTask, SendEmailAlert, NewNotes);
        }

        public void Delete(int EntityId)
        {
            _manager.Delete(_authenticationData, EntityId);
        }

        /// <summary>
        /// An explicit implementation, so the credentials are visible only through an
        /// IHaveAuthenticationData reference.
        /// </summary>
        AuthenticationData IHaveAuthenticationData.AuthenticationData
        {
            get
            {
                return _authenticationData;
            }
        }
        #endregion

    }
}
