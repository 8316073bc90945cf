/*
 * Maps the data-object DbLog to the domain DbLog, renaming the project, error source and error
 * number fields, while other members are matched by name.
 */
namespace welvoDor.Service.Entity.Mapping
{
    public class DbLogProfile : AutoMapper.Profile
    {
        public DbLogProfile()
        {
            CreateMap<welvoDor.Service.Entity.DataObjects.DbLog, ZALNETIA.Common.Domain.DbLog>()
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(x => x.ErrorSource, o => o.MapFrom(s => s.ErrSource))
                .ForMember(x => x.ErrorNumber, o => o.MapFrom(s => s.ErrNumber))
                .ForMember(x => x.Id, o => o.Ignore())
                .ForMember(x => x.Version, o => o.Ignore())
                .ForMember(x => x.ProjectName, o => o.Ignore());
        }
    }
}
