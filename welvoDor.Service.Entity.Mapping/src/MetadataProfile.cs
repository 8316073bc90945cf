/*
 * Converts a domain Metadata record into a Grid data object through an AutoMapper profile. Fields
 * are renamed, for example Id to GridId and EntityCode to FormName. Nullable numbers are flattened
 * to 0, boolean flags become "Y" or "N" strings, and the field type name is parsed into an integer
 * code.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.DataObjects;
using System;

namespace welvoDor.Service.Entity.Mapping
{
    public class MetadataProfile : Profile
    {
        public MetadataProfile()
        {
            
            CreateMap<ZALNETIA.Common.Domain.Metadata, welvoDor.Service.Entity.DataObjects.Grid>()                
                .ForMember(x => x.GridId, o => { o.MapFrom(s => s.Id); })
                .ForMember(x => x.ColName, o => { o.MapFrom(s => s.Name); })
                .ForMember(x => x.ColCaption, o => { o.MapFrom(s => s.Caption); })
                .ForMember(x => x.FormName, o => { o.MapFrom(s => s.EntityCode); })
                .ForMember(x => x.DataType, o => { o.MapFrom(s => s.FieldType); })
                .ForMember(x => x.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(x => x.ColDataType, o => { o.MapFrom(s => (int)Enum.Parse(typeof(FieldTypes), s.FieldType)); })
                .ForMember(x => x.MinValue, o => { o.MapFrom(s => s.MinValue ?? 0); })
                .ForMember(x => x.MaxValue, o => { o.MapFrom(s => s.MaxValue ?? 0); })
                .ForMember(x => x.DisplayWidthPx, o => { o.MapFrom(s => (s.DisplayWidthPx ?? 0)); })
                .ForMember(x => x.BasedOnGridId, o => { o.MapFrom(s => (s.BasedOnGridId ?? 0)); })
                .ForMember(x => x.IsColLocked, o => { o.MapFrom(s => (s.IsColLocked ? "Y" : "N")); })
                .ForMember(x => x.AllowGrouping, o => { o.MapFrom(s => (s.AllowGrouping ? "Y" : "N")); })
                .ForMember(x => x.IsDetailedLinkVisible, o => { o.MapFrom(s => (s.IsDetailedLinkVisible ? "Y" : "N")); })
                .ForMember(x => x.IsFieldBasedChoiceList, o => { o.MapFrom(s => (s.IsFieldBasedChoiceList ? "Y" : "N")); })
                .ForMember(x => x.IsColVisible, o => { o.MapFrom(s => (s.IsColVisible ? "Y" : "N")); })
                .ForMember(x => x.IsColVisibleQuickEdit, o => { o.MapFrom(s => (s.IsColVisibleQuickEdit ? "Y" : "N")); })
                .ForMember(x => x.IsInternalUseOnly, o => { o.MapFrom(s => (s.IsInternalUseOnly ? "Y" : "N")); })
                .ForMember(x => x.IsRequired, o => { o.MapFrom(s => (s.IsRequired ? "Y" : "N")); })
                .ForMember(x => x.ListOfValues, o => { o.Ignore(); })
                ;
        }
    }
}
