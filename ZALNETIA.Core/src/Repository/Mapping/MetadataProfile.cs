/*
 * AutoMapper profile that converts between TableGrid column rows and Metadata objects in both
 * directions. Y/N flag strings become booleans and back, and the integer data type becomes a
 * FieldTypes name and back. The AdvListMgr form name is swapped for the ListItem entity code on
 * the way in and restored on the way out, so a round trip keeps the stored form name.
 */
namespace ZALNETIA.Core.Repository.Mapping
{
    using AutoMapper;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Repository.Entity.DbModels;

    public class MetadataProfile : Profile
    {
        public MetadataProfile()
        {
            // Any flag other than exactly "Y", including null or lowercase "y", maps to false.
            // Enum.GetName gives null for a ColDataType that FieldTypes does not define.
            // IntFieldType prefers RptColDataType when set: ColDataType 3 with RptColDataType 7
            // yields 7. The PreCondition skips ProjectId when ProjId is null, so the cast never
            // runs on null and the destination keeps its value. Ignored members are left unset.
            CreateMap<TableGrid, Metadata>()
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.ColCaption))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.FormName))
                .ForMember(d => d.FieldType, o => o.MapFrom(s => System.Enum.GetName(typeof(FieldTypes), s.ColDataType)))
                .ForMember(d => d.IntFieldType, o => o.MapFrom(s => s.RptColDataType.HasValue ? s.RptColDataType : s.ColDataType))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired == "Y"))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.ColName))
                .ForMember(d => d.ProjectId, o => o.PreCondition(s => s.ProjId.HasValue))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => (int)s.ProjId))
                .ForMember(d => d.AllowedValues, o => o.Ignore())
                .ForMember(d => d.IsColLocked, o => o.MapFrom(s => s.IsColLocked == "Y"))
                .ForMember(d => d.IsColVisible, o => o.MapFrom(s => s.IsColVisible == "Y"))
                .ForMember(d => d.IsColVisibleQuickEdit, o => o.MapFrom(s => s.IsColVisibleQuickEdit == "Y"))
                .ForMember(d => d.IsFieldBasedChoiceList, o => o.MapFrom(s => s.IsFieldBasedChoiceList == "Y"))
                .ForMember(d => d.IsDetailedLinkVisible, o => o.MapFrom(s => s.IsDetailedLinkVisible == "Y"))
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly == "Y"))
                .ForMember(d => d.ColWidth, o => o.MapFrom(s => s.ColWidth))
                .ForMember(d => d.RptColWidth, o => o.MapFrom(s => s.RptColWidth))
                .ForMember(d => d.RptColDataType, o => o.MapFrom(s => s.RptColDataType))
                .ForMember(d => d.AllowGrouping, o => o.MapFrom(s => s.AllowGrouping == "Y"))
                .ForMember(d => d.UserColWidth, o => o.Ignore())
                .ForMember(d => d.ListManagerId, o => o.Ignore())
                .ForMember(d => d.ListColName, o => o.Ignore())
                .AfterMap((grid, metadata) =>
                {
                    // Runs after all member mappings, so it overrides the EntityCode copied from
                    // FormName. The comparison ignores case under the current culture.
                    if (string.Equals(grid.FormName, EntityCode.AdvListMgr.ToString(), System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        metadata.EntityCode = EntityCode.ListItem.ToString();
                    }
                });

            // Enum.Parse throws when FieldType is null or not a FieldTypes name, so mapping back
            // needs a valid type name. Every flag is written as "Y" or "N". A null flag read from
            // a row therefore comes back as "N".
            CreateMap<Metadata, TableGrid>()
                .ForMember(d => d.ColCaption, o => o.MapFrom(s => s.Caption))
                .ForMember(d => d.FormName, o => o.MapFrom(s => s.EntityCode))
                .ForMember(d => d.ColDataType, o => o.MapFrom(s => (int)System.Enum.Parse(typeof(FieldTypes), s.FieldType)))
                .ForMember(d => d.IsRequired, o => o.MapFrom(s => s.IsRequired ? "Y" : "N"))
                .ForMember(d => d.ColName, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsColLocked, o => o.MapFrom(s => s.IsColLocked ? "Y" : "N"))
                .ForMember(d => d.IsColVisible, o => o.MapFrom(s => s.IsColVisible ? "Y" : "N"))
                .ForMember(d => d.IsColVisibleQuickEdit, o => o.MapFrom(s => s.IsColVisibleQuickEdit ? "Y" : "N"))
                .ForMember(d => d.IsFieldBasedChoiceList, o => o.MapFrom(s => s.IsFieldBasedChoiceList ? "Y" : "N"))
                .ForMember(d => d.IsDetailedLinkVisible, o => o.MapFrom(s => s.IsDetailedLinkVisible ? "Y" : "N"))
                .ForMember(d => d.IsInternalUseOnly, o => o.MapFrom(s => s.IsInternalUseOnly ? "Y" : "N"))
                .ForMember(d => d.AllowGrouping, o => o.MapFrom(s => s.AllowGrouping ? "Y" : "N"))
                .AfterMap((metadata, grid) =>
                {
                    // Undoes the renaming done when reading, so ListItem metadata is saved under
                    // the AdvListMgr form name.
                    if (string.Equals(metadata.EntityCode, EntityCode.ListItem.ToString(), System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        grid.FormName = EntityCode.AdvListMgr.ToString();
                    }
                });
        }
    }
}
