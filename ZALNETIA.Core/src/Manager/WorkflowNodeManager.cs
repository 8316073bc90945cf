/*
 * Loads and saves the nodes of a workflow attached to one connection id, reading through the base
 * manager and writing the whole set through the workflow-node repository.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class WorkflowNodeManager : ManagerDecoratorBase<WorkflowNode, Guid>, IWorkflowNodeManager
    {
        private readonly IWorkflowNodeRepository _workflowNodeRepository;

        public WorkflowNodeManager(IManagerContract<WorkflowNode, Guid> baseManager, IWorkflowNodeRepository workflowNodeRepository) 
			: base(baseManager)
        {
            _workflowNodeRepository = workflowNodeRepository;
        }

        /// <summary>
        /// No extra filter is applied to the base manager's queries.
        /// </summary>
        protected override Expression<Func<WorkflowNode, bool>> Filter => null;

        public IEnumerable<WorkflowNode> LoadWorkflow(Guid connectId)
        {
            // Returns every node whose ConnectId matches, with no paging or sorting.
            Expression<Func<WorkflowNode, bool>> filter = il => il.ConnectId == connectId;
            return GetCollection(filter);
        }

        public void SaveWorkflow(Guid connectId, IEnumerable<WorkflowNode> workflowNodes)
        {
            // The full node set for the connection is passed to the repository in a single call.
            _workflowNodeRepository.SaveWorkflow(connectId, workflowNodes);
        }
    }
}
