/*
 * Turns Metadata into an EntityFieldsResponse that describes one entity field. FieldType becomes
 * Type, and the allowed values are flattened into a list.
 */
namespace ralbeRio.Service.Entity.Mapping
{
    using System.Linq;
    using AutoMapper;
    using ralbeRio.Service.Entity.Integration.Entities;
    using ZALNETIA.Common.Domain;

    public class EntitiesProfile : Profile
    {
        public EntitiesProfile()
        {
            CreateMap<Metadata, EntityFieldsResponse>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.Caption))
                .ForMember(d => d.Type, o=>o.MapFrom(s=>s.FieldType))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired))
                .ForMember(d => d.Values, o => o.MapFrom((metadata, result) =>
                {
                    // A null AllowedValues gives an empty list, so Values is never null in the
                    // response.
                    if (metadata.AllowedValues == null)
                    {
                        return new System.Collections.Generic.List<EntityFieldValue>();
                    }

                    // Each pair becomes one entry: a key High with value 3 gives Caption High and
                    // Value 3.
                    return metadata.AllowedValues.Select(allowedValue => new EntityFieldValue()
                    {
                        Caption = allowedValue.Key,
                        Value = allowedValue.Value
                    }).ToList();
                }));
        }
    }
}
