/*
 * Declares AutoMapper rules that move custom field definitions both ways between the domain
 * CustomField and the stored TableCustomField row, and that build a CustomField from a
 * TestRunCustomFieldDefinition. The stored row keeps its flags as "Y"/"N" text, while the domain
 * keeps them as booleans. AutoMapper reads these rules when the profile is added to a mapper
 * configuration, so nothing here touches data. Members that no map names are matched by name under
 * AutoMapper's default conventions.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Every ignored member is listed on purpose, so that configuration validation does not report
    /// it as unmapped. A member added to CustomField or TableCustomField needs either a rule or an
    /// ignore in each map that has that type as its destination.
    /// </summary>
    public class CustomFieldProfile : Profile
    {
        /// <summary>
        /// The write map fills IsInternalUseOnly from a constant and never from the source. A row
        /// stored as "Y" reads back as true, but it is stored as "N" once it is written again.
        /// FieldRule and both date columns are never set from the domain object, so they keep
        /// whatever value the table entity already held, or its default.
        /// </summary>
        public CustomFieldProfile()
        {
            // Writes flags as "Y"/"N" text; a null or false IsRequired becomes "N".
            CreateMap<CustomField, TableCustomField>()
                .ForMember(d => d.CustomFieldNbr, o => o.MapFrom(s => s.Number))
                .ForMember(d => d.FieldName, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.FieldSize, o => o.MapFrom(s => s.FieldSize))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired == true ? "Y" : "N"))
                .ForMember(d => d.LookupName, o => o.MapFrom(s => s.LookupName))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s=>s.UpdateUserId))
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s =>  "N"))
                .ForMember(d => d.FieldRule, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                ;

            // Reading back, only an exact "Y" counts as true; "y", null or any other text gives
            // false.
            CreateMap< TableCustomField,CustomField> ()
                .ForMember(d => d.Number, o => o.MapFrom(s => s.CustomFieldNbr))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.FieldName))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired == "Y"))
                .ForMember(d => d.FieldSize, o => o.MapFrom(s => s.FieldSize))
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly == "Y"))
                .ForMember(d => d.ShowOnRunScreen, o => o.Ignore())
                .ForMember(d => d.IsRequiredOnRunScreen, o => o.Ignore())
                .ForMember(d => d.CustomSql, o => o.Ignore())
                .ForMember(d => d.Values, o => o.Ignore())
                .ForMember(d => d.SortValues, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                ;

            // Builds a field definition from a test-run column: ColName becomes Name,
            // CustomFieldType becomes FieldType. Identity, audit and value members stay unset, so
            // the result cannot be saved as an existing field.
            CreateMap<TestRunCustomFieldDefinition, CustomField>()
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.GroupId, o => o.Ignore())
                .ForMember(d => d.FieldSize, o => o.MapFrom(s => s.FieldSize))
                .ForMember(d => d.FieldType, o => o.MapFrom(s => s.CustomFieldType))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.ColName))
                .ForMember(d => d.Number, o => o.MapFrom(s => s.Number))
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.FieldRule, o => o.Ignore())
                .ForMember(d => d.LookupName, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.ShowOnRunScreen, o => o.Ignore())
                .ForMember(d => d.IsRequiredOnRunScreen, o => o.Ignore())
                .ForMember(d => d.CustomSql, o => o.Ignore())
                .ForMember(d => d.Values, o => o.Ignore())
                .ForMember(d => d.SortValues, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                ;
        }
    }
}
