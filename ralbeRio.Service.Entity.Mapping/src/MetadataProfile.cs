/*
 * Maps Metadata records onto three UI field shapes with AutoMapper: listing columns, editor tab
 * fields and linked-item field columns. All three copy name, caption and field type and share one
 * width rule. The listing and linked-item maps also treat a name starting with "NbrLinked",
 * matched case-insensitively under the current culture, as a linked-item count column unless its
 * entity code is "Releases". Such a column gets a LinkedItems source path and is not sortable.
 * Members marked Ignore keep whatever value the destination already holds.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields;
using System;

namespace ralbeRio.Service.Entity.Mapping
{
    public class MetadataProfile : Profile
    {
        public MetadataProfile()
        {
            CreateMap<Metadata, ListingConfigColumn>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.Caption))
                .ForMember(d => d.Type, o => o.MapFrom(s => s.FieldType))
                .ForMember(d => d.Width, o => o.MapFrom(s => s.UserColWidth == 0 ? 50 : s.UserColWidth))
                .ForMember(d => d.Source, o => o.MapFrom((metadata, column) =>
                {
                    if (metadata.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase) && metadata.EntityCode != "Releases")
                    {
                        // Substring(9) drops the nine-character "NbrLinked" prefix, so
                        // "NbrLinkedTasks" gives "Tasks".
                        var relationshipSource = metadata.Name.Substring(9);
                        // A null ListManagerId counts as 0. A nonzero id turns "Tasks" into
                        // "LinkedItems.Lists-Tasks", while 0 or null leaves "LinkedItems.Tasks".
                        if ((metadata.ListManagerId ?? 0) != 0)
                            relationshipSource = $"Lists-{relationshipSource}";

                        return $"LinkedItems.{relationshipSource}";
                    }

                    // Any column that fails the prefix or entity test gets a null source.
                    return null;
                }))
                .ForMember(d => d.Sortable, o => o.MapFrom((metadata, column) =>
                {
                    // Uses the same test as Source, so every column given a LinkedItems path is
                    // unsortable.
                    if (metadata.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase) && metadata.EntityCode != "Releases")
                    {
                        return false;
                    }

                    return true;
                }))
                .ForMember(d => d.ListManagerId, o => o.MapFrom((metadata, column) =>
                {
                    if (metadata.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase) && metadata.EntityCode != "Releases")
                    {
                        // The id is copied only for linked-count columns and only when nonzero, so
                        // a 0 id maps to null rather than 0.
                        if ((metadata.ListManagerId ?? 0) != 0)
                            return metadata.ListManagerId;
                    }

                    return null;
                }))
                .ForMember(d => d.Editable, o => o.Ignore())
                .ForMember(d => d.Hidden, o => o.Ignore())
                .ForMember(d => d.Template, o => o.Ignore());

            // Editor fields take the shared width rule but ignore Source, so "NbrLinked" names get
            // no special handling here.
            CreateMap<Metadata, EditorConfigTabField>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.Caption))
                .ForMember(d => d.Type, o => o.MapFrom(s => s.FieldType))
                .ForMember(d => d.Width, o => o.MapFrom(s => s.UserColWidth == 0 ? 50 : s.UserColWidth))
                .ForMember(d => d.Editable, o => o.Ignore())
                .ForMember(d => d.Source, o => o.Ignore())
                .ForMember(d => d.ValidationRules, o => o.Ignore())
                .ForMember(d => d.Hidden, o => o.Ignore());
            
            // The Source and Sortable lambdas repeat the listing map's, so both shapes agree only
            // while the two copies are kept identical.
            CreateMap<Metadata, LinkedItemsFieldsColumn>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.Caption))
                .ForMember(d => d.Type, o => o.MapFrom(s => s.FieldType))
                .ForMember(d => d.Width, o => o.MapFrom(s => s.UserColWidth == 0 ? 50 : s.UserColWidth))
                .ForMember(d => d.Source, o => o.MapFrom((metadata, column) =>
                {
                    if (metadata.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase) && metadata.EntityCode != "Releases")
                    {
                        var relationshipSource = metadata.Name.Substring(9);
                        if ((metadata.ListManagerId ?? 0) != 0)
                            relationshipSource = $"Lists-{relationshipSource}";

                        return $"LinkedItems.{relationshipSource}";
                    }

                    return null;
                }))
                .ForMember(d => d.Sortable, o => o.MapFrom((metadata, column) =>
                {
                    if (metadata.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase) && metadata.EntityCode != "Releases")
                    {
                        return false;
                    }

                    return true;
                }));
        }
    }
}
