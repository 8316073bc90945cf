/*
 * Configures AutoMapper conversions between stored custom field entities and the UI request and
 * response shapes. Reads map an entity to a single response, creates map a post request onto an
 * entity, and partial updates map a patch request onto an entity, copying only the members the
 * caller supplied. Id, GroupId, EntityCode, FieldRule, LookupName and the user and date members
 * are ignored on both inbound maps, so request data never sets them through this profile.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.CustomField;

namespace ralbeRio.Service.Entity.Mapping
{
    public class CustomFieldProfile: Profile
    {
        /// <summary>
        /// The three maps take effect when this profile is added to a mapper configuration. If that
        /// configuration is validated, a member added to an entity or request type may need its own
        /// ForMember or Ignore here.
        /// </summary>
        public CustomFieldProfile()
        {
            // FieldType is copied as stored (the type key that create and update accept). Screen,
            // SQL and value members are ignored here, so this map always leaves them
            // at their defaults.
            CreateMap<CustomField, CustomFieldResponseSingle>()
                .ForMember(d => d.FieldNumber, o => o.MapFrom(s => s.Number))
                .ForMember(d => d.FieldName, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired))
                .ForMember(d => d.FieldType, o => o.MapFrom(s => s.FieldType))
                .ForMember(d => d.TargetScreen, o => o.Ignore())
                .ForMember(d => d.TargetField, o => o.Ignore())
                .ForMember(d => d.CustomSql, o => o.Ignore())
                .ForMember(d => d.Values, o => o.Ignore())
                ;
            
            // Every listed member is copied unconditionally. A null FieldName or Values in the
            // request is therefore written as null rather than skipped, unlike in the patch map
            // below.
            CreateMap<CustomFieldPostRequestBase, CustomField>()
                .ForMember(d => d.Number, o => o.MapFrom(s => s.FieldNumber))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.FieldName))
                .ForMember(d => d.FieldType, o => o.MapFrom(s => s.FieldType))
                .ForMember(d => d.FieldSize, o => o.MapFrom(s => s.FieldSize))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired))
                .ForMember(d => d.Values, o => o.MapFrom(s => s.Values))
                .ForMember(d => d.SortValues, o => o.MapFrom(s => s.SortValues))
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.GroupId, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.FieldRule, o => o.Ignore())
                .ForMember(d => d.LookupName, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                ;

            // Each Condition skips its member when the request leaves it null, so mapping onto an
            // existing entity keeps the stored value. For FieldSize, 40 maps to 40 and null is
            // skipped, so the ?? 0 fallback is never assigned. The nullable flags use == true to
            // become plain bools: false is written as false, and null is skipped. Values is only
            // checked for null, so an empty list replaces the stored values.
            CreateMap<CustomFieldPatchRequestBase, CustomField>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.Number, o => { o.MapFrom(s => s.FieldNumber); o.Condition(s => s.FieldNumber.HasValue); })
                .ForMember(d => d.Name, o => { o.MapFrom(s => s.FieldName); o.Condition(s => s.FieldName != null); })
                .ForMember(d => d.FieldType, o => { o.MapFrom(s => s.FieldType); o.Condition(s => s.FieldType != null); })
                .ForMember(d => d.FieldSize, o => { o.MapFrom(s => s.FieldSize ?? 0); o.Condition(s => s.FieldSize.HasValue); })
                .ForMember(d => d.IsRequired, o => { o.MapFrom(s => s.IsRequired == true); o.Condition(s => s.IsRequired.HasValue); })
                .ForMember(d => d.ShowOnRunScreen, o => { o.MapFrom(s => s.ShowOnRunScreen == true); o.Condition(s => s.ShowOnRunScreen.HasValue); })
                .ForMember(d => d.IsRequiredOnRunScreen, o => { o.MapFrom(s => s.IsRequiredOnRunScreen == true); o.Condition(s => s.IsRequiredOnRunScreen.HasValue); })
                .ForMember(d => d.CustomSql, o => { o.MapFrom(s => s.CustomSql); o.Condition(s => s.CustomSql != null); })
                .ForMember(d => d.Values, o => { o.MapFrom(s => s.Values); o.Condition(s => s.Values != null); })
                .ForMember(d => d.SortValues, o => { o.MapFrom(s => s.SortValues == true); o.Condition(s => s.SortValues.HasValue); })
                .ForMember(d => d.GroupId, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.FieldRule, o => o.Ignore())
                .ForMember(d => d.LookupName, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                ;
        }
    }
}
