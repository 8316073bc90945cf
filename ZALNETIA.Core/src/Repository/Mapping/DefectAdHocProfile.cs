/*
 * Registers AutoMapper maps in both directions between the ViewBugsAdHoc view row and the
 * DefectAdHoc domain object, renaming the project and creator columns and translating nullable
 * file and note counts.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class DefectAdHocProfile : Profile
    {
        public DefectAdHocProfile()
        {
            // Null counts read as 0. CustomValues and AllNotes are left unset by this map.
            CreateMap<ViewBugsAdHoc, DefectAdHoc>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.OpenedBy))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.AllNotes, o => o.Ignore());
            
            // Counts of 0 are written back as null, so a row read with null and written again
            // keeps null; for example, NbrFiles 0 maps to null and 3 stays 3.
            CreateMap<DefectAdHoc, ViewBugsAdHoc>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?)null : s.NbrFiles))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? (int?)null : s.NbrNotes))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.IntegrationKeys, o => o.Ignore())
                .ForMember(d => d.SynchedIds, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore());
        }
    }
}
