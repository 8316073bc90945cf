/*
 * Lets CustomFieldValues move both ways between AutoMapper maps for two row types,
 * TableCustomFieldValue and TableCustomFieldValuesDeleted.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class CustomFieldValuesProfile : Profile
    {
        public CustomFieldValuesProfile()
        {
            CreateMap<TableCustomFieldValue, CustomFieldValues>();

            // FormatVersion is ignored toward the row, leaving the row's existing or default value
            // in place.
            CreateMap<CustomFieldValues, TableCustomFieldValue>()
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;
            // The deleted-values row maps to the same CustomFieldValues type, so either row type
            // can be read into one domain object.
            CreateMap<TableCustomFieldValuesDeleted, CustomFieldValues>();

            // FormatVersion is skipped here too.
            CreateMap<CustomFieldValues, TableCustomFieldValuesDeleted>()
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;

        }
    }
}
