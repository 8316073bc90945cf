/*
 * Post-save project rule that, when a project is created, gives the creating user the department's
 * Security Administrator group on it. It finds that group by department id and name, records a
 * person-security-group row for the user on the new project, then updates the user's privileges
 * for that project. Updates, deletes and departments without such a group are left untouched.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Project.Post
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Domain.Security;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Core.Contracts.Repository;
    using System.Linq;

    public class AddSecurityForNewProject : IBizPostRule<ZALNETIA.Common.Domain.Project>
    {
        private readonly ISecurityGroupManager      _securityGroupManager;
        private readonly IPersonSecurityGroupManager _personSecurityGroupManager;
        private readonly IPersonPrivsRepository     _personPrivsRepository;
        private readonly ILorbevelRequestContext         _requestContext;

        public AddSecurityForNewProject(ISecurityGroupManager securityGroupManager, IPersonSecurityGroupManager personSecurityGroupManager, IPersonPrivsRepository personPrivsRepository, ILorbevelRequestContext requestContext)
        {
            _securityGroupManager = securityGroupManager;
            _personSecurityGroupManager = personSecurityGroupManager;
            _personPrivsRepository = personPrivsRepository;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.Project newEntity, ZALNETIA.Common.Domain.Project oldEntity)
        {
            if (newEntity == null || oldEntity != null)
            {
                return;
            }

            var deptId = _requestContext.DeptId;
            var userId = _requestContext.UserId;

            // The group is matched by the exact name within the request's department. If several
            // groups match, the first one returned is used.
            var secAdminUserGroup = _securityGroupManager
                .GetCollection(x => x.DeptId == deptId && x.GroupName == "Security Administrator")
                .FirstOrDefault();

            if (secAdminUserGroup == null)
            {
                return;
            }

            // The request user is both the member and the recorded updater. The membership is
            // written before the privilege update that follows.
            _personSecurityGroupManager.Add(new PersonSecurityGroup
            {
                ProjectId       = newEntity.Id,
                SecurityGroupId = secAdminUserGroup.Id,
                UserId          = userId,
                UpdateUserId    = userId
            });

            _personPrivsRepository.UpdatePersonPrivsCurrProject(newEntity.Id, userId, secAdminUserGroup.Id, userId);
        }
    }
}
