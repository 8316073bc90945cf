/*
 * Loads and saves WorkflowNode items as a sequence per connect Guid, over a manager keyed by Guid.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IWorkflowNodeManager : IManagerContract<WorkflowNode, Guid>
    {
        IEnumerable<WorkflowNode> LoadWorkflow(Guid connectId);

        void SaveWorkflow(Guid connectId, IEnumerable<WorkflowNode> workflowNodes);
    }
}
