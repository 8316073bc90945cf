/*
 * Sets up per-request security state before a request is handled. SetupSecurity checks whether the
 * request DTO names a project or a department. For a project it loads the caller's roles for that
 * project, confirms the project exists, and copies its department and active flag into the shared
 * request context. For any other request it loads roles with project id 0 and, for a department
 * request, confirms the department exists before recording its id.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Exceptions;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service
{
    public class ProjectSecurityProvider : ISecurityByRequestProvider
    {
        /// <summary>
        /// The shared per-request context that this provider writes roles, department id and the
        /// project-active flag into.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IMembershipManager _membershipManager;
        private readonly IProjectManager _projectManager;
        private readonly IDeptManager _deptManager;

        public ProjectSecurityProvider(ILorbevelRequestContext lorbevelRequestContext, IProjectManager projectManager,
            IMembershipManager membershipManager,
            IDeptManager deptManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext.CheckNullDependency();
            _membershipManager = membershipManager.CheckNullDependency();
            _projectManager = projectManager.CheckNullDependency();
            _deptManager = deptManager.CheckNullDependency();
        }

        /// <summary>
        /// Replaces the context's Roles with whatever the membership manager returns for the
        /// context's current UserId and the given project id.
        /// </summary>
        private void SetUserPrivs(int projectId)
        {
            var roles = _membershipManager.GetRoles(_lorbevelRequestContext.UserId, projectId);
            _lorbevelRequestContext.Roles = roles;
        }

        /// <summary>
        /// Throws NotFoundException when the project lookup returns null. For projectId 7 the
        /// message reads "The project with the ID 7 was not found."
        /// </summary>
        private void PrepareContext(int projectId)
        {
            var project = _projectManager.Get(projectId);
            if (project == null)
            {
                throw new NotFoundException(string.Format(ServiceErrorMessages.ProjectNotFound, projectId));
            }
            _lorbevelRequestContext.DeptId = project.DeptId;
            _lorbevelRequestContext.IsProjectActive = project.IsActive;
        }

        /// <summary>
        /// The project interface is tested first, so a DTO that implements both the project and the
        /// department interfaces takes the project path, and its DeptId comes from the project
        /// record.
        /// </summary>
        public void SetupSecurity<TRequest>(TRequest request) where TRequest : class, IRequestDto
        {
            var projectSpecificRequest = request as IProjectSpecificDto;
            if (projectSpecificRequest != null)
            {
                // Roles are written before the project's existence is checked, so when the project
                // is missing the context's Roles are already replaced when the exception leaves.
                SetUserPrivs(projectSpecificRequest.ProjectId);
                PrepareContext(projectSpecificRequest.ProjectId);
            }
            else
            {
                // Project id 0 is the value passed for requests that carry no project.
                SetUserPrivs(0);
                var deptSpecificRequest = request as IDeptSpecificDto;
                if (deptSpecificRequest != null)
                {
                    var dept = _deptManager.Get(deptSpecificRequest.DeptId);
                    if (dept == null)
                        throw new NotFoundException(
                            string.Format(ServiceErrorMessages.DepartmentNotFound, deptSpecificRequest.DeptId));
                    // DeptId is copied from the request only after the department lookup succeeds,
                    // so a missing department leaves the context's DeptId unchanged.
                    _lorbevelRequestContext.DeptId = deptSpecificRequest.DeptId;
                }
            }
        }
    }
}
