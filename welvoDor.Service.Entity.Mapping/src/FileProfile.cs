/*
 * Sets up AutoMapper maps in both directions between the domain FileAttachment and the data-object
 * Attachment, renaming the id and project members by hand because their names differ.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.Mapping
{
    public class FileProfile : Profile
    {
        public FileProfile()
        {
            CreateMap<FileAttachment, Attachment>()
                .ForMember(d => d.AttachmentId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));

            // When mapping back to FileAttachment, the members listed below as ignored get no
            // value from Attachment and keep whatever the destination already holds.
            CreateMap<Attachment, FileAttachment>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.AttachmentId))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.LinkName, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.StorageId, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
            ;
        }
    }
}
