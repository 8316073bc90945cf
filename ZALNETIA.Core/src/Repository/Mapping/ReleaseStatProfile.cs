/*
 * Registers AutoMapper maps between the domain ReleaseStat and its table row, copying the domain
 * Id into FKID and back, while other members map by matching names.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ReleaseStatProfile : Profile
    {
        public ReleaseStatProfile()
        {
            CreateMap<ReleaseStat, TableReleaseStat>()
                .ForMember(d => d.FKID, o => o.MapFrom(s => s.Id));

            CreateMap<TableReleaseStat, ReleaseStat>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.FKID));
        }
    }
}
