/*
 * Registers AutoMapper maps in both directions between TraceabilityLink and LinkedItem, renaming
 * the link and project identifiers.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.Mapping
{
    public class TraceabilityLinkProfile : Profile
    {
        public TraceabilityLinkProfile()
        {
            // Only Id and ProjectId get explicit sources; the ignored user and permission members
            // are left untouched by this map and are not reported as unmapped when the
            // configuration is validated.
            CreateMap<TraceabilityLink, LinkedItem>()
                .ForMember(x => x.Id, o => o.MapFrom(s => s.LinkId))
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(x => x.IsActive, o => o.Ignore())
                .ForMember(x => x.UpdateUserId, o => o.Ignore())
                .ForMember(x => x.UserName, o => o.Ignore())
                .ForMember(x => x.OwnerUserId, o => o.Ignore())
                .ForMember(x => x.LinkedOwnerUserId, o => o.Ignore())
                .ForMember(x => x.AssigneeUserId, o => o.Ignore())
                .ForMember(x => x.LinkedAssigneeUserId, o => o.Ignore())
                .ForMember(x => x.AllowEdit, o => o.Ignore())
                .ForMember(x => x.AllowDelete, o => o.Ignore());

            // The reverse map needs only the two renames; AutoMapper fills the remaining
            // destination members by matching names.
            CreateMap<LinkedItem, TraceabilityLink>()
                .ForMember(x => x.LinkId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId));
        }
    }
}
