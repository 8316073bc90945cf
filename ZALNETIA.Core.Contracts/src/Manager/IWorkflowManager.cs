/*
 * Creates or updates Workflow entries from a status or id plus transition names, an optional auto
 * assignee and an auto status, returning the resulting entries.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IWorkflowManager : IManagerContract<Workflow, int>
    {
        IEnumerable<Workflow> CreateWorkflow(string status, string[] transitions, int? autoAssignee, string autoStatus);
        IEnumerable<Workflow> UpdateWorkflow(int id, string[] transitions, int? autoAssignee, string autoStatus);
    }
}
