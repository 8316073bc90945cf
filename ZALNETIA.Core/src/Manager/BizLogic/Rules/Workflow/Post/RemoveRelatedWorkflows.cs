/*
 * After a workflow is removed, removes every workflow in the request's project that has the same
 * Status and EntityCode as the removed one. Calls with a new entity, and calls with no old entity,
 * do nothing.
 */
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Post
{
    public class RemoveRelatedWorkflows : IBizPostRule<ZALNETIA.Common.Domain.Workflow>
    {
        private readonly IWorkflowRepository _workflowRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public RemoveRelatedWorkflows(IWorkflowRepository workflowRepository, ILorbevelRequestContext requestContext)
        {
            _workflowRepository = workflowRepository;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.Workflow newEntity, ZALNETIA.Common.Domain.Workflow oldEntity)
        {
            if (newEntity != null || oldEntity == null)
            {
                return;
            }

            // The project comes from the request context, not from the removed workflow, so the
            // match is limited to the current project.
            var orgProjectId = _requestContext.ProjId;
            var orgWorkflowStatus = oldEntity.Status;
            var orgWorkflowEntityCode = oldEntity.EntityCode;

            //remove all workflows with the same code
            var workflows = _workflowRepository.GetCollection(x => x.Status == orgWorkflowStatus && x.EntityCode == orgWorkflowEntityCode && x.ProjectId == orgProjectId).ToList();
            if (workflows.Any())
            {
                // Matching Ids go to the repository in one Remove call; an empty match skips it.
                _workflowRepository.Remove(workflows.Select(x => x.Id));
            }
        }
    }
}
