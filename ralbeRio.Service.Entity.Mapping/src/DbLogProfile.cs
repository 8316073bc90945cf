/*
 * Registers one AutoMapper map from DbLog to DbLogResponseSingle, matching members by name with
 * default conventions.
 */
using AutoMapper;
using ralbeRio.Service.Entity.UI.DBLog;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    public class DbLogProfile : Profile
    {
        public DbLogProfile()
        {
            CreateMap<DbLog, DbLogResponseSingle>();
        }
    }
}
