/*
 * Converts custom-field definitions between the stored Metadata row and the ListCustomField model
 * with two AutoMapper maps, one in each direction. Most members are renamed one to one. The field
 * type is the only member with branching logic: it is parsed from a string going in and rebuilt as
 * a string coming out. Going in, null min and max values become 0; coming out, list type, grid
 * name, row height and connection get fixed values. Members marked Ignore are left at the
 * destination's existing or default value rather than copied.
 */
namespace ZALNETIA.Core.Repository.Mapping
{
    using AutoMapper;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;

    public class ListCustomFieldProfile : Profile
    {
        /// <summary>
        /// Both maps are registered when AutoMapper builds its configuration from this profile. A
        /// member added to either class needs a MapFrom or Ignore here, or configuration validation
        /// reports it as unmapped.
        /// </summary>
        public ListCustomFieldProfile()
        {
            this.CreateMap<Metadata, ListCustomField>()
                .ForMember(d => d.FieldNumber, o => o.MapFrom(s => s.ColNbr))
                .ForMember(d => d.PositionOnEdit, o => o.MapFrom(s => s.ColNbrQuickEdit))
                .ForMember(d => d.FieldName, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.FieldCaption, o => o.MapFrom(s => s.Caption))
                .ForMember(d => d.FieldType, o => o.MapFrom((gr, cf) =>
                {
                    // This Enum.Parse overload is case-sensitive and accepts only a FieldTypes
                    // member name or number. A null or unknown string throws, which aborts mapping
                    // of the whole row.
                    var type = (FieldTypes)System.Enum.Parse(typeof(FieldTypes), gr.FieldType);


                    // The two stored text kinds collapse into one model type, so the model cannot
                    // tell them apart; the reverse map recovers the kind from FieldSize instead.
                    if (type == FieldTypes.sText || type == FieldTypes.mText) return FieldTypes.sqlText;

                    return type;

                }))
                .ForMember(d => d.FieldSize, o => o.MapFrom(s => s.ColWidth))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired))
                .ForMember(d => d.IsOnListing, o => o.MapFrom(s => s.IsColVisible))
                .ForMember(d => d.IsOnEdit, o => o.MapFrom(s => s.IsColVisibleQuickEdit))
                .ForMember(d => d.IsLocked, o => o.MapFrom(s => s.IsColLocked))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated))
                .ForMember(d => d.MinValue, o => o.MapFrom(s => s.MinValue ?? 0))
                .ForMember(d => d.MaxValue, o => o.MapFrom(s => s.MaxValue ?? 0))
                .ForMember(d => d.BasedOnGridId, o => o.MapFrom(s => s.BasedOnGridId))
                .ForMember(d => d.CustomSql, o => o.MapFrom(s => s.DropDownSQL))
                .ForMember(d => d.LookupName, o => o.Ignore())
                .ForMember(d => d.TargetScreen, o => o.Ignore()).ForMember(d => d.TargetField, o => o.Ignore())
                .ForMember(d => d.Values, o => o.Ignore()).ForMember(d => d.SortValues, o => o.Ignore());

            // Map reverse
            this.CreateMap<ListCustomField, Metadata>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.EntityCode))
                .ForMember(d => d.ListTypeCode, o => o.MapFrom(s => s.EntityCode)) //Siempre es la misma
                .ForMember(d => d.GridName, o => o.MapFrom(s => "grd"))//Tipo de grid Siempre es grid
                .ForMember(d => d.ColNbr, o => o.MapFrom(s => s.FieldNumber))
                .ForMember(d => d.ColNbrQuickEdit, o => o.MapFrom(s => s.PositionOnEdit))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.FieldName))
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.FieldCaption))
                .ForMember(d => d.ColWidth, o => o.MapFrom(s => s.FieldSize)) 
                .ForMember(d => d.FieldType, o => o.MapFrom((cf, gr) =>
                {
                    // Text fields of size 100 or less stay sqlText, and above that the width picks
                    // the stored kind. For example, size 80 gives "sqlText", 200 gives "sText" and
                    // 300 gives "mText". So a row read as sText or mText with width 100 or less is
                    // written back as "sqlText".
                    if (cf.FieldType == FieldTypes.sqlText && cf.FieldSize > 100)
                    {
                        return  cf.FieldSize <= 255 ? FieldTypes.sText.ToString() :   FieldTypes.mText.ToString() ;
                    }

                    // Non-text types are stored as their enum member name, the same form the
                    // forward map parses.
                    return cf.FieldType.ToString();
                }))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired))
                .ForMember(d => d.IsColVisible, o => o.MapFrom(s => s.IsOnListing))
                .ForMember(d => d.IsColVisibleQuickEdit, o => o.MapFrom(s => s.IsOnEdit))
                .ForMember(d => d.IsColLocked, o => o.MapFrom(s => s.IsLocked))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated))              
                .ForMember(d => d.DropDownSQL, o => o.MapFrom(s => s.CustomSql))
                .ForMember(d => d.RowHeight, o => o.MapFrom(s => 300)) //siempre 300
                .ForMember(d => d.DefaultValue, o => o.MapFrom(s => s.DefaultValue))
                .ForMember(d => d.MinValue, o => o.MapFrom(s => s.MinValue)) 
                .ForMember(d => d.MaxValue, o => o.MapFrom(s => s.MaxValue)) 
                .ForMember(d => d.BasedOnGridId, o => o.MapFrom(s => s.BasedOnGridId))
                .ForMember(d => d.DBConnection, o => o.MapFrom(s => "Local"))
                .ForMember(d => d.IsFieldBasedChoiceList, o => o.Ignore())
                .ForMember(d => d.Formula, o => o.Ignore())
                .ForMember(d => d.QuickEditSection, o => o.Ignore())
                .ForMember(d => d.UserId, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.IsDetailedLinkVisible, o => o.Ignore())
                .ForMember(d => d.ColDescription, o => o.Ignore())
                .ForMember(d => d.AllowGrouping, o => o.Ignore())
                .ForMember(d => d.DisplayWidthPx, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.RptColWidth, o => o.Ignore())
                .ForMember(d => d.RptColDataType, o => o.Ignore())
                .ForMember(d => d.SubFormName, o => o.Ignore())
                .ForMember(d => d.IntFieldType, o => o.Ignore())
                .ForMember(d => d.AllowedValues, o => o.Ignore())
                .ForMember(d => d.UserColWidth, o => o.Ignore())
                .ForMember(d => d.ListManagerId, o => o.Ignore())
                .ForMember(d => d.ListColName, o => o.Ignore());

        }
    }
}
