/*
 * Keeps project names unique within the current request's department. On update, an unchanged name
 * skips the check. Otherwise, any other project in the same department with an equal name makes
 * the save fail.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.Validation.Rules.Project
{
	public class CheckProjectNameIsUnique : ValidationsBase<ZALNETIA.Common.Domain.Project>
    {
        private readonly IProjectRepository _projectRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public CheckProjectNameIsUnique(IProjectRepository projectRepository, ILorbevelRequestContext requestContext)
        {
            _projectRepository = projectRepository;
            _requestContext = requestContext;
        }

        public override void Check(ZALNETIA.Common.Domain.Project newEntity, ZALNETIA.Common.Domain.Project oldEntity)
		{
			if (newEntity == null)
            {
                return;
            }
			
			if (oldEntity != null && newEntity.ProjName == oldEntity.ProjName)
            {
                return;
            }

            var projectId = newEntity.Id;
            var projectName = newEntity.ProjName;
            var deptId = _requestContext.DeptId;
            // Excluding its own Id stops an update from counting the project itself. Projects in
            // other departments may share the name.
            if (_projectRepository.Count(x => x.ProjName == projectName && x.DeptId == deptId && x.Id != projectId) > 0)
            {
                throw new Exception($"A project with the '{projectName}' name already exists.");
            }
        }
    }
}
