/*
 * During a bulk edit, sets each entity's AssigneeUserId from the project workflow entry for its
 * new status. Workflows for the entity code and project are loaded once. Every positive assignee
 * Id they name is loaded as a person in a single query. For defects, persons named by the
 * FunctionalArea validations are added too. A positive workflow assignee applies only if that
 * person was loaded. Negative values pick other sources, and 0 leaves the entity untouched. The
 * entities in newEntities are changed in place, and the same list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Pre
{
    using Common = ZALNETIA.Common;

    public class SetAssigneeByStatus<TEntity>: IBizPreBulkRule<TEntity> where TEntity : class, IEntity, Common.Domain.Interface.IHasAssignee, Common.Domain.Interface.IHasStatusCode, IIdentifiableEntity<int>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IWorkflowManager _workflowManager;
        private readonly IPersonManager _personManager;
        private readonly IValidationManager _validationManager;

        public SetAssigneeByStatus(ILorbevelRequestContext requestContext, IWorkflowManager workflowManager, IPersonManager personManager, IValidationManager validationManager)
        {
            this._requestContext = requestContext;
            this._workflowManager = workflowManager;
            this._personManager = personManager;
            this._validationManager = validationManager;
        }
        
        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            //return entity as-is if  the bulk isn't an edit bulk action;
            if (this._requestContext.BulkAction != BulkAction.Edit)
            {
                return newEntities;
            }
            
            // Nothing changes unless both lists are non-empty and have equal counts. For example,
            // 3 new entities and 2 old ones return the input as is.
            if (newEntities == null || !newEntities.Any() || oldEntities == null || !oldEntities.Any() ||
                newEntities.Count != oldEntities.Count)
            {
                return newEntities;
            }

            var entityCode = EntityExtension.GetEntityCode<TEntity>().ToString();
            var projectId = this._requestContext.ProjId;
            var workflowList = this._workflowManager.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == this._requestContext.ProjId).ToList();
            // Only positive Ids are real persons to load. Negative values are handled as special
            // cases in the loop below.
            var assigneeIds = workflowList.Where(x=>x.AssigneeUserId>0).Select(x => x.AssigneeUserId).Distinct().ToArray();
            var assigneePersonList = this._personManager.GetCollection(x => assigneeIds.Contains(x.Id)).ToList();

            List<Common.Domain.Validation> functionalAreaValidations = null;
            
            // Functional area data is loaded only for Defect. For other types,
            // functionalAreaValidations stays null.
            if (typeof(TEntity) == typeof(Common.Domain.Defect))
            {
                functionalAreaValidations = this._validationManager.GetCollection(x =>
                    x.ValidationType == "FunctionalArea" && x.ProjectId == projectId).ToList();

                if (functionalAreaValidations.Any())
                {
                    var personIds = new List<int>();
                    
                    foreach(var item in functionalAreaValidations)
                    {
                        // Grouping1 is read as a person Id, and values that do not parse are
                        // skipped.
                        if (Int32.TryParse(item.Grouping1, out var i))
                        {
                            personIds.Add(i);
                        }
                    }
                    
                    var idsArray = personIds.ToArray();

                    // These persons join the same list, so one lookup below serves both workflow
                    // and functional area assignees.
                    assigneePersonList.AddRange(this._personManager.GetCollection(x =>idsArray.Contains(x.Id)));
                }
            }
            
            foreach (var newEntity in newEntities)
            {
                // Old entities are matched by Id rather than by position. With no match,
                // oldStatusCode is null and the entity is skipped.
                var oldEntity = oldEntities.FirstOrDefault(x => x.Id == newEntity.Id);
                var newStatusCode = newEntity.StatusCode;
                var oldStatusCode = oldEntity?.StatusCode;
                // Both status codes only need to be non-blank. They are not compared, so the
                // assignee is reapplied even when the status did not change.
                if (!string.IsNullOrWhiteSpace(newStatusCode) && !string.IsNullOrWhiteSpace(oldStatusCode))
                {
                    // The first workflow entry for the status wins.
                    var newStatusWorkflow = workflowList.FirstOrDefault(x => x.Status == newStatusCode);

                    if (newStatusWorkflow != null && newStatusWorkflow.AssigneeUserId != 0)
                    {
                        if (newStatusWorkflow.AssigneeUserId > 0)
                        {
                            var person = assigneePersonList.FirstOrDefault(x => x.Id == newStatusWorkflow.AssigneeUserId);
                            // If the person was not loaded, the current assignee is kept.
                            if (person != null)
                            {
                                newEntity.AssigneeUserId = person.Id;
                            }
                        }
                        else if (newStatusWorkflow.AssigneeUserId == -1)//Nobody
                        {
                            newEntity.AssigneeUserId = 0;
                        }
                        else if (newStatusWorkflow.AssigneeUserId == -3)//Current Distribution user
                        {
                            // The old entity is non-null here because its status code was
                            // non-blank.
                            var hasOwner = (Common.Domain.Interface.IHasOwner)oldEntity;
                            newEntity.AssigneeUserId = hasOwner?.OwnerUserId ?? 0;
                        }
                        else if (newStatusWorkflow.AssigneeUserId == -4)//Last Updated By
                        {
                            newEntity.AssigneeUserId = _requestContext.UserId;
                        }
                        else if (newStatusWorkflow.AssigneeUserId == -2 && newEntity is Common.Domain.Defect)
                        {
                            var defectEntity = newEntity as Common.Domain.Defect;
                            if (string.IsNullOrWhiteSpace(defectEntity.FunctionalAreaCode))
                            {
                                newEntity.AssigneeUserId = 0;
                                continue;
                            }
                            
                            // Grouping1 is compared as text with the person Id. For example, a
                            // Grouping1 of "42" matches person 42. If either the validation or the
                            // person is missing, the assignee stays unchanged.
                            var fVal = functionalAreaValidations?.FirstOrDefault(x => x.Code == defectEntity.FunctionalAreaCode);
                            var faPerson = assigneePersonList.FirstOrDefault(x => x.Id.ToString() == fVal?.Grouping1);

                            if (fVal != null && faPerson != null)
                            {
                                newEntity.AssigneeUserId = faPerson.Id;
                            }
                        }
                    }
                }
            }

            return newEntities;
        }
    }
}
