/*
 * Maps time-in-status duration rows between the table entity and the domain TimeInStatusDuration
 * type in both directions. The only explicit rule renames ProjId to ProjectId, and the other
 * members rely on same-name matching.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TimeInStatusDurationProfile : Profile
    {
        public TimeInStatusDurationProfile()
        {
            CreateMap<Entity.DbModels.TableTimeInStatusDuration, TimeInStatusDuration>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId));

            CreateMap<TimeInStatusDuration, Entity.DbModels.TableTimeInStatusDuration>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));
        }
    }
}
