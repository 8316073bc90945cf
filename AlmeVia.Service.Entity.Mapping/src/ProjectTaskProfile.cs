using AutoMapper;
using Domain = ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Common;
using System.Collections.Generic;
using System.Linq;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// Holds every mapping between the task request and response types and the domain task: create,
    /// full replace, partial update, and single-task response. AutoMapper picks the profile up
    /// through its parameterless constructor.
    /// </summary>
    public class ProjectTaskProfile : Profile
    {
        /// <summary>
        /// All maps are registered here once, when the mapper configuration is built. They are not
        /// rebuilt per request.
        /// </summary>
        public ProjectTaskProfile()
        {
            // Maps a create request onto a new domain task. Members not listed here are still
            // filled by AutoMapper's same-name convention when a source property with
            // that name exists.
            CreateMap<ProjectTask.RequestProjectTaskPost, Domain.ProjectTask>()
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.ParentId))
#endif
                            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Title))
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                            .ForMember(dest => dest.AccountingReference, opt => opt.MapFrom(src => src.AccountingReference))
                            .ForMember(dest => dest.ActualEnd, opt => opt.MapFrom(src => src.ActualEnd))
                            .ForMember(dest => dest.ActualStart, opt => opt.MapFrom(src => src.ActualStart))
                            .ForMember(dest => dest.BaselineEnd, opt => opt.MapFrom(src => src.BaselineEnd))
                            .ForMember(dest => dest.BaselineStart, opt => opt.MapFrom(src => src.BaselineStart))
                            .ForMember(dest => dest.Billable, opt => opt.MapFrom(src => src.Billable))
                            .ForMember(dest => dest.BillableRate, opt => opt.MapFrom(src => src.BillableRate))
                            .ForMember(dest => dest.WbsCode, opt => opt.MapFrom(src => src.WbsCode))
                            .ForMember(dest => dest.CompletedPercentage, opt => opt.MapFrom(src => src.CompletedPercentage))
                            .ForMember(dest => dest.ConstraintDescription, opt => opt.MapFrom(src => src.ConstraintDescription))
                            .ForMember(dest => dest.ConstraintDate, opt => opt.MapFrom(src => src.ConstraintDate))
                            .ForMember(dest => dest.Cost, opt => opt.MapFrom(src => src.Cost))
                            .ForMember(dest => dest.EffortLoggedMinutes, opt => opt.MapFrom(src => src.EffortLoggedMinutes))
                            .ForMember(dest => dest.EstimatedAdditionalEffortMinutes, opt => opt.MapFrom(src => src.EstimatedAdditionalEffortMinutes))
                            .ForMember(dest => dest.EstimatedEffortMinutes, opt => opt.MapFrom(src => src.EstimatedEffortMinutes))
                            .ForMember(dest => dest.EstimatedOriginalEffortMinutes, opt => opt.MapFrom(src => src.EstimatedOriginalEffortMinutes))
                            .ForMember(dest => dest.ExpenseCost, opt => opt.MapFrom(src => src.ExpenseCost))
#endif
                            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.Description))
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                            .ForMember(dest => dest.IconEmoji, opt => opt.MapFrom(src => src.IconEmoji))
                            .ForMember(dest => dest.Note, opt => opt.MapFrom(src => src.Note))
                            .ForMember(dest => dest.CompletedPercentageBehaviorId, opt => opt.MapFrom(src => (ProjectTask.CompletedPercentageBehaviorEnum?)src.CompletedPercentageBehaviorId))
                            .ForMember(dest => dest.IndentLevel, opt => opt.MapFrom(src => src.IndentLevel))
                            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.ParentId))
                            .ForMember(dest => dest.IsSummaryTask, opt => opt.MapFrom(src => src.IsSummaryTask))
                            .ForMember(dest => dest.OrderIndex, opt => opt.MapFrom(src => src.OrderIndex))
                            .ForMember(dest => dest.Pinned, opt => opt.MapFrom(src => src.Pinned))
                            .ForMember(dest => dest.Pinned, opt => opt.MapFrom(src => src.Pinned))
                            .ForMember(dest => dest.ScheduleConsistencyStatusId, opt => opt.MapFrom(src => (ProjectTask.ScheduleConsistencyStatusIdEnum?)src.ScheduleConsistencyStatusId))
                            .ForMember(dest => dest.ScheduleConsistencyProblemId, opt => opt.MapFrom(src => (ProjectTask.ScheduleConsistencyProblemsAsBitFlagsEnum?)src.ScheduleConsistencyProblemId))
                            .ForMember(dest => dest.TaskTypeId, opt => opt.MapFrom(src => (ProjectTask.TaskTypeIdEnum?)src.TaskTypeId))
                            .ForMember(dest => dest.ScheduleModeId, opt => opt.MapFrom(src => (ProjectTask.ScheduleModeIdEnum?)src.ScheduleModeId))
                            .ForMember(dest => dest.AssignedUserIds, opt => opt.MapFrom(src => src.AssignedUserIds))
                            .ForMember(dest => dest.AssignedUserIds, opt => opt.MapFrom(src => src.AssignedUserIds))
                            .ForMember(dest => dest.AssignedUsers, opt => opt.MapFrom(src => src.AssignedUsers))
                            .ForMember(dest => dest.ClientCustomFields, opt => opt.MapFrom(src => src.ClientCustomFields))
                            .ForMember(dest => dest.ClientTaskDefinitionCostCategoryId, opt => opt.MapFrom(src => src.ClientTaskDefinitionCostCategoryId))
                            .ForMember(dest => dest.ClientTaskDefinitions, opt => opt.MapFrom(src => src.ClientTaskDefinitions))
                            .ForMember(dest => dest.ClientTaskDefinitionSequenceId, opt => opt.MapFrom(src => src.ClientTaskDefinitionSequenceId))
                            .ForMember(dest => dest.ClientTaskDefinitionType, opt => opt.MapFrom(src => src.ClientTaskDefinitionType))
                            .ForMember(dest => dest.ClientTaskDefinitionWellKnownTasks, opt => opt.MapFrom(src => src.ClientTaskDefinitionWellKnownTasks))
                            .ForMember(dest => dest.CreatedBy, opt => opt.MapFrom(src => src.CreatedBy))
                            .ForMember(dest => dest.Dependencies, opt => opt.MapFrom(src => src.Dependencies))
                            .ForMember(dest => dest.IsClosed, opt => opt.MapFrom(src => src.IsClosed))
                            .ForMember(dest => dest.IsFixedEffort, opt => opt.MapFrom(src => src.IsFixedEffort))
                            .ForMember(dest => dest.Owner, opt => opt.MapFrom(src => src.Owner))
                            .ForMember(dest => dest.PlannedDuration, opt => opt.MapFrom(src => src.PlannedDuration))
                            .ForMember(dest => dest.PluginData, opt => opt.MapFrom(src => src.PluginData))
                            .ForMember(dest => dest.ScheduleBack, opt => opt.MapFrom(src => src.ScheduleBack))
                            .ForMember(dest => dest.CountOriginal, opt => opt.MapFrom(src => src.CountOriginal));
#else
                            ;
#endif

            // A full replace copies every listed member as sent, nulls included. A member the
            // client leaves out therefore overwrites the stored value with null or its default,
            // unlike the patch map below. The member list mirrors the create map so that both
            // requests fill the same fields. A member added to one of them should be added to the
            // other as well, and to the patch map.
            CreateMap<ProjectTask.RequestProjectTaskPut, Domain.ProjectTask>()
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                                        .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.ParentId))
#endif
                                        .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Title))
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                                        .ForMember(dest => dest.AccountingReference, opt => opt.MapFrom(src => src.AccountingReference))
                                        .ForMember(dest => dest.ActualEnd, opt => opt.MapFrom(src => src.ActualEnd))
                                        .ForMember(dest => dest.ActualStart, opt => opt.MapFrom(src => src.ActualStart))
                                        .ForMember(dest => dest.BaselineEnd, opt => opt.MapFrom(src => src.BaselineEnd))
                                        .ForMember(dest => dest.BaselineStart, opt => opt.MapFrom(src => src.BaselineStart))
                                        .ForMember(dest => dest.Billable, opt => opt.MapFrom(src => src.Billable))
                                        .ForMember(dest => dest.BillableRate, opt => opt.MapFrom(src => src.BillableRate))
                                        .ForMember(dest => dest.WbsCode, opt => opt.MapFrom(src => src.WbsCode))
                                        .ForMember(dest => dest.CompletedPercentage, opt => opt.MapFrom(src => src.CompletedPercentage))
                                        .ForMember(dest => dest.ConstraintDescription, opt => opt.MapFrom(src => src.ConstraintDescription))
                                        .ForMember(dest => dest.ConstraintDate, opt => opt.MapFrom(src => src.ConstraintDate))
                                        .ForMember(dest => dest.Cost, opt => opt.MapFrom(src => src.Cost))
                                        .ForMember(dest => dest.EffortLoggedMinutes, opt => opt.MapFrom(src => src.EffortLoggedMinutes))
                                        .ForMember(dest => dest.EstimatedAdditionalEffortMinutes, opt => opt.MapFrom(src => src.EstimatedAdditionalEffortMinutes))
                                        .ForMember(dest => dest.EstimatedEffortMinutes, opt => opt.MapFrom(src => src.EstimatedEffortMinutes))
                                        .ForMember(dest => dest.EstimatedOriginalEffortMinutes, opt => opt.MapFrom(src => src.EstimatedOriginalEffortMinutes))
                                        .ForMember(dest => dest.ExpenseCost, opt => opt.MapFrom(src => src.ExpenseCost))
#endif
                                        .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.Description))
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                                        .ForMember(dest => dest.IconEmoji, opt => opt.MapFrom(src => src.IconEmoji))
                                        .ForMember(dest => dest.Note, opt => opt.MapFrom(src => src.Note))
                                        .ForMember(dest => dest.CompletedPercentageBehaviorId, opt => opt.MapFrom(src => (ProjectTask.CompletedPercentageBehaviorEnum?)src.CompletedPercentageBehaviorId))
                                        .ForMember(dest => dest.IndentLevel, opt => opt.MapFrom(src => src.IndentLevel))
                                        .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.ParentId))
                                        .ForMember(dest => dest.IsSummaryTask, opt => opt.MapFrom(src => src.IsSummaryTask))
                                        .ForMember(dest => dest.OrderIndex, opt => opt.MapFrom(src => src.OrderIndex))
                                        .ForMember(dest => dest.Pinned, opt => opt.MapFrom(src => src.Pinned))
                                        .ForMember(dest => dest.Pinned, opt => opt.MapFrom(src => src.Pinned))
                                        .ForMember(dest => dest.ScheduleConsistencyStatusId, opt => opt.MapFrom(src => (ProjectTask.ScheduleConsistencyStatusIdEnum?)src.ScheduleConsistencyStatusId))
                                        .ForMember(dest => dest.ScheduleConsistencyProblemId, opt => opt.MapFrom(src => (ProjectTask.ScheduleConsistencyProblemsAsBitFlagsEnum?)src.ScheduleConsistencyProblemId))
                                        .ForMember(dest => dest.TaskTypeId, opt => opt.MapFrom(src => (ProjectTask.TaskTypeIdEnum?)src.TaskTypeId))
                                        .ForMember(dest => dest.ScheduleModeId, opt => opt.MapFrom(src => (ProjectTask.ScheduleModeIdEnum?)src.ScheduleModeId))
                                        .ForMember(dest => dest.AssignedUserIds, opt => opt.MapFrom(src => src.AssignedUserIds))
                                        .ForMember(dest => dest.AssignedUserIds, opt => opt.MapFrom(src => src.AssignedUserIds))
                                        .ForMember(dest => dest.AssignedUsers, opt => opt.MapFrom(src => src.AssignedUsers))
                                        .ForMember(dest => dest.ClientCustomFields, opt => opt.MapFrom(src => src.ClientCustomFields))
                                        .ForMember(dest => dest.ClientTaskDefinitionCostCategoryId, opt => opt.MapFrom(src => src.ClientTaskDefinitionCostCategoryId))
                                        .ForMember(dest => dest.ClientTaskDefinitions, opt => opt.MapFrom(src => src.ClientTaskDefinitions))
                                        .ForMember(dest => dest.ClientTaskDefinitionSequenceId, opt => opt.MapFrom(src => src.ClientTaskDefinitionSequenceId))
                                        .ForMember(dest => dest.ClientTaskDefinitionType, opt => opt.MapFrom(src => src.ClientTaskDefinitionType))
                                        .ForMember(dest => dest.ClientTaskDefinitionWellKnownTasks, opt => opt.MapFrom(src => src.ClientTaskDefinitionWellKnownTasks))
                                        .ForMember(dest => dest.CreatedBy, opt => opt.MapFrom(src => src.CreatedBy))
                                        .ForMember(dest => dest.Dependencies, opt => opt.MapFrom(src => src.Dependencies))
                                        .ForMember(dest => dest.IsClosed, opt => opt.MapFrom(src => src.IsClosed))
                                        .ForMember(dest => dest.IsFixedEffort, opt => opt.MapFrom(src => src.IsFixedEffort))
                                        .ForMember(dest => dest.Owner, opt => opt.MapFrom(src => src.Owner))
                                        .ForMember(dest => dest.PlannedDuration, opt => opt.MapFrom(src => src.PlannedDuration))
                                        .ForMember(dest => dest.PluginData, opt => opt.MapFrom(src => src.PluginData))
                                        .ForMember(dest => dest.ScheduleBack, opt => opt.MapFrom(src => src.ScheduleBack))
                                        .ForMember(dest => dest.CountOriginal, opt => opt.MapFrom(src => src.CountOriginal));
#else
                                        ;
#endif

            // A partial update applies only the members the request sent (not null, or their
            // *HasValue flag for the values that cannot be null). Members
            // skipped this way keep whatever the destination object already holds, so this map
            // must run against the stored task loaded first, as in Map(request, existingTask).
            // Mapping into a fresh object would leave every unsent member at its default. Because
            // null means "not sent", a patch can never clear a field back to null; that takes a
            // full replace. The conditions only gate the copy: no MapFrom is given, so the value
            // itself comes from AutoMapper's same-name matching. Renaming a property on either
            // side without a matching MapFrom stops the value from being copied even when it was
            // sent.
            CreateMap<ProjectTask.RequestProjectTaskPatch, Domain.ProjectTask>()
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                                        .ForMember(dest => dest.ParentId, opt => opt.Condition(src => src.ParentId != null))
#endif
                                        .ForMember(dest => dest.Title, opt => opt.Condition(src => src.Title != null))
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                                        .ForMember(dest => dest.AccountingReference, opt => opt.Condition(src => src.AccountingReference != null))
                                        .ForMember(dest => dest.ActualEnd, opt => opt.Condition(src => src.ActualEnd != null))
                                        .ForMember(dest => dest.ActualStart, opt => opt.Condition(src => src.ActualStart != null))
                                        .ForMember(dest => dest.BaselineEnd, opt => opt.Condition(src => src.BaselineEnd != null))
                                        .ForMember(dest => dest.BaselineStart, opt => opt.Condition(src => src.BaselineStart != null))
                                        .ForMember(dest => dest.Billable, opt => opt.Condition(src => src.Billable != null))
                                        .ForMember(dest => dest.BillableRate, opt => opt.Condition(src => src.BillableRate != null))
                                        .ForMember(dest => dest.WbsCode, opt => opt.Condition(src => src.WbsCode != null))
                                        .ForMember(dest => dest.CompletedPercentage, opt => opt.Condition(src => src.CompletedPercentage != null))
                                        .ForMember(dest => dest.ConstraintDescription, opt => opt.Condition(src => src.ConstraintDescription != null))
                                        .ForMember(dest => dest.ConstraintDate, opt => opt.Condition(src => src.ConstraintDate != null))
                                        .ForMember(dest => dest.Cost, opt => opt.Condition(src => src.Cost != null))
                                        .ForMember(dest => dest.EffortLoggedMinutes, opt => opt.Condition(src => src.EffortLoggedMinutes != null))
                                        .ForMember(dest => dest.EstimatedAdditionalEffortMinutes, opt => opt.Condition(src => src.EstimatedAdditionalEffortMinutes != null))
                                        .ForMember(dest => dest.EstimatedEffortMinutes, opt => opt.Condition(src => src.EstimatedEffortMinutes != null))
                                        .ForMember(dest => dest.EstimatedOriginalEffortMinutes, opt => opt.Condition(src => src.EstimatedOriginalEffortMinutes != null))
                                        .ForMember(dest => dest.ExpenseCost, opt => opt.Condition(src => src.ExpenseCost != null))
#endif
                                        .ForMember(dest => dest.Description, opt => opt.Condition(src => src.Description != null))
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                                        .ForMember(dest => dest.IconEmoji, opt => opt.Condition(src => src.IconEmoji != null))
                                        .ForMember(dest => dest.Note, opt => opt.Condition(src => src.Note != null))
                                        .ForMember(dest => dest.CompletedPercentageBehaviorId, opt => opt.Condition(src => src.CompletedPercentageBehaviorId != null))
                                        .ForMember(dest => dest.IndentLevel, opt => opt.Condition(src => src.IndentLevel != null))
                                        .ForMember(dest => dest.ParentId, opt => opt.Condition(src => src.ParentId != null))
                                        .ForMember(dest => dest.IsSummaryTask, opt => opt.Condition(src => src.IsSummaryTask != null))
                                        .ForMember(dest => dest.OrderIndex, opt => opt.Condition(src => src.OrderIndex != null))
                                        .ForMember(dest => dest.Pinned, opt => opt.Condition(src => src.Pinned != null))
                                        .ForMember(dest => dest.Pinned, opt => opt.Condition(src => src.Pinned != null))
                                        .ForMember(dest => dest.ScheduleConsistencyStatusId, opt => opt.Condition(src => src.ScheduleConsistencyStatusId != null))
                                        .ForMember(dest => dest.ScheduleConsistencyProblemId, opt => opt.Condition(src => src.ScheduleConsistencyProblemId != null))
                                        .ForMember(dest => dest.TaskTypeId, opt => opt.Condition(src => src.TaskTypeId != null))
                                        .ForMember(dest => dest.ScheduleModeId, opt => opt.Condition(src => src.ScheduleModeId != null))
                                        .ForMember(dest => dest.AssignedUserIds, opt => opt.Condition(src => src.AssignedUserIds != null))
                                        .ForMember(dest => dest.AssignedUserIds, opt => opt.Condition(src => src.AssignedUserIds != null))
                                        .ForMember(dest => dest.AssignedUsers, opt => opt.Condition(src => src.AssignedUsers != null))
                                        .ForMember(dest => dest.ClientCustomFields, opt => opt.Condition(src => src.ClientCustomFields != null))
                                        .ForMember(dest => dest.ClientTaskDefinitionCostCategoryId, opt => opt.Condition(src => src.ClientTaskDefinitionCostCategoryId != null))
                                        .ForMember(dest => dest.ClientTaskDefinitions, opt => opt.Condition(src => src.ClientTaskDefinitions != null))
                                        .ForMember(dest => dest.ClientTaskDefinitionSequenceId, opt => opt.Condition(src => src.ClientTaskDefinitionSequenceId != null))
                                        .ForMember(dest => dest.ClientTaskDefinitionType, opt => opt.Condition(src => src.ClientTaskDefinitionType != null))
                                        .ForMember(dest => dest.ClientTaskDefinitionWellKnownTasks, opt => opt.Condition(src => src.ClientTaskDefinitionWellKnownTasks != null))
                                        .ForMember(dest => dest.CreatedBy, opt => opt.Condition(src => src.CreatedBy != null))
                                        .ForMember(dest => dest.Dependencies, opt => opt.Condition(src => src.Dependencies != null))
                                        .ForMember(dest => dest.IsClosed, opt => opt.Condition(src => src.IsClosed != null))
                                        .ForMember(dest => dest.IsFixedEffort, opt => opt.Condition(src => src.IsFixedEffort != null))
                                        .ForMember(dest => dest.Owner, opt => opt.Condition(src => src.Owner != null))
                                        .ForMember(dest => dest.PlannedDuration, opt => opt.Condition(src => src.PlannedDuration != null))
                                        .ForMember(dest => dest.PluginData, opt => opt.Condition(src => src.PluginData != null))
                                        .ForMember(dest => dest.ScheduleBack, opt => opt.Condition(src => src.ScheduleBack != null))
                                        .ForMember(dest => dest.CountOriginal, opt => opt.Condition(src => src.CountOriginal != null))
                                        .ForMember(dest => dest.ParentId, opt => opt.Condition(src => src.ParentId != null))
#endif
                                        .ForMember(dest => dest.ActFinish, opt => opt.Condition(src => src.ActFinishHasValue))
                                        .ForMember(dest => dest.ActHrs, opt => opt.Condition(src => src.ActHrsHasValue))
                                        .ForMember(dest => dest.ActStart, opt => opt.Condition(src => src.ActStartHasValue))
                                        .ForMember(dest => dest.ActualCost, opt => opt.Condition(src => src.ActualCostHasValue))
                                        .ForMember(dest => dest.ActualHrs, opt => opt.Condition(src => src.ActualHrsHasValue))
                                        .ForMember(dest => dest.AssigneeUserId, opt => opt.Condition(src => src.AssigneeUserIdHasValue))
                                        .ForMember(dest => dest.EstCost, opt => opt.Condition(src => src.EstCostHasValue))
                                        .ForMember(dest => dest.EstFinish, opt => opt.Condition(src => src.EstFinishHasValue))
                                        .ForMember(dest => dest.EstHrs, opt => opt.Condition(src => src.EstHrsHasValue))
                                        .ForMember(dest => dest.EstHrsRemaining, opt => opt.Condition(src => src.EstHrsRemainingHasValue))
                                        .ForMember(dest => dest.EstStart, opt => opt.Condition(src => src.EstStartHasValue))
                                        .ForMember(dest => dest.FolderId, opt => opt.Condition(src => src.FolderIdHasValue))
                                        .ForMember(dest => dest.Grouping, opt => opt.Condition(src => src.GroupingHasValue))
                                        .ForMember(dest => dest.ImportId, opt => opt.Condition(src => src.ImportIdHasValue))
                                        .ForMember(dest => dest.Keywords, opt => opt.Condition(src => src.KeywordsHasValue))
                                        .ForMember(dest => dest.OriginalId, opt => opt.Condition(src => src.OriginalIdHasValue))
                                        .ForMember(dest => dest.OwnerUserId, opt => opt.Condition(src => src.OwnerUserIdHasValue))
                                        .ForMember(dest => dest.PctComplete, opt => opt.Condition(src => src.PctCompleteHasValue))
                                        .ForMember(dest => dest.PriorityCode, opt => opt.Condition(src => src.PriorityCodeHasValue))
                                        .ForMember(dest => dest.RequestedBy, opt => opt.Condition(src => src.RequestedByHasValue))
                                        .ForMember(dest => dest.SortOrder, opt => opt.Condition(src => src.SortOrderHasValue))
                                        .ForMember(dest => dest.StatusCode, opt => opt.Condition(src => src.StatusCodeHasValue))
                                        .ForMember(dest => dest.SubGrouping, opt => opt.Condition(src => src.SubGroupingHasValue))
                                        .ForMember(dest => dest.Title, opt => opt.Condition(src => src.Title != null));

            // Builds the response for a single task. Every member is matched by name and copied
            // as is; custom fields and permissions are filled by the DTO mapper.
            CreateMap<Domain.ProjectTask, ProjectTask.ResponseSingleProjectTask>()
#if OTHER_VERSION // members of another version that neither the domain ProjectTask nor the AlmeVia.Service.Entity agile-task DTOs have
                            .ForMember(dest => dest.ClientCustomFields, opt => opt.ConvertUsing(new MakeWebClientCustomFieldRealClientCustomFieldConverter(), src => src.ClientCustomFields))
                            .ForMember(dest => dest.Permissions, opt => opt.ConvertUsing(new MakeFacadedPermissionsInsteadOfDomainPermissions(), src => src.Permissions));
#else
                            ;
#endif
        }

#if OTHER_VERSION // converters of the members above from another version: ClientCustomField and the topic permissions exist in neither the domain nor the AlmeVia.Service.Entity DTOs
        /// <summary>
        /// Turns domain custom-field records into the response custom-field shape, one output item
        /// per input item, in the same order. AutoMapper uses this converter only for the
        /// ClientCustomFields member of the response map.
        /// </summary>
        private class MakeWebClientCustomFieldRealClientCustomFieldConverter : IValueConverter<IEnumerable<ZALNETIA.Common.Domain.ClientCustomField>, IEnumerable<CustomField>>
        {
            /// <summary>
            /// Returns null when the source collection is null.
            /// </summary>
            public IEnumerable<CustomField> Convert(IEnumerable<ZALNETIA.Common.Domain.ClientCustomField> sourceMember, ResolutionContext context)
            {
                // The null-conditional operator makes a null source list come back as null rather
                // than as an empty sequence, so callers and serializers must accept a null
                // ClientCustomFields. Select is lazy: the result is not a materialized list, and
                // every enumeration runs the projection again and builds new CustomField objects.
                // Code that enumerates twice or compares instances should call ToList first. Both
                // CustomFieldDefinitionID and CustomFieldMetaID are taken from the same source
                // CustomFieldMetaID, so the two outgoing ids always hold equal values.
                return sourceMember?.Select(singleClientCustomField => new CustomField
                {
                    ID = singleClientCustomField.ID,
                    Value = singleClientCustomField.Value,
                    CustomFieldDefinitionID = singleClientCustomField.CustomFieldMetaID,
                    ClientCustomFieldID = singleClientCustomField.ClientCustomFieldID,
                    ClientCustomFieldMetaID = singleClientCustomField.ClientCustomFieldMetaID,
                    ClientID = singleClientCustomField.ClientID,
                    CustomFieldMetaID = singleClientCustomField.CustomFieldMetaID,
                });
            }
        }

        /// <summary>
        /// Copies the domain permission flags into the response permissions type, so the domain
        /// type is never exposed directly in a response.
        /// </summary>
        private class MakeFacadedPermissionsInsteadOfDomainPermissions : IValueConverter<ZALNETIA.Common.Domain.Permissions, Permissions>
        {
            /// <summary>
            /// A new Permissions object is created on each call, so changes to the returned object
            /// do not reach the domain object.
            /// </summary>
            public Permissions Convert(ZALNETIA.Common.Domain.Permissions sourceMember, ResolutionContext context)
            {
                // Each of the eleven flags is copied one-to-one into a new response object built
                // on every call. A flag added to the domain permissions but not listed here is not
                // copied and stays at its default, false, in the response. Clients would then see
                // the permission as denied even when it is granted.
                return new Permissions
                {
                    CanAbortTopic = sourceMember.CanAbortTopic,
                    CanAddCommentTopic = sourceMember.CanAddCommentTopic,
                    CanExportTopic = sourceMember.CanExportTopic,
                    CanRemoveTopic = sourceMember.CanRemoveTopic,
                    CanTagTopic = sourceMember.CanTagTopic,
                    CanTakeTopic = sourceMember.CanTakeTopic,
                    CanUpdateMetaInfoTopic = sourceMember.CanUpdateMetaInfoTopic,
                    CanUpdateAttributesTopic = sourceMember.CanUpdateAttributesTopic,
                    CanUpdateSpatialReferenceTopic = sourceMember.CanUpdateSpatialReferenceTopic,
                    CanUpdateCoordinatesTopic = sourceMember.CanUpdateCoordinatesTopic,
                    CanViewTopic = sourceMember.CanViewTopic,
                };
            }
        }
#endif
    }
}
