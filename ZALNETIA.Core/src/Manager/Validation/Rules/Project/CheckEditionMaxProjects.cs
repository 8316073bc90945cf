/*
 * Caps how many projects a department may hold. The limit comes from the preference manager for
 * the request's department.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.Validation.Rules.Project
{
	public class CheckEditionMaxProjects : ValidationsBase<ZALNETIA.Common.Domain.Project>
    {
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IProjectRepository _projectRepository;
        public CheckEditionMaxProjects(IPreferenceManager preferenceManager, ILorbevelRequestContext requestContext, IProjectRepository projectRepository)
        {
            _preferenceManager = preferenceManager;
            _requestContext = requestContext;
            _projectRepository = projectRepository;
        }
        public override void Check(ZALNETIA.Common.Domain.Project newEntity, ZALNETIA.Common.Domain.Project oldEntity)
        {
            // Runs only on create: a null newEntity, or a non-null oldEntity as on an update or
            // delete, skips the check.
            if (newEntity == null || oldEntity != null)
            {
                return;
            }

            var currentDeptId = _requestContext.DeptId;

			var editionMaxProjects = _preferenceManager.GetEditionMaxProjectsCount(currentDeptId);
			// A limit of zero or less means there is no cap.
			if (editionMaxProjects <= 0)
			{
				return;
			}

			var count = _projectRepository.Count(x => x.DeptId == currentDeptId);
			// Example: with a limit of 5 and 5 projects already in the department, creating
			// another throws; with 4 existing projects, it passes.
			if (count >= editionMaxProjects)
			{
				throw new Exception("You have reached the maximum number of projects allowed for this edition of QAComplete.");
			}
        }
    }
}
