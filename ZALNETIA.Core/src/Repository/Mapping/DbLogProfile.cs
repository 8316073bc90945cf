/*
 * Registers AutoMapper maps in both directions between the DbLog domain object and two database
 * shapes, the TableDbLog row and the ViewDbLog view. The shortened column names ProjId, ErrSource
 * and ErrNumber are paired with their full domain names; other members are matched by AutoMapper's
 * name convention.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class DbLogProfile: Profile
    {
        public DbLogProfile()
        {
            CreateMap<DbLog, TableDbLog>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.ErrSource, o => o.MapFrom(s => s.ErrorSource))
                .ForMember(d => d.ErrNumber, o => o.MapFrom(s => s.ErrorNumber));
            
            // UserName and ProjectName are ignored when reading the table row, so ProjectName is
            // filled only on the view path, from ProjName.
            CreateMap<TableDbLog, DbLog>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.ErrorSource, o => o.MapFrom(s => s.ErrSource))
                .ForMember(d => d.ErrorNumber, o => o.MapFrom(s => s.ErrNumber))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.ProjectName, o => o.Ignore());

            CreateMap<ViewDbLog, DbLog>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.ErrorSource, o => o.MapFrom(s => s.ErrSource))
                .ForMember(d => d.ErrorNumber, o => o.MapFrom(s => s.ErrNumber))
                .ForMember(d => d.ProjectName, o => o.MapFrom(s => s.ProjName));
            
            // Writing back to the view shape carries the project name out again as ProjName.
            CreateMap<DbLog, ViewDbLog>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.ErrSource, o => o.MapFrom(s => s.ErrorSource))
                .ForMember(d => d.ErrNumber, o => o.MapFrom(s => s.ErrorNumber))
                .ForMember(d => d.ProjName, o => o.MapFrom(s => s.ProjectName));
        }
    }
}
