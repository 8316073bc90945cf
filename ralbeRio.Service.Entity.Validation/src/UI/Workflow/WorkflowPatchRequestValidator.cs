/*
 * Holds a generic validator for workflow patch requests and one subclass per entity type, each
 * fixing the generic to its own request type. The generic constructor runs before each subclass
 * constructor, so every subclass gets the transition and auto-assignee checks. Only the list
 * validator adds a rule of its own, which requires a positive list manager id; the other
 * subclasses add nothing.
 */
using System.Linq;
using ralbeRio.Service.Entity.UI.Workflow;
using ralbeRio.Service.Entity.UI.Workflow.Contact;
using ralbeRio.Service.Entity.UI.Workflow.Defect;
using ralbeRio.Service.Entity.UI.Workflow.List;
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;
using ralbeRio.Service.Entity.UI.Workflow.Release;
using ralbeRio.Service.Entity.UI.Workflow.Requirement;
using ralbeRio.Service.Entity.UI.Workflow.Test;
using ralbeRio.Service.Entity.UI.Workflow.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    #region Generics
    public class WorkflowPatchRequestValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T>
        where T : WorkflowPatchRequestBase
    {
        public WorkflowPatchRequestValidator()
        {
            // A null or empty Transitions list skips the check. Otherwise every entry needs
            // non-whitespace text, so ["Open", " "] fails.
            RuleFor(x => x.Transitions).Must(x => x.All(t => !string.IsNullOrWhiteSpace(t))).When(x => x.Transitions != null && x.Transitions.Any());
            // A null AutoAssignee skips the check; -4 passes and -5 fails.
            RuleFor(x => x.AutoAssignee).GreaterThanOrEqualTo(-4).When(x => x.AutoAssignee.HasValue);
        }
    }
    #endregion

    #region EntityWorkflow
    public class ListWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<ListWorkflowPatchRequest>
    {
        public ListWorkflowPatchRequestValidator()
        {
            // Strictly positive, so 0 fails, unlike the ids that allow zero elsewhere.
            RuleFor(x => x.ListManagerId).GreaterThan(0);
        }
    }

    public class DefectWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<DefectWorkflowPatchRequest>
    {
        public DefectWorkflowPatchRequestValidator()
        {
        }
    }

    public class ContactWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<ContactWorkflowPatchRequest>
    {
        public ContactWorkflowPatchRequestValidator()
        {
        }
    }

    public class ProjectPlanWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<ProjectPlanWorkflowPatchRequest>
    {
        public ProjectPlanWorkflowPatchRequestValidator()
        {
        }
    }

    public class ProjectTaskWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<ProjectTaskWorkflowPatchRequest>
    {
        public ProjectTaskWorkflowPatchRequestValidator()
        {
        }
    }

    public class ReleaseWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<ReleaseWorkflowPatchRequest>
    {
        public ReleaseWorkflowPatchRequestValidator()
        {
        }
    }

    public class RequirementWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<RequirementWorkflowPatchRequest>
    {
        public RequirementWorkflowPatchRequestValidator()
        {
        }
    }
    
    public class TestWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<TestWorkflowPatchRequest>
    {
        public TestWorkflowPatchRequestValidator()
        {
        }
    }
    
    public class TestSetWorkflowPatchRequestValidator : WorkflowPatchRequestValidator<TestSetWorkflowPatchRequest>
    {
        public TestSetWorkflowPatchRequestValidator()
        {
        }
    }
    #endregion
}
