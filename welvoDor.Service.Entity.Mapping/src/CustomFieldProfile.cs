/*
 * Defines two-way AutoMapper rules between the data-object CustomField and the domain CustomField.
 * The number and name fields are renamed, and the required flag is converted between a "Y"/"N"
 * string and a bool.
 */
namespace welvoDor.Service.Entity.Mapping
{
    public class CustomFieldProfile : AutoMapper.Profile
    {
        public CustomFieldProfile()
        {
            CreateMap<welvoDor.Service.Entity.DataObjects.CustomField, ZALNETIA.Common.Domain.CustomField>()
                .ForMember(x => x.Number, o => o.MapFrom(s => s.CustomFieldNbr))
                .ForMember(x => x.Name, o => o.MapFrom(s => s.FieldName))
                .ForMember(x => x.IsRequired, o => o.MapFrom(s => s.IsRequired == "Y"))
                .ForMember(x => x.Id, o => o.Ignore())
                .ForMember(x => x.GroupId, o => o.Ignore())
                .ForMember(x => x.FieldRule, o => o.Ignore())
                .ForMember(x => x.LookupName, o => o.Ignore())
                .ForMember(x => x.UpdateUserId, o => o.Ignore())
                .ForMember(x => x.DateCreated, o => o.Ignore())
                .ForMember(x => x.DateUpdated, o => o.Ignore())
                .ForMember(x => x.IsInternalUseOnly, o => o.Ignore())
                .ForMember(x => x.ShowOnRunScreen, o => o.Ignore())
                .ForMember(x => x.IsRequiredOnRunScreen, o => o.Ignore())
                .ForMember(x => x.CustomSql, o => o.Ignore())
                .ForMember(x => x.Values, o => o.Ignore())
                .ForMember(x => x.SortValues, o => o.Ignore())
                .ForMember(x => x.UserName, o => o.Ignore());
            // The reverse map writes "Y" for true and "N" for false, so a stored "y" becomes false
            // and then comes back as "N". Members not listed here are matched by name.
            CreateMap<ZALNETIA.Common.Domain.CustomField, welvoDor.Service.Entity.DataObjects.CustomField>()
                .ForMember(x => x.CustomFieldNbr, o => o.MapFrom(s => s.Number))
                .ForMember(x => x.FieldName, o => o.MapFrom(s => s.Name))
                .ForMember(x => x.IsRequired, o => o.MapFrom(s => s.IsRequired ? "Y" : "N"));
        }
    }
}
