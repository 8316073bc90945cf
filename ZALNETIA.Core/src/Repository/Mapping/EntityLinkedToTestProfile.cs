/*
 * Registers two-way AutoMapper conversions between the linked-entity view row and its domain
 * model, pairing the differently named project and folder fields.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EntityLinkedToTestProfile : Profile
    {
        public EntityLinkedToTestProfile()
        {
            // A null FolderId from the view becomes 0 in the domain model, while the reverse map
            // copies FolderId by matching name.
            CreateMap<ViewEntityLinkedToTest, EntityLinkedToTest>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.FolderName, o => o.MapFrom(s => s.FullFolderName))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0));
            CreateMap<EntityLinkedToTest, ViewEntityLinkedToTest>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.FullFolderName, o => o.MapFrom(s => s.FolderName));
        }
    }
}
