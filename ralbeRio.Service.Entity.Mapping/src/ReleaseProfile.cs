/*
 * Converts between the domain Release and the UI release request and response types by registering
 * five AutoMapper maps. Reading goes from the domain object to response types, narrowing hour
 * values to float?. Writing builds a new domain Release from a post or child-post request, turning
 * DateTime.MinValue dates and zero parent ids into null and defaulting IsActive to true. The patch
 * map instead overlays only the non-null request fields onto an existing Release. Members marked
 * Ignore are never filled from the source, and naming them explicitly keeps AutoMapper's
 * configuration validation from reporting them as unmapped.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.Release;
using System;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// The maps exist only once this profile is added to a MapperConfiguration; each CreateMap call
    /// below registers one source-to-destination pair.
    /// </summary>
    public class ReleaseProfile : Profile
    {
        /// <summary>
        /// Every map is declared here, and members not named in a ForMember call are matched by
        /// AutoMapper's same-name convention.
        /// </summary>
        public ReleaseProfile()
        {
            // Items is ignored, so the mapper leaves it at its default and whoever maps this
            // response must fill the list separately.
            CreateMap<ZALNETIA.Common.Domain.Release, ReleasesForLinkingResponse>().ForMember(d => d.Items, o => { o.Ignore(); });
            // The hour members are cast from the domain's decimal? to float?, which keeps about
            // seven significant digits, so 1234.5678901 comes out near 1234.568 while null stays
            // null. The string MapFrom overloads copy the two names as they are. Children and
            // LinkedItemId are ignored and keep their defaults, so the mapper never fills them.
            CreateMap<ZALNETIA.Common.Domain.Release, ReleaseResponseSingle>()
                .ForMember(d => d.ProjectedVarianceHrs, o => o.MapFrom(s => (float?)s.ProjectedVarianceHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => (float?)s.ActHrs))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => (float?)s.EstHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (float?)s.EstHrsRemaining))
                .ForMember(d => d.UserName, o => o.MapFrom<string>(s => s.UserName))
                .ForMember(d => d.OwnerName, o => o.MapFrom<string>(s => s.OwnerName))
                .ForMember(d => d.Children, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore());

            // Creates a new Release from a post request. A date equal to DateTime.MinValue is
            // stored as null, so an ActStart of MinValue becomes null and 2024-03-01 passes
            // through unchanged. A ParentId of 0 becomes null, meaning no parent, and 7 stays 7.
            // An IsActive of null becomes true. The identity, audit, display-name, count and
            // variance members are ignored and keep their defaults, so a request can never set
            // them.
            CreateMap<ReleasePostRequest, ZALNETIA.Common.Domain.Release>()
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => (decimal?)s.ActHrs))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => (decimal?)s.EstHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (decimal?)s.EstHrsRemaining))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : s.ActFinish))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : s.ActStart))
                .ForMember(d => d.EstStartDate, o => o.MapFrom(s => s.EstStartDate == DateTime.MinValue ? (DateTime?)null : s.EstStartDate))
                .ForMember(d => d.EstFinishDate, o => o.MapFrom(s => s.EstFinishDate == DateTime.MinValue ? (DateTime?)null : s.EstFinishDate))
                .ForMember(d => d.ParentId, o => o.MapFrom(s => s.ParentId == 0 ? (int?)null : s.ParentId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.FullReleaseName, o => o.Ignore())
                .ForMember(d => d.FullReleaseNameWithFolder, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.ParentName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.CreatedUserName, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.ParentSeqNum, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrProjectPlans, o => o.Ignore())
                .ForMember(d => d.NbrProjectPlanTasks, o => o.Ignore())
                .ForMember(d => d.NbrQuickTasks, o => o.Ignore())
                .ForMember(d => d.NbrRequirements, o => o.Ignore())
                .ForMember(d => d.NbrTestSets, o => o.Ignore())
                .ForMember(d => d.NbrTests, o => o.Ignore())
                .ForMember(d => d.NbrTestCases, o => o.Ignore())
                .ForMember(d => d.NbrDefects, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.ProjectedVarianceHrs, o => o.Ignore())
                .ForMember(d => d.ProjectedVariancePct, o => o.Ignore())
                .ForMember(d => d.NbrIterations, o => o.Ignore())
                .ForMember(d => d.NbrBuilds, o => o.Ignore())
                .ForMember(d => d.LinkNbr, o => o.Ignore())
                .ForMember(d => d.TestRunNbr, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;
            // Meant for mapping onto an existing Release, where each Condition skips the member
            // whenever the request value is null, so the stored value survives. For example, a
            // request carrying only Title changes Title alone. For the hour members the Condition
            // runs first and MapFrom then casts float? to decimal?. EstFinishDate and EstStartDate
            // take three paths: with null the release's current value is kept, with
            // DateTime.MinValue the date is cleared to null, and any other date replaces it.
            // SeqNum is conditional too. Computed and audit members are ignored as in the post
            // map. CustomValues is ignored here, and PatchCustomsToDomain from the Utils namespace
            // is chained on last.
            CreateMap<ReleasePatchRequest, ZALNETIA.Common.Domain.Release>()
                .ForMember(d => d.ActHrs, o => { o.Condition(r => r.ActHrs != null); o.MapFrom(s => (decimal?)s.ActHrs); })
                .ForMember(d => d.EstHrs, o => { o.Condition(r => r.EstHrs != null); o.MapFrom(s => (decimal?)s.EstHrs); })
                .ForMember(d => d.EstHrsRemaining, o => { o.Condition(r => r.EstHrsRemaining != null); o.MapFrom(s => (decimal?)s.EstHrsRemaining); })
                .ForMember(d => d.FolderId, o => o.Condition(r => r.FolderId != null))
                .ForMember(d => d.ActFinish, o => o.Condition(r => r.ActFinish != null))
                .ForMember(d => d.ActStart, o => o.Condition(r => r.ActStart != null))
                .ForMember(d => d.EstFinishDate, o => o.MapFrom((request, release) => request.EstFinishDate == null ? release.EstFinishDate : request.EstFinishDate == DateTime.MinValue ? (DateTime?)null : request.EstFinishDate))
                .ForMember(d => d.EstStartDate, o => o.MapFrom((request, release) => request.EstStartDate == null ? release.EstStartDate : request.EstStartDate == DateTime.MinValue ? (DateTime?)null : request.EstStartDate))
                .ForMember(d => d.ParentId, o => o.Condition(r => r.ParentId != null))
                .ForMember(d => d.OwnerUserId, o => o.Condition(r => r.OwnerUserId != null))
                .ForMember(d => d.AssigneeUserId, o => o.Condition(r => r.AssigneeUserId != null))
                .ForMember(d => d.IsActive, o => o.Condition(r => r.IsActive != null))
                .ForMember(d => d.ImportId, o => o.Condition(r => r.ImportId != null))
                .ForMember(d => d.PctComplete, o => o.Condition(r => r.PctComplete != null))
                .ForMember(d => d.IsAutoAdjustEstDates, o => o.Condition(r => r.IsAutoAdjustEstDates != null))
                .ForMember(d => d.Title, o => o.Condition(r => r.Title != null))
                .ForMember(d => d.Description, o => o.Condition(r => r.Description != null))
                .ForMember(d => d.ReleaseType, o => o.Condition(r => r.ReleaseType != null))
                .ForMember(d => d.StatusCode, o => o.Condition(r => r.StatusCode != null))
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.FullReleaseName, o => o.Ignore())
                .ForMember(d => d.FullReleaseNameWithFolder, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.ParentName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.CreatedUserName, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.ParentSeqNum, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrProjectPlans, o => o.Ignore())
                .ForMember(d => d.NbrProjectPlanTasks, o => o.Ignore())
                .ForMember(d => d.NbrQuickTasks, o => o.Ignore())
                .ForMember(d => d.NbrRequirements, o => o.Ignore())
                .ForMember(d => d.NbrTestSets, o => o.Ignore())
                .ForMember(d => d.NbrTests, o => o.Ignore())
                .ForMember(d => d.NbrTestCases, o => o.Ignore())
                .ForMember(d => d.NbrDefects, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.ProjectedVarianceHrs, o => o.Ignore())
                .ForMember(d => d.ProjectedVariancePct, o => o.Ignore())
                .ForMember(d => d.NbrIterations, o => o.Ignore())
                .ForMember(d => d.NbrBuilds, o => o.Ignore())
                .ForMember(d => d.LinkNbr, o => o.Ignore())
                .ForMember(d => d.TestRunNbr, o => o.Ignore())
                .ForMember(d => d.SeqNum, o => o.Condition(r => r.SeqNum != null))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .PatchCustomsToDomain()
                ;
            // Creates a new Release from a child-post request. The request's ParentReleaseId feeds
            // ParentId, with 0 becoming null. Unlike the post map, ProjectedVarianceHrs is copied
            // here and cast to decimal?. UserName is taken from UpdatedUserName. Dates equal to
            // DateTime.MinValue become null and a null IsActive becomes true, as in the post map.
            // Only CustomValues, OwnerName and FolderIsActive are ignored, so every other
            // destination member is filled by same-name matching wherever the request has a
            // matching member.
            CreateMap<ReleasePostChildRequest, ZALNETIA.Common.Domain.Release>()
                .ForMember(d => d.ProjectedVarianceHrs, o => o.MapFrom(s => (decimal?)s.ProjectedVarianceHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => (decimal?)s.ActHrs))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => (decimal?)s.EstHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (decimal?)s.EstHrsRemaining))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : s.ActFinish))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : s.ActStart))
                .ForMember(d => d.EstStartDate, o => o.MapFrom(s => s.EstStartDate == DateTime.MinValue ? (DateTime?)null : s.EstStartDate))
                .ForMember(d => d.EstFinishDate, o => o.MapFrom(s => s.EstFinishDate == DateTime.MinValue ? (DateTime?)null : s.EstFinishDate))
                .ForMember(d => d.ParentId, o => o.MapFrom(s => s.ParentReleaseId == 0 ? (int?)null : s.ParentReleaseId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.MapFrom(s => s.UpdatedUserName))
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                ;
        }

    }
}
