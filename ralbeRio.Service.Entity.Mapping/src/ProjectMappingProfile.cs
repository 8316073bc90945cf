/*
 * Registers an AutoMapper profile that maps Connect onto InstancesByIdProjectMappingResponse,
 * copying same-named members and leaving three members unmapped.
 */
using AutoMapper;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping;
using ralbeRio.Service.Entity.UI.ProjectPlan;

using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;

namespace ralbeRio.Service.Entity.Mapping {
    public class ProjectMappingProfile : Profile {
        public ProjectMappingProfile()
        {
            // Ignored members keep their default values after mapping, and configuration
            // validation does not report them as unmapped.
            CreateMap<Connect, InstancesByIdProjectMappingResponse>()
                .ForMember(d => d.InternalProjectId, o => o.Ignore())
                .ForMember(d => d.ExternalProjectId, o => o.Ignore())
                .ForMember(d => d.Entities, o => o.Ignore());
        }
    }
}
