/*
 * Maps project plans to and from the view entity, renaming the project id and owner members and
 * turning the active and auto-adjust-burndown flags between booleans and "Y"/"N" strings.
 */
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Common.Domain;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ProjectPlanProfile : Profile
    {
        public ProjectPlanProfile()
        {
            // Both flags become "Y" for true and "N" for false, and OwnerName is stored in the
            // view's OwnerUserName.
            CreateMap<ProjectPlan, ViewProjectPlan>()
               .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
               .ForMember(d => d.IsAutoAdjustBurndown, o => o.MapFrom(s => s.IsAutoAdjustBurndown ? "Y" : "N"))
               .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
               .ForMember(d => d.OwnerUserName, o => o.MapFrom(s => s.OwnerName));

            // Only an exact "Y" reads as true, and CustomValues is ignored, so it keeps the plan's
            // default after mapping.
            CreateMap<ViewProjectPlan, ProjectPlan>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.IsAutoAdjustBurndown, o => o.MapFrom(s => s.IsAutoAdjustBurndown == "Y"))
                .ForMember(d => d.OwnerName, o => o.MapFrom(s => s.OwnerUserName))
                .ForMember(d=>d.CustomValues,o=>o.Ignore());
        }
    }
}
