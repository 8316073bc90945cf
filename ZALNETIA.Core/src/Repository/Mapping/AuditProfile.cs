/*
 * Defines AutoMapper maps between the domain Audit type and three database shapes in both
 * directions: the TableAudit table and the ViewAudit and ViewAuditsNew views. Every read renames
 * ProjId to ProjectId, leaves Id and Description unset and computes IsRTE from Title. Writing to
 * the table also shortens long text fields, while writing to either view only renames the project
 * key. Other members rely on AutoMapper's same-name matching.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class AuditProfile : Profile
    {
        public AuditProfile()
        {
            // UserName is ignored only in this table map; the view maps below do not ignore it.
            // IsRTE is true only when Title exactly equals one of the five listed note titles, and
            // the comparison is case-sensitive, so "added note" yields false.
            CreateMap<Entity.DbModels.TableAudit, Common.Domain.Audit>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.Description, o => o.Ignore())
                .ForMember(d => d.IsRTE, o => o.MapFrom(s => s.Title == "Updated Note" || s.Title == "Updated Notes" || s.Title == "Updated Latest Note" || s.Title == "Added Note" || s.Title == "Deleted Note"))
                .ForMember(d => d.Id, o => o.Ignore());

            // Title keeps at most its first 400 characters and EntityCode at most 100. NewValue
            // and OldValue pass through unchanged when null or empty and otherwise keep at most
            // 1,000, so a 1,500-character NewValue is stored as its first 1,000 characters.
            // FormatVersion is not set by this map.
            CreateMap<Common.Domain.Audit, Entity.DbModels.TableAudit>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.EntityCode.Length <= 100 ? s.EntityCode : s.EntityCode.Substring(0, 100)))
                .ForMember(d => d.NewValue, o => o.MapFrom(s => string.IsNullOrEmpty(s.NewValue) ? s.NewValue : s.NewValue.Length <= 1000 ? s.NewValue : s.NewValue.Substring(0, 1000)))
                .ForMember(d => d.OldValue, o => o.MapFrom(s => string.IsNullOrEmpty(s.OldValue) ? s.OldValue : s.OldValue.Length <= 1000 ? s.OldValue : s.OldValue.Substring(0, 1000)))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title.Length <= 400 ? s.Title : s.Title.Substring(0, 400)))
                .ForMember(d => d.FormatVersion, o => o.Ignore());

            CreateMap<Entity.DbModels.ViewAudit, Common.Domain.Audit>()
               .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
               .ForMember(d => d.Description, o => o.Ignore())
               .ForMember(d => d.IsRTE, o => o.MapFrom(s => s.Title == "Updated Note" || s.Title == "Updated Notes" || s.Title == "Updated Latest Note" || s.Title == "Added Note" || s.Title == "Deleted Note"))
               .ForMember(d => d.Id, o => o.Ignore());

            // Unlike the table map, writes to this view and to ViewAuditsNew only rename ProjectId
            // and shorten no text.
            CreateMap<Common.Domain.Audit, Entity.DbModels.ViewAudit>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));

            CreateMap<Entity.DbModels.ViewAuditsNew, Common.Domain.Audit>()
                  .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                  .ForMember(d => d.Description, o => o.Ignore())
                  .ForMember(d => d.IsRTE, o => o.MapFrom(s => s.Title == "Updated Note" || s.Title == "Updated Notes" || s.Title == "Updated Latest Note" || s.Title == "Added Note" || s.Title == "Deleted Note"))
                  .ForMember(d => d.Id, o => o.Ignore());

            CreateMap<Common.Domain.Audit, Entity.DbModels.ViewAuditsNew>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));

        }
    }
}
