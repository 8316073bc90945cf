/*
 * Decides, for each request, which department, project, test host and roles the shared request
 * context carries, and then starts a notification context for that project. SetupSecurity picks
 * the flow from how the caller authenticated: host tokens take HostFlow and everything else takes
 * UserFlow. Both flows find a department from the request or from the test host, require an
 * allowed project in that department, switch to a test run's project when the request names a run,
 * and then write DeptId, TestHostId, ProjId and Roles back into the context. Hosts receive the
 * fixed role list plus test host rights, while users get their membership roles, widened when they
 * hold testhosts-read.
 */
using System;
using System.Linq;
using System.Security.Authentication;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService
{
    public class AutomationSecurityProvider: IAutomationSecurityByRequestProvider
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly ITableTestHostRepository _tableTestHostRepository;
        private readonly IManagerContract<TestRun, int> _testRunManager;
        private readonly IMembershipManager _membershipManager;
        private readonly INotificationSendContext _notificationSendContext;

        /// <summary>
        /// Fixed permission set given to host callers, and appended to a user's roles when that
        /// user holds testhosts-read.
        /// </summary>
        private readonly string[] _roles =
        {
            "projects-read", "tests-alloweditduringrun-read", "testruns-read", "testruns-update",
            "testrunitems-read", "testrunitems-update", "testautomations-read", "testrunresults-add",
            "testrunresults-read", "testrunresults-update", "testrunresults-delete", "tests-add",
            "tests-read", "tests-update", "tests-delete", "attachments-read", "attachments-add"
        };

        public AutomationSecurityProvider(ILorbevelRequestContext lorbevelRequestContext,
            INotificationSendContext notificationSendContext,
            ITableTestHostRepository tableTestHostRepository,
            IManagerContract<TestRun, int> testRunManager,
            IMembershipManager membershipManager
        )
        {
            // Only the membership manager skips the null-dependency check, and only UserFlow uses
            // it.
            _membershipManager = membershipManager;
            _lorbevelRequestContext = lorbevelRequestContext.CheckNullDependency();
            _notificationSendContext = notificationSendContext.CheckNullDependency();
            _testRunManager = testRunManager.CheckNullDependency();
            _tableTestHostRepository = tableTestHostRepository.CheckNullDependency();
        }

        public void SetupSecurity<TRequest>(TRequest request) where TRequest : class, IRequestDto
        {
            var tokenType = _lorbevelRequestContext.AuthenticatedAs;

            // The comparison is exact and case-sensitive, so any other value, including null,
            // takes the user flow.
            if (tokenType == "host")
            {
                HostFlow(request);
            }
            else
            {
                UserFlow(request);
            }
        }

        private void HostFlow<TRequest>(TRequest request)
        {
            var projectId = 0;
            var hostName = "";

            // A host caller may only send requests that name a host, and anything else is denied
            // before any lookup.
            var hostSpecificDto = request as ITestHostSpecificDto;
            if (hostSpecificDto == null)
            {
                throw new AccessDeniedException("You have no permissions to perform this action.");
            }

            var host = _tableTestHostRepository.Get(hostSpecificDto.HostId);
            if (host == null)
            {
                throw new NotFoundException($"No host with the ID {hostSpecificDto.HostId} was found.");
            }

            var deptId = host.DeptId;
            var hostId = hostSpecificDto.HostId;

            // The first allowed project in the host's department becomes the default project: with
            // allowed (P1,D5) and (P2,D5), a host in D5 defaults to P1.
            var projectInfo = _lorbevelRequestContext.AllowedProjects.FirstOrDefault(q => q.DeptId == deptId);
            if (projectInfo == null)
            {
                throw new AccessDeniedException("You have no access to this Department.");
            }

            if (request is ITestRunSpecificDto testRunSpecificDto)
            {
                // Roles hold only tests-read while the run is loaded, and the final assignment
                // further down replaces them.
                _lorbevelRequestContext.Roles = new[] {"tests-read"};
                var run = _testRunManager.Get(testRunSpecificDto.RunId);
                // The run's project must be allowed and must also sit in the host's department, so
                // a run from another department is denied even if its project is allowed.
                if (_lorbevelRequestContext.AllowedProjects.Any(q => q.ProjectId == run.ProjectId && q.DeptId == deptId))
                {
                    projectId = run.ProjectId;
                }
                else
                {
                    throw new AccessDeniedException("You have no permissions to access this entity type.");
                }
            }

            // Zero means no run was named, so the default project found above is used.
            if (projectId == 0)
            {
                //assuming that project id is not needed
                projectId = projectInfo.ProjectId;
            }

            _lorbevelRequestContext.DeptId = deptId;
            _lorbevelRequestContext.TestHostId = hostId;
            _lorbevelRequestContext.ProjId = projectId;
            // Hosts get the fixed list plus test host read and update rights, whatever their
            // membership.
            var roles = _roles.Concat(new[] { "testhosts-read", "testhosts-update" }).ToArray();
            _lorbevelRequestContext.Roles = roles;

            FillNotificationSendContext(projectId);

            // This runs only after every check above has passed and the context is filled.
            _tableTestHostRepository.UpdateActivityStatus(hostId, hostName);
        }

        private void UserFlow<TRequest>(TRequest request)
        {
            var deptId = 0;
            var hostId = 0;
            var projectId = 0;

            // A department-specific request takes precedence, and the host is looked up only when
            // the request is not department-specific. If it is neither, deptId stays 0, so the
            // lookup below needs an allowed project with DeptId 0.
            var deptSpecificDto = request as IDeptSpecificDto;
            var hostSpecificDto = request as ITestHostSpecificDto;

            if (deptSpecificDto != null)
            {
                deptId = deptSpecificDto.DeptId;
                if (deptId == 0)
                {
                    //this is a client requests so deptId is only obtained right here
                    deptId = GetDeptIdFromUserInfo();
                }
            }
            else if (hostSpecificDto != null)
            {
                var testHost = _tableTestHostRepository.Get(hostSpecificDto.HostId);
                if (testHost == null)
                {
                    throw new NotFoundException($"No host with the ID {hostSpecificDto.HostId} was found.");
                }
                deptId = testHost.DeptId;
                hostId = hostSpecificDto.HostId;
            }

            var projectInfo = _lorbevelRequestContext.AllowedProjects.FirstOrDefault(q => q.DeptId == deptId);
            if (projectInfo == null)
            {
                throw new AccessDeniedException("You have no access to this Department.");
            }

            if (request is ITestRunSpecificDto testRunSpecificDto)
            {
                _lorbevelRequestContext.Roles = new[] { "tests-read" };
                var run = _testRunManager.Get(testRunSpecificDto.RunId);
                // run?.ProjectId makes a missing run compare unequal, so it ends in the
                // access-denied branch.
                if (_lorbevelRequestContext.AllowedProjects.Any(q => q.ProjectId == run?.ProjectId && q.DeptId == deptId))
                {
                    projectId = run.ProjectId;
                }
                else
                {
                    throw new AccessDeniedException("You have no permissions to access this entity type.");
                }
            }

            if (projectId == 0)
            {
                //assuming that project id is not needed
                projectId = projectInfo.ProjectId;
            }

            // Roles come from membership for the resolved project, and holding testhosts-read
            // pulls in the whole fixed list, even entries already present.
            var userRoles = _membershipManager.GetRolesWithTestHost(_lorbevelRequestContext.UserId, projectId);
            if (userRoles.Contains("testhosts-read"))
            {
                userRoles = userRoles.Concat(_roles).ToArray();
            }

            // hostId stays 0 unless the request was host-specific.
            _lorbevelRequestContext.DeptId = deptId;
            _lorbevelRequestContext.TestHostId = hostId;
            _lorbevelRequestContext.ProjId = projectId;
            _lorbevelRequestContext.Roles = userRoles;

            FillNotificationSendContext(projectId);
        }

        /// <summary>
        /// Counts distinct departments across the allowed projects. With none it returns 0, which
        /// then fails the allowed-project check in UserFlow. With one it returns that department.
        /// Projects in D5 and D7 give two, so it throws.
        /// </summary>
        private int GetDeptIdFromUserInfo()
        {
            var countDept = _lorbevelRequestContext.AllowedProjects.Select(q => q.DeptId).Distinct().Count();
            if (countDept == 0)
            {
                return 0; // unauthorized
            }

            if (countDept == 1)
            {
                return _lorbevelRequestContext.AllowedProjects.First().DeptId;
            }
            //countDept > 1
            throw new ArgumentException("DeptId is required, but it is missing. Please, try again.");
        }

        /// <summary>
        /// The shared notification context receives the resolved project and a new random Guid as
        /// sender token on every call.
        /// </summary>
        private void FillNotificationSendContext(int projectId)
        {
            _notificationSendContext.ProjectId = projectId;
            _notificationSendContext.SenderToken = Guid.NewGuid();
        }
    }
}
