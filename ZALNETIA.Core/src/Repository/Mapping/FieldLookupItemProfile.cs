/*
 * AutoMapper profile mapping field lookup items to their table rows and back, both by member name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class FieldLookupItemProfile : Profile
    {
        public FieldLookupItemProfile()
        {
            CreateMap<FieldLookupItem, TableItgFieldLookup>();
            CreateMap<TableItgFieldLookup, FieldLookupItem>();
        }
    }
}
