/*
 * Maps entity last-update records both ways between the table model and the domain object. Members
 * match by name except the project identifier, which is ProjId in the table and ProjectId in the
 * domain.
 */
using System.Linq.Expressions;
using AutoMapper;
using Newtonsoft.Json;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EntityLastUpdateProfile : Profile
    {
        public EntityLastUpdateProfile()
        {
            CreateMap<TableEntityLastUpdate, EntityLastUpdate>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId));

            CreateMap<EntityLastUpdate, TableEntityLastUpdate>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));
        }
    }
}
