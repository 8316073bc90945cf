/*
 * Registers two-way AutoMapper maps between CustomFieldValuesHistory and its
 * TableCustomFieldValuesHistory row.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class CustomFieldValuesHistoryProfile : Profile
    {
        public CustomFieldValuesHistoryProfile()
        {
            CreateMap<TableCustomFieldValuesHistory, CustomFieldValuesHistory>();
            // FormatVersion is ignored on the way to the row, so AutoMapper never sets it from the
            // domain object and configuration validation does not report it as unmapped.
            CreateMap<CustomFieldValuesHistory, TableCustomFieldValuesHistory>()
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;
        }
    }
}
