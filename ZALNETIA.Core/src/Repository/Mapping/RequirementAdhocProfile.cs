/*
 * Sets up two-way AutoMapper mappings between the ad hoc requirement entity and its
 * functional-spec view, renaming the project id and converting file and note counts between zero
 * and null.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class RequirementAdHocProfile : Profile
    {
        public RequirementAdHocProfile()
        {
            // Entity to view: a count of 0 becomes null (NbrFiles 0 maps to null, 3 maps to 3).
            // The ignored members keep their defaults and are not reported as unmapped by
            // configuration validation.
            CreateMap<RequirementAdHoc, ViewFunctionalSpecsAdHoc>()
               .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
               .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? null : (int?)s.NbrFiles))
               .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? null : (int?)s.NbrNotes))
               .ForMember(d => d.CustomValues, o => o.Ignore())
               .ForMember(d => d.IntegrationKeys, o => o.Ignore())
               .ForMember(d => d.SynchedIds, o => o.Ignore())
               .ForMember(d => d.FolderIsActive, o => o.Ignore())
               .ForMember(d => d.IsActive, o => o.Ignore())
               ;

            // View to entity: a null count becomes 0, so a zero count round-trips as 0 to null to
            // 0.
            CreateMap<ViewFunctionalSpecsAdHoc, RequirementAdHoc>()
               .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
               .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
               .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
               .ForMember(d => d.CustomValues, o => o.Ignore())
               .ForMember(d => d.AllNotes, o => o.Ignore())
               ;
        }
    }
}
