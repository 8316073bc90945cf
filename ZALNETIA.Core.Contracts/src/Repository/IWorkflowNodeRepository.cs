/*
 * Repository contract for connector WorkflowNode entities keyed by Guid, saving a whole sequence
 * of nodes under one connect id.
 */
using System;
using System.Collections.Generic;

using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IWorkflowNodeRepository : IDataRepository<WorkflowNode, Guid>
    {
        void SaveWorkflow(Guid connectId, IEnumerable<WorkflowNode> workflowNodes);
    }
}
