/*
 * Defines AutoMapper maps between the domain Report and its table and view rows, storing IsPublic
 * as "Y" or "N" text and reading only an exact "Y" back as true.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ReportProfile : Profile
    {
        public ReportProfile()
        {
            CreateMap<ZALNETIA.Common.Domain.Report, TableReport>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic ? "Y" : "N"));

            // The user name, type sort order and the field, parameter, file and note counts are
            // ignored here, so a report loaded from the table keeps their default values.
            CreateMap<TableReport, ZALNETIA.Common.Domain.Report>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic == "Y"))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.RptTypeSortOrder, o => o.Ignore())
                .ForMember(d => d.NbrFields, o => o.Ignore())
                .ForMember(d => d.NbrParams, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore());

            CreateMap<ZALNETIA.Common.Domain.Report, ViewReport>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic ? "Y" : "N"));
            // Unlike the table map, nothing is ignored here, so members skipped there are matched
            // by name against the view.
            CreateMap<ViewReport, ZALNETIA.Common.Domain.Report>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic == "Y"));
        }
    }
}
