/*
 * Checks each incoming API request against the projects the caller may access, and fills the
 * shared request context before the service runs. SetupSecurity loads the user's allowed projects
 * and copies them into both the request context and the session's context. It then picks a
 * project: the one named by a project-specific request, or, for some entity codes, the allowed
 * project in the user's department. SetUserPrivs loads roles for that project, and PrepareContext
 * checks that the project exists and stores its id. Unless the cache already reports activity for
 * the user and department, the last-activity time is then written and the session is saved.
 */
#region Using directives
using System;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.Logging;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.Text;
using ralbeRio.Service.Entity.Common.Interfaces;
#endregion

namespace ralbeRio.Service
{
    /// <summary>
    /// Implementation of the API security provider.
    /// </summary>
    public class ApiSecurityProvider : ISecurityByRequestProvider
    {
        /// <summary>
        /// Shared per-request context; this class reads UserId, DeptId and EntityCode from it and
        /// writes AllowedProjects, Roles and ProjId.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IMembershipManager _membershipManager;
        private readonly IProjectManager _projectManager;
        /// <summary>
        /// Decides whether the last-activity write at the end of SetupSecurity runs for this user
        /// and department.
        /// </summary>
        private readonly IQacServiceCache _qacServiceCache;

        private readonly ILog _logger = LogManager.GetLogger();

        public ApiSecurityProvider(ILorbevelRequestContext lorbevelRequestContext, IMembershipManager membershipManager, IProjectManager projectManager, IQacServiceCache qacServiceCache)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _membershipManager = membershipManager;
            _projectManager = projectManager;
            _qacServiceCache = qacServiceCache;
        }
        /// <summary>
        /// Provides LORBEVEL authentication for internal-facing API services
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="request"></param>
        /// <param name="httpRequest"></param>
        /// <exception cref="System.Exception"></exception>
        /// <exception cref="AccessDeniedException"></exception>
        /// <exception cref="NotFoundException"></exception>
        public void SetupSecurity<TRequest>(TRequest request, IHttpRequest httpRequest) where TRequest : class, IRequestDto
        {            
            // Fetched before the session check. A null or empty result leaves any AllowedProjects
            // already on the context as it was.
            var projectsList = _membershipManager.GetAllowedProjects(_lorbevelRequestContext.UserId)?.ToList();

            var session = httpRequest.GetSession() as QacAuthSession;
            if (session == null)
            {
                // Without a QacAuthSession the request stops here, because the activity step at
                // the end reads and saves this session.
                throw new Exception("Unable to find an authentication session.");
            }
            // A blank session id is only logged, together with the serialized session; the request
            // continues and that id is still passed to UpdateLastUserActivity.
            if (string.IsNullOrWhiteSpace(session.Id))
            {
                var sessionJson = JsonSerializer.SerializeToString(session);
                _logger.Error($"{"Unable to find an authentication session ID."} Session: {sessionJson}");
            }
            // The same projects go to both the context and the session's RequestContext, and only
            // when the list has at least one entry.
            if (projectsList != null && projectsList.Any())
            {
                if (session?.RequestContext != null)
                {
                    _lorbevelRequestContext.AllowedProjects = projectsList.ToArray();
                    session.RequestContext.AllowedProjects = projectsList.ToArray();
                }
            }

            var projectDto = request as IProjectSpecificDto;
            if (projectDto != null)
            {
                if (_lorbevelRequestContext.AllowedProjects == null)
                    throw new AccessDeniedException("The AllowedProjects field must contain a value in the context object.");

                // All over an empty AllowedProjects returns true, so an empty list denies every
                // project; allowed ids {3, 7} with a request ProjectId of 5 also throws.
                if (_lorbevelRequestContext.AllowedProjects.All(proj => proj.ProjectId != projectDto.ProjectId))
                    throw new AccessDeniedException(
                        $"You do not have access to the project '{projectDto.ProjectId}'.");

                // Roles are written before PrepareContext, so if the project lookup throws
                // NotFoundException, the roles for that id are already on the context.
                SetUserPrivs(projectDto.ProjectId); // set the current roles
                PrepareContext(projectDto.ProjectId); //setup the context for the call later
            }
            else if (_lorbevelRequestContext.EntityCode == ZALNETIA.Common.Constants.EntityCode.GLOBAL ||
                _lorbevelRequestContext.EntityCode == ZALNETIA.Common.Constants.EntityCode.PROJECT ||
                _lorbevelRequestContext.EntityCode == ZALNETIA.Common.Constants.EntityCode.Users ||
                _lorbevelRequestContext.EntityCode == ZALNETIA.Common.Constants.EntityCode.Person)
            {
                // The first allowed project whose DeptId equals the context's DeptId supplies the
                // project id. With none, roles are loaded for project id 0 and ProjId is left
                // unchanged.
                var proj = _lorbevelRequestContext.AllowedProjects?.FirstOrDefault(x => x.DeptId == _lorbevelRequestContext.DeptId);
                if (proj != null)
                {
                    SetUserPrivs(proj.ProjectId);
                    PrepareContext(proj.ProjectId); //setup the context for the call later
                }
                else
                {
                    SetUserPrivs(0); // set the current roles
                }

            }
            else
            {
                // Any other request without a project loads roles for project id 0 and leaves
                // ProjId unchanged.
                SetUserPrivs(0); // set the current roles
            }


            // Only a false result triggers the write, so once the cache holds activity for this
            // user and department, later requests skip the database update and the session save.
            if (_qacServiceCache.GetUserActivity(_lorbevelRequestContext.UserId, _lorbevelRequestContext.DeptId) == false)
            {
                _membershipManager.UpdateLastUserActivity(_lorbevelRequestContext.UserId, _lorbevelRequestContext.DeptId, session.Id);
                _qacServiceCache.SaveUserActivity(_lorbevelRequestContext.UserId, _lorbevelRequestContext.DeptId);
                session.LastModified = DateTime.UtcNow;
                httpRequest.SaveSession(session);
            }
        }
        /// <summary>
        /// Prepares the context.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <exception cref="QAC.Common.Exceptions.NotFoundException"></exception>
        public void PrepareContext(int projectId)
        {
            // ProjId is assigned only after the project is found; a null result throws before the
            // context changes.
            var project = _projectManager.Get(projectId);
            if (project == null)
                throw new NotFoundException(
                    $"A project with the ID {projectId} was not found, or you have no access to it.");

            _lorbevelRequestContext.ProjId = projectId;
        }

        /// <summary>
        /// Sets the user privs.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        public void SetUserPrivs(int projectId)
        {
            // Replaces any roles already on the context; the user always comes from the context,
            // not from a parameter.
            _lorbevelRequestContext.Roles = _membershipManager.GetRoles(_lorbevelRequestContext.UserId, projectId);
        }
    }
}
