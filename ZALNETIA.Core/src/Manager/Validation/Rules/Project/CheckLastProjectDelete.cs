/*
 * Blocks deleting a project when it is the last project the current user may access.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.Validation.Rules.Project
{
	public class CheckLastProjectDelete : ValidationsBase<ZALNETIA.Common.Domain.Project>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public CheckLastProjectDelete(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public override void Check(ZALNETIA.Common.Domain.Project newEntity, ZALNETIA.Common.Domain.Project oldEntity)
        {
            // Only deletions are checked, meaning newEntity is null and oldEntity is set.
            if (newEntity != null || oldEntity == null)
            {
                return;
            }

            // All is true when every allowed project is the one being deleted, and also when the
            // list is empty. So an empty list refuses the delete, while a null list allows it.
            // Example: deleting 7 with allowed projects {7} throws; with {7, 8} it passes.
            var hasAccessTheProject = _requestContext.AllowedProjects?.All(x => x.ProjectId == oldEntity.Id) ?? false;
            if (hasAccessTheProject)
            {
                throw new Exception("It is not possible to delete the last project you have access to.");
            }
        }
    }
}
