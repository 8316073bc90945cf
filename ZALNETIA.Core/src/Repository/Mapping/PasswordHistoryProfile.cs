/*
 * Registers two-way AutoMapper maps between the password-history domain type and its table row,
 * relying solely on members matched by name.
 */
using ZALNETIA.Common.Domain;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class PasswordHistoryProfile : Profile
    {
        public PasswordHistoryProfile()
        {
            CreateMap<TablePasswordHistory, PasswordHistory>();
            CreateMap<PasswordHistory, TablePasswordHistory>();
        }
    }
}
