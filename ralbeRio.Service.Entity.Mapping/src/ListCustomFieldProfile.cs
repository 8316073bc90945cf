/*
 * Converts custom-field definitions between the domain ListCustomField and the UI request and
 * response types, using AutoMapper. There are three one-way maps. The first turns a stored field
 * into a response: it translates the type constant into a text label and shows CustomSql only for
 * lookup-style types. The second builds a domain field from a post request and leaves the identity
 * and bookkeeping members unset. The third applies a patch request: members are copied only when
 * the request supplies them, so mapping onto an existing entity changes just those members.
 */
using AutoMapper;
using ZALNETIA.Common.Constants;
using System;

namespace ralbeRio.Service.Entity.Mapping
{
    public class ListCustomFieldProfile : Profile
    {
        /// <summary>
        /// Members not named here fall back to AutoMapper's same-name matching. The Ignore calls
        /// mark destination members that have no source, so configuration validation does not
        /// report them as unmapped.
        /// </summary>
        public ListCustomFieldProfile()
        {

            // FieldName in the response comes from FieldCaption, not from the domain FieldName.
            // ListFieldType is checked in order: Numeric becomes "Decimal", while DropDown,
            // Autocomplete and ListLookup keep their own names. Any other type, such as a
            // DropDown-like value not listed, falls through to "Text".
            this.CreateMap<ZALNETIA.Common.Domain.ListCustomField, ralbeRio.Service.Entity.UI.ListCustomField.ListCustomFieldResponseSingle>()
                .ForMember(d => d.FieldNumber, o => o.MapFrom(s => s.FieldNumber))
                .ForMember(d => d.PositionOnEdit, o => o.MapFrom(s => s.PositionOnEdit))
                .ForMember(d => d.FieldName, o => o.MapFrom(s => s.FieldCaption))
                .ForMember(d => d.ListFieldType, o => o.MapFrom(s => 
                    s.FieldType == FieldTypes.Numeric? "Decimal" :
                    s.FieldType == FieldTypes.DropDown ? "DropDown" :
                    s.FieldType == FieldTypes.Autocomplete ? "Autocomplete" :
                    s.FieldType == FieldTypes.ListLookup ? "ListLookup" :
                    "Text"
                    ))
                .ForMember(d => d.FieldSize, o => o.MapFrom(s => s.FieldSize))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired))
                .ForMember(d => d.IsOnListing, o => o.MapFrom(s => s.IsOnListing))
                .ForMember(d => d.IsOnEdit, o => o.MapFrom(s => s.IsOnEdit))
                .ForMember(d => d.IsLocked, o => o.MapFrom(s => s.IsLocked))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated))
                .ForMember(d => d.Values, o => o.MapFrom(s => s.Values))
                .ForMember(d => d.SortValues, o => o.MapFrom(s => s.SortValues))
                .ForMember(d => d.CustomSql, o => o.MapFrom((field, response) => {
                    // Only Autocomplete and ListLookup expose CustomSql. For every other type the
                    // response gets null, even if the domain field holds SQL.
                    if (field.FieldType == FieldTypes.Autocomplete || field.FieldType == FieldTypes.ListLookup)
                        return field.CustomSql;
                    return null;
                }))
                .ForMember(d => d.TargetScreen, o => o.MapFrom(s => s.TargetScreen))
                .ForMember(d => d.TargetField, o => o.MapFrom(s => s.TargetField))
                .ForMember(d => d.MinValue, o => o.MapFrom(s => s.MinValue))
                .ForMember(d => d.MaxValue, o => o.MapFrom(s => s.MaxValue))
            ;

            // The request's FieldName goes to FieldCaption, and ListFieldType goes straight into
            // FieldType. Id, EntityCode, BasedOnGridId, DateCreated and LookupName are ignored, so
            // a newly created field keeps its default values for them.
            this.CreateMap<ralbeRio.Service.Entity.UI.ListCustomField.ListCustomFieldPostRequest, ZALNETIA.Common.Domain.ListCustomField>()
                .ForMember(d => d.FieldType, o => o.MapFrom(s => s.ListFieldType))
                .ForMember(d => d.FieldCaption, o => o.MapFrom(s => s.FieldName))
                .ForMember(d => d.MinValue, o => o.MapFrom(s => s.MinValue))
                .ForMember(d => d.MaxValue, o => o.MapFrom(s => s.MaxValue))
                .ForMember(d => d.Id, o => o.Ignore()) // We don't really map Id, ignore it
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.BasedOnGridId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.LookupName, o => o.Ignore())
            ;

            // Each Condition skips the member when the request leaves it null. For example, a
            // patch with only IsLocked = true changes IsLocked alone when mapped onto a loaded
            // entity. FieldName sets both FieldName and FieldCaption, and FieldNumber and the
            // bookkeeping members are never overwritten.
            this.CreateMap<ralbeRio.Service.Entity.UI.ListCustomField.ListCustomFieldPatchRequest, ZALNETIA.Common.Domain.ListCustomField>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.PositionOnEdit, o => o.Condition(s => s.PositionOnEdit.HasValue))
                .ForMember(d => d.FieldName, o => o.Condition(s => s.FieldName != null))
                .ForMember(d => d.FieldCaption, o => { o.MapFrom(s => s.FieldName); o.Condition(s => s.FieldName != null); })
                .ForMember(d => d.FieldType, o => { o.MapFrom(s => s.ListFieldType); o.Condition(s => s.ListFieldType != null); })
                .ForMember(d => d.FieldSize, o => o.Condition(s => s.FieldSize.HasValue))
                .ForMember(d => d.IsRequired, o => o.Condition(s => s.IsRequired.HasValue))
                .ForMember(d => d.IsLocked, o => o.Condition(s => s.IsLocked.HasValue))
                .ForMember(d => d.IsOnListing, o => o.Condition(s => s.IsOnListing.HasValue))
                .ForMember(d => d.IsOnEdit, o => o.Condition(s => s.IsOnEdit.HasValue))
                .ForMember(d => d.Values, o => o.Condition(s => s.Values != null))
                .ForMember(d => d.SortValues, o => o.Condition(s => s.SortValues.HasValue))
                .ForMember(d => d.CustomSql, o => o.Condition(s => s.CustomSql != null))
                .ForMember(d => d.TargetField, o => o.Condition(s => s.TargetField != null))
                .ForMember(d => d.TargetScreen, o => o.Condition(s => s.TargetScreen != null))
                .ForMember(d => d.DefaultValue, o => o.Condition(s => s.DefaultValue != null))
                .ForMember(d => d.MinValue, o => o.Condition(s => s.MinValue.HasValue))
                .ForMember(d => d.MaxValue, o => o.Condition(s => s.MaxValue.HasValue))
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.BasedOnGridId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.LookupName, o => o.Ignore())
                .ForMember(d => d.FieldNumber, o => o.Ignore())
            ;
        }
    }
}
