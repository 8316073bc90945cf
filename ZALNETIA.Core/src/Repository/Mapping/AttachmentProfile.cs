/*
 * Converts attachment records between the domain FileAttachment and three database shapes: the
 * ViewAttachment view, the live attachment table and the deleted-attachments table. Each shape
 * gets a pair of maps, one in each direction, built once in the constructor. Reading from the
 * database turns nullable ids into 0, "Y" flags into booleans and, for the view, a missing date
 * into DateTime.MinValue. Writing back reverses these sentinels to null or "Y"/"N". Members the
 * database lacks, such as Step, AllowDelete and AllowEdit, are ignored so validation of the
 * configuration passes.
 */
namespace ZALNETIA.Core.Repository.Mapping
{
    using AutoMapper;
    using Entity.DbModels;
    using ZALNETIA.Common.Domain;
    using static Entity.DbModels.TableAttachmentsDeleted;
    using Attachment = Entity.DbModels.TableAttachment;

    public class AttachmentProfile : Profile
    {        
        public AttachmentProfile()
        {
            // Maps a view row to the domain object. A null ProjId or DeptId becomes 0, and only
            // "Y" counts as internal-only.
            CreateMap<ViewAttachment, FileAttachment>()
                .ForMember(d => d.LinkName, o => 
                {
                    // LinkName is set only when the stored and zipped names match. For example,
                    // FileName "a.pdf" with FileNameZipped "a.pdf" yields LinkName "a.pdf". With
                    // "a.zip" the member is skipped and keeps its default.
                    o.Condition(s => s.FileName == s.FileNameZipped);
                    o.MapFrom(s => s.FileName);
                })
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))                
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly == "Y"))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? System.DateTime.MinValue))
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore());

            // Writing back, a non-blank LinkName takes the FileName column, otherwise FileName is
            // used. A ProjectId or DeptId of 0 and a MinValue date are stored as null, undoing the
            // read-side defaults.
            CreateMap<FileAttachment, ViewAttachment>()
                .ForMember(d => d.FileName, o => o.MapFrom(s => string.IsNullOrWhiteSpace(s.LinkName) ? s.FileName : s.LinkName))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? null : (int?)s.ProjectId))
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId == 0 ? null : (int?)s.DeptId))
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly ? "Y" : "N"))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == System.DateTime.MinValue ? null : (System.DateTime?)s.DateCreated));

            // Same read rules as the view map. UserName and ActionId are also ignored here.
            CreateMap<TableAttachmentsDeleted, FileAttachment>()
               .ForMember(d => d.LinkName, o =>
               {
                   o.Condition(s => s.FileName == s.FileNameZipped);
                   o.MapFrom(s => s.FileName);
               })
               .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
               .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))
               .ForMember(d => d.UserName, o => o.Ignore())
               .ForMember(d => d.ActionId, o => o.Ignore())
               .ForMember(d => d.Step, o => o.Ignore())
               .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly == "Y"))
               .ForMember(d => d.AllowDelete, o => o.Ignore())
               .ForMember(d => d.AllowEdit, o => o.Ignore());

            // A ProjectId of 0 is stored as null, while DeptId is cast and written as its value,
            // so 0 stays 0.
            CreateMap<FileAttachment, TableAttachmentsDeleted>()
                .ForMember(d => d.FileName, o => o.MapFrom(s => string.IsNullOrWhiteSpace(s.LinkName) ? s.FileName : s.LinkName))
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly ? "Y" : "N"))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?)null : s.ProjectId))
                .ForMember(d => d.DeptId, o => o.MapFrom(s => (int?)s.DeptId))
                .ForMember(d => d.FormatVersion, o => o.Ignore());

            // Live-table read map, matching the deleted-table rules, including the LinkName
            // condition.
            CreateMap<Attachment, FileAttachment>()
                .ForMember(d => d.LinkName, o =>
                {
                    o.Condition(s => s.FileName == s.FileNameZipped);
                    o.MapFrom(s => s.FileName);
                })
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly == "Y"))
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore());

            // Write map for the live table. Here both ProjectId and DeptId of 0 become null.
            // FormatVersion is left for other code to set.
            CreateMap<FileAttachment, Attachment>()
                .ForMember(d => d.FileName, o => o.MapFrom(s => string.IsNullOrWhiteSpace(s.LinkName) ? s.FileName : s.LinkName))
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly ? "Y" : "N"))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?)null : s.ProjectId))
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId == 0 ? (int?)null : s.DeptId))
                .ForMember(d => d.FormatVersion, o => o.Ignore());
        }
    }
}
