/*
 * Jira data provider that can also apply a sequence of WorkflowNode items.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Jira.Contracts
{
    public interface IJiraRestDataProvider : IJiraDataProvider
    {
        void ApplyWorkflow(IEnumerable<WorkflowNode> workflowNodes);
    }
}
