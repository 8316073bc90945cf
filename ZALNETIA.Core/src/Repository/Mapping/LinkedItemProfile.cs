/*
 * Defines AutoMapper mappings that convert linked items between the domain type and the database
 * view and table records. They rename project and link-end fields and turn the text active flag
 * into a bool and back.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class LinkedItemProfile : Profile
    {
        public LinkedItemProfile()
        {
            // IsActive is true only for exactly "Y"; "N", null, lowercase "y" or any other text
            // gives false.
            CreateMap<ViewLinkedItem, LinkedItem>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore());

            // Writes "Y" for true and "N" for false, so a round trip through the view keeps the
            // flag.
            CreateMap<LinkedItem, ViewLinkedItem>()
              .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
              .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"));

            // The table stores a link as two ends: end 1 becomes the item itself and end 2 the
            // linked item. The ignored display and user fields keep their default values.
            CreateMap<TableTraceabilityLink, LinkedItem>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.EntityCode1))
                .ForMember(d => d.FKId, o => o.MapFrom(s => s.FKId1))
                .ForMember(d => d.LinkedEntityCode, o => o.MapFrom(s => s.EntityCode2))
                .ForMember(d => d.LinkedFkId, o => o.MapFrom(s => s.FKId2))
                .ForMember(d => d.Status, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.IsActive, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.OwnerUserId, o => o.Ignore())
                .ForMember(d => d.LinkedOwnerUserId, o => o.Ignore())
                .ForMember(d => d.AssigneeUserId, o => o.Ignore())
                .ForMember(d => d.LinkedAssigneeUserId, o => o.Ignore());

            // Members not listed here are still copied by matching names.
            CreateMap<LinkedItem, TableTraceabilityLink>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.EntityCode1, o => o.MapFrom(s => s.EntityCode))
                .ForMember(d => d.FKId1, o => o.MapFrom(s => s.FKId))
                .ForMember(d => d.EntityCode2, o => o.MapFrom(s => s.LinkedEntityCode))
                .ForMember(d => d.FKId2, o => o.MapFrom(s => s.LinkedFkId));

            // Id is ignored, so it keeps its default value rather than taking one from the view.
            CreateMap<ViewLinkedItemsWithInfo, LinkedItemWithInfo>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId));
        }
    }
}
