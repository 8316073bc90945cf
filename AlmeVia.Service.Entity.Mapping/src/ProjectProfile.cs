/*
 * Registers AutoMapper maps in both directions between the domain Project and
 * ResponseProjectSingle, copying members that share a name.
 */
using AutoMapper;
using AlmeVia.Service.Entity.Projects;

namespace AlmeVia.Service.Entity.Mapping
{
    public class ProjectProfile : Profile
    {
        public ProjectProfile()
        {
            CreateMap<ZALNETIA.Common.Domain.Project, ResponseProjectSingle>();
            CreateMap<ResponseProjectSingle, ZALNETIA.Common.Domain.Project>();
        }
    }
}
