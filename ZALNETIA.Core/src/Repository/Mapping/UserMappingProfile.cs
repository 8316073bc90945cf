/*
 * Maps TableItgUserMapping rows to UserMapping and back, both ways purely by matching member
 * names, with no overrides.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class UserMappingProfile : Profile
    {
        public UserMappingProfile()
        {
            CreateMap<TableItgUserMapping, UserMapping>();
            CreateMap<UserMapping, TableItgUserMapping>();
        }
    }
}
