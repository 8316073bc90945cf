/*
 * Maps a connector Connect to an instance connect list item, renaming Id to ConnectId and
 * ProjectId to InternalProjectId.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Integration.Instances.ById.Connects;
using ZALNETIA.Common.Domain.Connector;

namespace ralbeRio.Service.Entity.Mapping {
    public class ConnectProfile : Profile {
        public ConnectProfile() {
            // Both names are ignored, so this map leaves them unset; remaining members are matched
            // by name.
            CreateMap<Connect, InstancesByIdConnectsGetAllResponseItem>()
                .ForMember(d => d.ConnectId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.InternalProjectId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.InternalProjectName, o => o.Ignore())
                .ForMember(d => d.ExternalIssueTypeName, o => o.Ignore());
        }

    }

}
