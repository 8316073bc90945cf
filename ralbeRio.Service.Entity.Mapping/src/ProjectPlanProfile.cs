/*
 * Defines AutoMapper maps from ProjectPlan to two response types, copying same-named members by
 * convention.
 */
using AutoMapper;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.ProjectPlan;

using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping {
    public class ProjectPlanProfile : Profile {
        public ProjectPlanProfile()
        {
            // Title is filled from ProjPlanName; other members copy by matching name.
            CreateMap<ProjectPlan, ElementsForLinkingResponse>()
                .ForMember(d => d.Title, o => o.MapFrom(s => s.ProjPlanName));

            // LinkedItemId stays at its default after this map.
            CreateMap<ProjectPlan, ProjectPlanResponseSingle>()
                .ForMember(d => d.LinkedItemId, o => o.Ignore());
        }
    }
}
