/*
 * Defines two-way AutoMapper conversions between the storage-side contact record and the domain
 * contact. Storage keeps "no value" as sentinels (DateTime.MinValue for dates, 0 for ids and
 * counts), while the domain uses nullable members. So the forward map turns sentinels into null,
 * and the reverse map turns null back into sentinels. Members that exist only on the domain side
 * are ignored in the forward map.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.Mapping.Utils;


namespace welvoDor.Service.Entity.Mapping
{
    /// <summary>
    /// Maps are declared only in the constructor, so they exist once an AutoMapper configuration
    /// loads this profile.
    /// </summary>
    public class ContactProfile : Profile
    {
        public ContactProfile()
        {
            // Storage to domain. For example, a Date1stContact of DateTime.MinValue becomes null
            // and ImportId 0 becomes null, while NbrFiles 5 stays 5. The Ignore calls leave those
            // domain members unset here, which also keeps configuration validation from reporting
            // them as unmapped.
            CreateMap<DataObjects.Contact, ZALNETIA.Common.Domain.Contact>()
                    .ForMember(x => x.Id, o => o.MapFrom(s => s.ContactId))
                    .ForMember(x => x.StatusCode, o => o.MapFrom(s => s.Status))
                    .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                    .ForMember(x => x.Date1stContact,
                               o => o.MapFrom(s => s.Date1stContact == DateTime.MinValue ? (DateTime?) null : s.Date1stContact))
                    .ForMember(x => x.DateCallBack,
                               o => o.MapFrom(s => s.DateCallBack == DateTime.MinValue ? (DateTime?)null : s.DateCallBack))
                    .ForMember(x => x.ImportId, o => o.MapFrom(s => s.ImportId == 0 ? (int?) null : s.ImportId))
                    .ForMember(x => x.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?) null : s.NbrFiles))
                    .ForMember(x => x.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? (int?)null : s.NbrNotes))
                    .ForMember(x => x.NbrEvents, o => o.MapFrom(s => s.NbrEvents == 0 ? (int?)null : s.NbrEvents))
                    .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                    .ForMember(d => d.NbrAddresses, o => o.Ignore())
                    .ForMember(d => d.NbrEscalations, o => o.Ignore())
                    .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                    .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                    .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                    .ForMember(d => d.CustomValues, o => o.Ignore())
                    .ForMember(d => d.FolderIsActive, o => o.Ignore());

            // Domain to storage. A null Date1stContact or DateCallBack becomes DateTime.MinValue
            // and a null ImportId becomes 0, so those values round-trip to what was stored. The
            // Nbr counts are mapped directly, with no ?? 0 fallback. The finished map expression
            // is passed to MapCustoms.IgnoreCustomFieldName with both contact types.
            MapCustoms.IgnoreCustomFieldName<ZALNETIA.Common.Domain.Contact, DataObjects.Contact>(
                CreateMap<ZALNETIA.Common.Domain.Contact, DataObjects.Contact>()
                    .ForMember(x => x.ContactId, o => o.MapFrom(s => s.Id))
                    .ForMember(x => x.Status, o => o.MapFrom(s => s.StatusCode))
                    .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                    .ForMember(x => x.Date1stContact, o => o.MapFrom(s => s.Date1stContact ?? DateTime.MinValue))
                    .ForMember(x => x.DateCallBack, o => o.MapFrom(s => s.DateCallBack ?? DateTime.MinValue))
                    .ForMember(x => x.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
                    .ForMember(x => x.NbrFiles, o => o.MapFrom(s => s.NbrFiles))
                    .ForMember(x => x.NbrNotes, o => o.MapFrom(s => s.NbrNotes))
                    .ForMember(x => x.NbrEvents, o => o.MapFrom(s => s.NbrEvents))
                    .ForMember(d => d.CustomFields,            o => o.Ignore())
                    .ForMember(d => d.CustomFieldNames,        o => o.Ignore()));
                    
        }
    }
}
