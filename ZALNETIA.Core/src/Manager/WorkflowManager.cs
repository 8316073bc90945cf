/*
 * Maintains workflow rows, each linking a status to a status it may move to, with an allowed flag,
 * an automatic assignee and an automatic follow-up status. CreateWorkflow builds the rows for one
 * status against the status lookup values stored as validations for the current entity or list
 * type and project, and adds the status to those lookups when it is new. UpdateWorkflow rewrites
 * every row that shares a given row's status and adds rows for newly named transitions. Both
 * methods read the context from the request and return the reloaded rows.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class WorkflowManager : ManagerDecoratorBase<Workflow, Int32>, IWorkflowManager
    {
        private readonly IValidationManager _validationManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILorbevelRequestContext _requestContext;

        public WorkflowManager(IManagerContract<Workflow, Int32> baseManager, IValidationManager validationManager,
            IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext requestContext)
            :
            base(baseManager)
        {
            _validationManager = validationManager;
            _globalSettingsProvider = globalSettingsProvider;
            _requestContext = requestContext;
        }

        /// <summary>
        /// This property has no setter and is not assigned here, so it stays null.
        /// </summary>
        protected override Expression<Func<Workflow, Boolean>> Filter
        {
            get;
        }

        public IEnumerable<Workflow> CreateWorkflow(string status, string[] transitions, 
            int? autoAssignee, string autoStatus)
        {
            var appCode = _globalSettingsProvider.AppCode;
            var ec = _requestContext.EntityCode;
            var projectId = _requestContext.ProjId;
            var listType = _requestContext.ListTypeCode;
            // List entities keep their statuses under a validation type chosen per project and
            // list type, and other entities use a validation type derived from the entity code.
            var listStatusValidationCode = ec == EntityCode.List ? _validationManager.GetStatusCodeValidationCodeForList(projectId, listType) : 
                ValidationHelper.GetStatusCodeValidationCode(ec);
            if (string.IsNullOrWhiteSpace(listStatusValidationCode))
            {
                throw new Exception($"Unable to get a validation code for StatusCode of entity '{(ec == EntityCode.List ? listType: ec.ToString())}'.");
            }

            // These rows are loaded before any row is added, so the loop can skip transitions that
            // already exist for this status.
            var existingStatusWorkflows = GetCollection(x => x.Status == status).ToList();
            var listStatus = _validationManager.GetCollectionNoLock(x =>
                    x.ValidationType == listStatusValidationCode && x.ProjectId == projectId && x.AppCode == appCode)
                .OrderBy(x => x.SortOrder)
                .ThenBy(x => x.Code)
                .ToList();
            
            // The status is matched without regard to case. When it is absent, it is appended to
            // the existing codes and the lookup values are rewritten, with firstOrder true when
            // every current sort order is zero, which includes the case where there are no values
            // yet.
            if (!listStatus.Any(x=> string.Equals(x.Code,status, StringComparison.CurrentCultureIgnoreCase)))
            {
                var existingValidationCodes = listStatus.Select(x => x.Code).ToList();
                existingValidationCodes.Add(status);
                var firstOrder = listStatus.All(x => x.SortOrder == 0);
                _validationManager.AddOrUpdateLookUps(listStatusValidationCode, projectId, string.Empty, appCode);
                _validationManager.AddOrUpdateLookUpValues(listStatusValidationCode,projectId, appCode, existingValidationCodes,firstOrder);
            }
            // listStatus was read before the lookup update, so a newly added status is not
            // iterated. Example: lookups Open and Closed, status Review and transitions ["closed"]
            // give Review→Open not allowed and Review→Closed allowed.
            foreach (var validation in listStatus)
            {
                if(string.Equals(validation.Code, status, StringComparison.CurrentCultureIgnoreCase ))
                    continue;
                if (existingStatusWorkflows.Any(x => string.Equals(x.Status, status, StringComparison.CurrentCultureIgnoreCase) && 
                                                     string.Equals(x.StatusTransition, validation.Code, StringComparison.CurrentCultureIgnoreCase)))
                    continue;
                
                // IsAllowed is true only when the transitions list names this code, ignoring case,
                // and a null autoAssignee is stored as 0.
                var workflow =
                    new Workflow
                    {
                        Status = status,
                        StatusTransition = validation.Code,
                        IsAllowed = transitions != null && transitions.Any(x=> string.Equals(x , validation.Code, StringComparison.CurrentCultureIgnoreCase)),
                        AssigneeUserId = autoAssignee ?? 0,
                        StatusTemporalTransition = autoStatus
                    };
                
                Add(workflow);
            }
            return GetCollection(x => x.Status == status);
        }
        
        public IEnumerable<Workflow> UpdateWorkflow(int id, string[] transitions, int? autoAssignee, string autoStatus)
        {
            var appCode = _globalSettingsProvider.AppCode;
            var ec = _requestContext.EntityCode;
            var projectId = _requestContext.ProjId;
            var listType = _requestContext.ListTypeCode;
            // All rows with the same Status as this row are treated as one workflow and are
            // updated together.
            var baseWorkflow = Get(id);
            var workflowsOfStatus = GetCollection(x=>x.Status==baseWorkflow.Status).ToList();
            
            // When there is nothing to change, the current rows are returned without any write.
            if(transitions == null && autoAssignee == null && autoStatus == null)
                return workflowsOfStatus;
            
            if (transitions!= null && transitions.Any())
            {
                var workflowsToAdd = transitions.Where(x=> workflowsOfStatus.All(w=> !string.Equals(w.StatusTransition , x, StringComparison.CurrentCultureIgnoreCase))).ToArray();
                if(workflowsToAdd.Any()){
                    var listStatusValidationCode = ec == EntityCode.List ? _validationManager.GetStatusCodeValidationCodeForList(projectId, listType) : 
                        ValidationHelper.GetStatusCodeValidationCode(ec);
                    var listStatus = _validationManager.GetCollectionNoLock(x =>
                            x.ValidationType == listStatusValidationCode && x.ProjectId == projectId && x.AppCode == appCode)
                        .ToList();
                    foreach (var nonExistentTransition in workflowsToAdd)
                    {
                        // Names that are not a status lookup value for this entity and project are
                        // skipped, and a match keeps the stored casing of the code.
                        var existingStatus = listStatus.FirstOrDefault(x =>
                            string.Equals(x.Code, nonExistentTransition, StringComparison.CurrentCultureIgnoreCase));
                        if (existingStatus != null)
                        {
                            // A new row starts allowed and takes the base row's assignee and
                            // automatic status unless new values were passed.
                            var workflow =
                                new Workflow
                                {
                                    Status = baseWorkflow.Status,
                                    StatusTransition = existingStatus.Code,
                                    IsAllowed = true,
                                    AssigneeUserId = autoAssignee ?? baseWorkflow.AssigneeUserId,
                                    StatusTemporalTransition = autoStatus ?? baseWorkflow.StatusTemporalTransition
                                };

                            Add(workflow);
                        }
                    }
                }
            }

            // Only rows that existed before this call are revisited here. A non-null transitions
            // array resets every IsAllowed, so an empty array disallows them all. Example: rows
            // Open→Closed (allowed) and Open→Review with transitions ["Review"] leave Closed
            // disallowed and Review allowed.
            foreach (var workflow in workflowsOfStatus)
            {
                if (transitions != null)
                {
                    workflow.IsAllowed = transitions.Any(x=> string.Equals(x , workflow.StatusTransition, StringComparison.CurrentCultureIgnoreCase));
                }

                if (autoAssignee != null)
                {
                    workflow.AssigneeUserId = autoAssignee.Value;
                }

                if (autoStatus != null)
                {
                    workflow.StatusTemporalTransition = autoStatus;
                }
                
                Update(workflow);
            }
            
            return GetCollection(x => x.Status == baseWorkflow.Status);
        }
    }
}
