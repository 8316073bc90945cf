using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Requirements;

namespace AlmeVia.Service.Entity.Mapping
{
    public partial class RequirementProfile : Profile
    {
        public RequirementProfile()
        {
            // Domain to API response. StatusCode goes to Status; Description and the other
            // members are matched by name.
            CreateMap<Requirement, ResponseSingleRequirement>()
               .ForMember(nameof(ResponseSingleRequirement.Title), opt => opt.MapFrom(x => x.Title))
               .ForMember(nameof(ResponseSingleRequirement.Id), opt => opt.MapFrom(x => x.Id))
               .ForMember(nameof(ResponseSingleRequirement.Status), opt => opt.MapFrom(x => x.StatusCode))
               .ForMember(nameof(ResponseSingleRequirement.Active), opt => opt.MapFrom(x => x.IsActive))
               .ForMember(nameof(ResponseSingleRequirement.OpenedBy), opt => opt.MapFrom(x => x.CreateUserId))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(ResponseSingleRequirement.RequirementTypeId), opt => opt.MapFrom(x => x.Type))
#endif
               .ForMember(nameof(ResponseSingleRequirement.CustomFields), opt => opt.MapFrom(x => x.CustomFields))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(ResponseSingleRequirement.CategoryId), opt => opt.MapFrom(x => x.Category))
               .ForMember(nameof(ResponseSingleRequirement.PriorityId), opt => opt.MapFrom(x => x.Priority))
               .ForMember(nameof(ResponseSingleRequirement.ComplexityId), opt => opt.MapFrom(x => x.Complexity))
               .ForMember(nameof(ResponseSingleRequirement.SeverityId), opt => opt.MapFrom(x => x.Severity))
               .ForMember(nameof(ResponseSingleRequirement.ReleaseId), opt => opt.MapFrom(x => x.Release))
               .ForMember(nameof(ResponseSingleRequirement.SubProjectId), opt => opt.MapFrom(x => x.SubProject))
               .ForMember(nameof(ResponseSingleRequirement.ModuleId), opt => opt.MapFrom(x => x.Module))
               .ForMember(nameof(ResponseSingleRequirement.RespondsToRequirements), opt => opt.MapFrom(x => x.RespondsToRequirements))
               .ForMember(nameof(ResponseSingleRequirement.SubmitterId), opt => opt.MapFrom(x => x.Submitter.Id))
               .ForMember(nameof(ResponseSingleRequirement.AssignedGroupId), opt => opt.MapFrom(x => x.AssignedGroup.Id))
               .ForMember(nameof(ResponseSingleRequirement.AssignedUserId), opt => opt.MapFrom(x => x.AssignedUser.Id))
               .ForMember(nameof(ResponseSingleRequirement.HistoryStamp), opt => opt.MapFrom(x => x.HistoryStamp))
               .ForMember(nameof(ResponseSingleRequirement.TesterId), opt => opt.MapFrom(x => x.Tester.Id))
               .ForMember(nameof(ResponseSingleRequirement.Created), opt => opt.MapFrom(x => x.Created))
               .ForMember(nameof(ResponseSingleRequirement.Updated), opt => opt.MapFrom(x => x.Updated))
               .ForMember(nameof(ResponseSingleRequirement.Environment), opt => opt.MapFrom(x => x.Environment))
               .ForMember(nameof(ResponseSingleRequirement.Planned), opt => opt.MapFrom(x => x.Planned))
               .ForMember(nameof(ResponseSingleRequirement.AssignedRelease), opt => opt.MapFrom(x => x.AssignedRelease))
               .ForMember(nameof(ResponseSingleRequirement.Baseline), opt => opt.MapFrom(x => x.Baseline))
               .ForMember(nameof(ResponseSingleRequirement.External), opt => opt.MapFrom(x => x.External));
#else
               ;
#endif

            // Reverse of the response map, used to rebuild a Requirement from the API shape.
            CreateMap<ResponseSingleRequirement, Requirement>()
               .ForMember(nameof(Requirement.Title), opt => opt.MapFrom(x => x.Title))
               .ForMember(nameof(Requirement.Description), opt => opt.MapFrom(x => x.Description))
               .ForMember(nameof(Requirement.StatusCode), opt => opt.MapFrom(x => x.Status))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(Requirement.Type), opt => opt.MapFrom(x => x.RequirementTypeId))
#endif
               .ForMember(nameof(Requirement.CustomFields), opt => opt.MapFrom(x => x.CustomFields))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(Requirement.Category), opt => opt.MapFrom(x => x.CategoryId))
#endif
               .ForMember(nameof(Requirement.Id), opt => opt.MapFrom(x => x.Id))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(Requirement.Priority), opt => opt.MapFrom(x => x.PriorityId))
               .ForMember(nameof(Requirement.Complexity), opt => opt.MapFrom(x => x.ComplexityId))
               .ForMember(nameof(Requirement.Severity), opt => opt.MapFrom(x => x.SeverityId))
               .ForMember(nameof(Requirement.Release), opt => opt.MapFrom(x => x.ReleaseId))
               .ForMember(nameof(Requirement.SubProject), opt => opt.MapFrom(x => x.SubProjectId))
               .ForMember(nameof(Requirement.Module), opt => opt.MapFrom(x => x.ModuleId))
               .ForMember(nameof(Requirement.RespondsToRequirements), opt => opt.MapFrom(x => x.RespondsToRequirements))
               .ForPath(x => x.Submitter.Id, opt => opt.MapFrom(x => x.SubmitterId))
               .ForPath(x => x.AssignedGroup.Id, opt => opt.MapFrom(x => x.AssignedGroupId))
               .ForPath(x => x.AssignedUser.Id, opt => opt.MapFrom(x => x.AssignedUserId))
               .ForPath(x => x.HistoryStamp, opt => opt.MapFrom(x => x.HistoryStamp))
               .ForPath(x => x.Tester.Id, opt => opt.MapFrom(x => x.TesterId))
               .ForPath(x => x.Created, opt => opt.MapFrom(x => x.Created))
               .ForPath(x => x.Updated, opt => opt.MapFrom(x => x.Updated))
               .ForPath(x => x.Environment, opt => opt.MapFrom(x => x.Environment))
               .ForPath(x => x.Planned, opt => opt.MapFrom(x => x.Planned))
               .ForPath(x => x.AssignedRelease, opt => opt.MapFrom(x => x.AssignedRelease))
               .ForPath(x => x.Baseline, opt => opt.MapFrom(x => x.Baseline))
               .ForPath(x => x.External, opt => opt.MapFrom(x => x.External));
#else
               ;
#endif

            // Create request: the same field set as the put map but without Id, so the new
            // Requirement's Id is left at its default and assigned elsewhere. HistoryStamp,
            // Created and Updated are also absent, so a client cannot set them on create.
            CreateMap<RequestRequirementPost, Requirement>()
                .ForMember(nameof(Requirement.Title), opt => opt.MapFrom(x => x.Title))
                .ForMember(nameof(Requirement.Description), opt => opt.MapFrom(x => x.Description))
                .ForMember(nameof(Requirement.StatusCode), opt => opt.MapFrom(x => x.Status))
                .ForMember(nameof(Requirement.IsActive), opt => opt.MapFrom(x => x.Active))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
                .ForMember(nameof(Requirement.Type), opt => opt.MapFrom(x => x.RequirementTypeId))
#endif
                .ForMember(nameof(Requirement.CustomFields), opt => opt.Ignore()) // the values travel through DtoMapperBase into CustomValues
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
                .ForMember(nameof(Requirement.Category), opt => opt.MapFrom(x => x.CategoryId))
                .ForMember(nameof(Requirement.Priority), opt => opt.MapFrom(x => x.PriorityId))
                .ForMember(nameof(Requirement.Complexity), opt => opt.MapFrom(x => x.ComplexityId))
                .ForMember(nameof(Requirement.Severity), opt => opt.MapFrom(x => x.SeverityId))
                .ForMember(nameof(Requirement.Release), opt => opt.MapFrom(x => x.ReleaseId))
                .ForMember(nameof(Requirement.SubProject), opt => opt.MapFrom(x => x.SubProjectId))
                .ForMember(nameof(Requirement.Module), opt => opt.MapFrom(x => x.ModuleId))
                .ForMember(nameof(Requirement.RespondsToRequirements), opt => opt.MapFrom(x => x.RespondsToRequirements))
                .ForPath(x => x.Submitter.Id, opt => opt.MapFrom(x => x.SubmitterId))
                .ForPath(x => x.AssignedGroup.Id, opt => opt.MapFrom(x => x.AssignedGroupId))
                .ForPath(x => x.AssignedUser.Id, opt => opt.MapFrom(x => x.AssignedUserId))
                .ForPath(x => x.Tester.Id, opt => opt.MapFrom(x => x.TesterId))
                .ForPath(x => x.Environment, opt => opt.MapFrom(x => x.Environment))
                .ForPath(x => x.Planned, opt => opt.MapFrom(x => x.Planned))
                .ForPath(x => x.AssignedRelease, opt => opt.MapFrom(x => x.AssignedRelease))
                .ForPath(x => x.Baseline, opt => opt.MapFrom(x => x.Baseline))
                .ForPath(x => x.External, opt => opt.MapFrom(x => x.External));
#else
                ;
#endif

            // Full replace: Id is taken from the request body, and every listed member is written
            // even when null, so omitted values clear the destination. HistoryStamp, Created and
            // Updated are not mapped, so the request cannot change them.
            CreateMap<RequestRequirementPut, Requirement>()
               .ForMember(nameof(Requirement.Title), opt => opt.MapFrom(x => x.Title))
               .ForMember(nameof(Requirement.Description), opt => opt.MapFrom(x => x.Description))
               .ForMember(nameof(Requirement.StatusCode), opt => opt.MapFrom(x => x.Status))
               .ForMember(nameof(Requirement.IsActive), opt => opt.MapFrom(x => x.Active))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(Requirement.Type), opt => opt.MapFrom(x => x.RequirementTypeId))
#endif
               .ForMember(nameof(Requirement.CustomFields), opt => opt.Ignore()) // the values travel through DtoMapperBase into CustomValues
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(Requirement.Category), opt => opt.MapFrom(x => x.CategoryId))
#endif
               .ForMember(nameof(Requirement.Id), opt => opt.MapFrom(x => x.Id))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
               .ForMember(nameof(Requirement.Priority), opt => opt.MapFrom(x => x.PriorityId))
               .ForMember(nameof(Requirement.Complexity), opt => opt.MapFrom(x => x.ComplexityId))
               .ForMember(nameof(Requirement.Severity), opt => opt.MapFrom(x => x.SeverityId))
               .ForMember(nameof(Requirement.Release), opt => opt.MapFrom(x => x.ReleaseId))
               .ForMember(nameof(Requirement.SubProject), opt => opt.MapFrom(x => x.SubProjectId))
               .ForMember(nameof(Requirement.Module), opt => opt.MapFrom(x => x.ModuleId))
               .ForMember(nameof(Requirement.RespondsToRequirements), opt => opt.MapFrom(x => x.RespondsToRequirements))
               .ForPath(x => x.Submitter.Id, opt => opt.MapFrom(x => x.SubmitterId))
               .ForPath(x => x.AssignedGroup.Id, opt => opt.MapFrom(x => x.AssignedGroupId))
               .ForPath(x => x.AssignedUser.Id, opt => opt.MapFrom(x => x.AssignedUserId))
               .ForPath(x => x.Tester.Id, opt => opt.MapFrom(x => x.TesterId))
               .ForPath(x => x.Environment, opt => opt.MapFrom(x => x.Environment))
               .ForPath(x => x.Planned, opt => opt.MapFrom(x => x.Planned))
               .ForPath(x => x.AssignedRelease, opt => opt.MapFrom(x => x.AssignedRelease))
               .ForPath(x => x.Baseline, opt => opt.MapFrom(x => x.Baseline))
               .ForPath(x => x.External, opt => opt.MapFrom(x => x.External));
#else
               ;
#endif

            // Patch map: the Condition on every member skips any source value that is null, so
            // only values the client supplied overwrite the destination. Use it with Map(source,
            // existingRequirement); mapping to a new Requirement would leave unsupplied fields at
            // their defaults. Because the test is null, a patch cannot clear a field by sending
            // null, and non-nullable source members (which are never null) are always applied.
            CreateMap<RequestRequirementPatch, Requirement>()
                .ForMember(nameof(Requirement.Title), opt => opt.MapFrom(x => x.Title))
                .ForMember(nameof(Requirement.Description), opt => opt.MapFrom(x => x.Description))
                .ForMember(nameof(Requirement.StatusCode), opt => opt.MapFrom(x => x.Status))
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
                .ForMember(nameof(Requirement.Type), opt => opt.MapFrom(x => x.RequirementTypeId))
#endif
                .ForMember(nameof(Requirement.CustomFields), opt => opt.Ignore()) // the values travel through DtoMapperBase into CustomValues
#if OTHER_VERSION // members of another version that neither the domain Requirement nor the AlmeVia.Service.Entity requirement DTOs have
                .ForMember(nameof(Requirement.Category), opt => opt.MapFrom(x => x.CategoryId))
                .ForMember(nameof(Requirement.Priority), opt => opt.MapFrom(x => x.PriorityId))
                .ForMember(nameof(Requirement.Complexity), opt => opt.MapFrom(x => x.ComplexityId))
                .ForMember(nameof(Requirement.Severity), opt => opt.MapFrom(x => x.SeverityId))
                .ForMember(nameof(Requirement.Release), opt => opt.MapFrom(x => x.ReleaseId))
                .ForMember(nameof(Requirement.SubProject), opt => opt.MapFrom(x => x.SubProjectId))
                .ForMember(nameof(Requirement.Module), opt => opt.MapFrom(x => x.ModuleId))
                .ForMember(nameof(Requirement.RespondsToRequirements), opt => opt.MapFrom(x => x.RespondsToRequirements))
                .ForPath(x => x.Submitter.Id, opt => opt.MapFrom(x => x.SubmitterId))
                .ForPath(x => x.AssignedGroup.Id, opt => opt.MapFrom(x => x.AssignedGroupId))
                .ForPath(x => x.AssignedUser.Id, opt => opt.MapFrom(x => x.AssignedUserId))
                .ForPath(x => x.Tester.Id, opt => opt.MapFrom(x => x.TesterId))
                .ForPath(x => x.Environment, opt => opt.MapFrom(x => x.Environment))
                .ForPath(x => x.Planned, opt => opt.MapFrom(x => x.Planned))
                .ForPath(x => x.AssignedRelease, opt => opt.MapFrom(x => x.AssignedRelease))
                .ForPath(x => x.Baseline, opt => opt.MapFrom(x => x.Baseline))
                .ForPath(x => x.External, opt => opt.MapFrom(x => x.External))
#endif
                .ForAllMembers(opts => opts.Condition(((x, y, z) => z != null)));
        }
    }
}
