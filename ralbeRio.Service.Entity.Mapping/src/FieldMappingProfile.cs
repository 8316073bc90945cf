/*
 * Registers AutoMapper maps between connector and metadata types and API response types. Connector
 * settings become a field-mapping response, with each mapping item and lookup item converted by
 * the nested maps registered here. Lookup entities can also be mapped back to lookup items. Field
 * metadata is shaped three ways: for a grid, for an edit form and for a group-by list.
 */
using AutoMapper;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ralbeRio.Service.Entity.UI.Field.GroupBy;
using ZALNETIA.Common.Domain.Connector;
using System;
using System.Collections.Generic;

namespace ralbeRio.Service.Entity.Mapping
{
	public class FieldMappingProfile : Profile
	{
		public FieldMappingProfile()
		{
			// Name and Description are ignored, so they keep their defaults. Mapping is filled by
			// converting each FieldMappings element with the MappingItem map below.
			CreateMap<Connect, Service.Entity.Integration.Instances.ById.FieldMapping.InstancesByIdFieldMappingResponse>()
				.ForMember(d => d.SynchFiles, o => o.MapFrom(s => s.SynchronizeFiles))
				.ForMember(d => d.FilesizeLimit, o => o.MapFrom(s => s.FileSizeLimit))
				.ForMember(d => d.InternalProjectId, o => o.MapFrom(s => s.ProjectId))
				.ForMember(d => d.InternalEntityId, o => o.MapFrom(s => s.InternalEntityCode))
				.ForMember(d => d.ExternalProjectId, o => o.MapFrom(s => s.ExternalProject))
				.ForMember(d => d.ExternalEntityId, o => o.MapFrom(s => s.ExternalIssueType))
				.ForMember(d => d.Mapping, o => o.MapFrom(s => s.FieldMappings))
				.ForMember(d => d.Name, o => o.Ignore())
				.ForMember(d => d.Description, o => o.Ignore());
			CreateMap<MappingItem, Service.Entity.Integration.Instances.ById.FieldMapping.FieldMappingEntity>()
				.ForMember(d => d.InternalField, o => o.MapFrom(s => s.InternalFieldName))
				.ForMember(d => d.ExternalField, o => o.MapFrom(s => s.ExternalFieldName))
				.ForMember(d => d.FieldType, o => o.MapFrom(s => s.FieldType))
				.ForMember(d => d.FieldLookups, o => o.MapFrom(s => s.LookupItems));
			CreateMap<FieldLookupItem, Service.Entity.Integration.Instances.ById.FieldMapping.FieldLookupEntity>()
				 .ForMember(d => d.InternalValue, o => o.MapFrom(s => s.InternalFieldValue))
				 .ForMember(d => d.ExternalValue, o => o.MapFrom(s => s.ExternalFieldValue));
			// Id and FieldMappingId are ignored, so the resulting lookup item keeps their default
			// values.
			CreateMap<Service.Entity.Integration.Instances.ById.FieldMapping.FieldLookupEntity, FieldLookupItem>()
				.ForMember(d => d.InternalFieldValue, o => o.MapFrom(s => s.InternalValue))
				.ForMember(d => d.ExternalFieldValue, o => o.MapFrom(s => s.ExternalValue))
				.ForMember(d => d.Id, o => o.Ignore())
				.ForMember(d => d.FieldMappingId, o => o.Ignore());

			CreateMap<ZALNETIA.Common.Domain.Metadata, GridFieldResponse>()
				.ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
				.ForMember(d => d.Caption, o => o.MapFrom(s => s.Caption))
				.ForMember(d => d.Width, o => o.MapFrom(s => s.UserColWidth == 0 ? 50 : s.UserColWidth))
				.ForMember(d => d.Length, o => o.MapFrom(s => s.ColWidth))
				.ForMember(d => d.Type, o => o.MapFrom(s => s.FieldType))
				.ForMember(d => d.Source, o => o.MapFrom((metadata, column) =>
				{
					// Only names starting with NbrLinked (case-insensitive, current culture)
					// outside the Releases entity get a Source. All other fields get null.
					if (metadata.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase) && metadata.EntityCode != "Releases")
					{
						// Substring(9) drops the nine-character NbrLinked prefix. For example,
						// NbrLinkedTasks gives LinkedItems.Tasks, or LinkedItems.Lists-Tasks when
						// ListManagerId is non-zero. A null ListManagerId counts as zero.
						string linkedName = metadata.Name.Substring(9);
						if (metadata.ListManagerId.GetValueOrDefault() != 0)
						{
							linkedName = "Lists-" + linkedName;
						}
						return string.Format("{0}.{1}", "LinkedItems", linkedName);
					}
					return null;
				}))
				.ForMember(d => d.Editable, o => o.MapFrom(s => s.IsColVisibleQuickEdit && !s.IsColLocked))
				.ForMember(d => d.Fixed, o => o.Ignore());

			// Every edit field gets a fixed width of 150 and is editable unless its column is
			// locked. The ignored members stay at their defaults.
			CreateMap<ZALNETIA.Common.Domain.Metadata, EditFieldResponse>()
				.ForMember(d => d.Type, o => o.MapFrom(s => s.FieldType))
				.ForMember(d => d.Caption, o => o.MapFrom(s => s.Caption))
				.ForMember(d => d.Editable, o => o.MapFrom(s => !s.IsColLocked))
				.ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
				.ForMember(d => d.Width, o => o.MapFrom(s => 150))
				.ForMember(d => d.Source, o => o.Ignore())
				.ForMember(d => d.Hidden, o => o.Ignore())
				.ForMember(d => d.DefaultValue, o => o.Ignore())
				.ForMember(d => d.TemplateValue, o => o.Ignore())
				.ForMember(d => d.ValidationRules, o => o.Ignore())
				.ForMember(d => d.Actions, o => o.Ignore());

			CreateMap<ZALNETIA.Common.Domain.Metadata, GroupByFieldResponse>()
				.ForMember(d => d.Name, o => o.MapFrom(s => (!string.IsNullOrEmpty(s.ListTypeCode) && s.ColNbr <= 35) ? string.Format("Field{0}", s.ColNbr) : s.Name));
		}
	}
}
