/*
 * Converts release records between the data-object form and the domain form in both directions, as
 * an AutoMapper profile. The data object marks a missing value with 0 or DateTime.MinValue and
 * stores flags as "Y"/"N" text, while the domain object uses nullable numbers and dates and real
 * booleans. The two maps are mirror images, so a record that goes out and back keeps its values,
 * except that flag text comes back upper-case. Members with matching names and types are copied by
 * AutoMapper's naming convention, and only the differing ones are spelled out.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.Mapping.Utils;

namespace welvoDor.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile that holds both release maps; it has no state of its own and only takes
    /// effect once it is added to a mapper configuration.
    /// </summary>
    public class ReleaseProfile : Profile
    {
        /// <summary>
        /// Both maps are registered here because AutoMapper reads a profile's maps from its
        /// constructor.
        /// </summary>
        public ReleaseProfile()
        {
            // Data to domain: each 0 or DateTime.MinValue becomes null, so a real zero is lost;
            // for example, PctComplete 0 arrives as null, not 0. ProjId is renamed to ProjectId. A
            // flag is true only when its text lower-cases to exactly "y", so "Y" and "y" give true
            // and "N", "yes" or an empty string give false. The ignored members have no source
            // here and keep their defaults; ignoring them keeps AutoMapper's configuration check
            // from reporting them as unmapped.
            CreateMap<welvoDor.Service.Entity.DataObjects.Release, ZALNETIA.Common.Domain.Release>()
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(x => x.ParentId, o => o.MapFrom(s => s.ParentId == 0 ? (int?)null : (int?)s.ParentId))
                .ForMember(x => x.ParentSeqNum, o => o.MapFrom(s => s.ParentSeqNum == 0 ? (int?)null : (int?)s.ParentSeqNum))
                .ForMember(x => x.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? (int?)null : (int?)s.NbrNotes))
                .ForMember(x => x.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?)null : (int?)s.NbrFiles))
                .ForMember(x => x.PctComplete, o => o.MapFrom(s => s.PctComplete == 0 ? (int?)null : (int?)s.PctComplete))
                .ForMember(x => x.ProjectedVariancePct, o => o.MapFrom(s => s.ProjectedVariancePct == 0 ? (int?)null : (int?)s.ProjectedVariancePct))
                .ForMember(x => x.ProjectedVarianceHrs, o => o.MapFrom(s => s.ProjectedVarianceHrs == 0 ? (decimal?)null : (decimal?)s.ProjectedVarianceHrs))
                .ForMember(x => x.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : (decimal?)s.EstHrs))
                .ForMember(x => x.ActHrs, o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : (decimal?)s.ActHrs))
                .ForMember(x => x.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : (decimal?)s.EstHrsRemaining))
                .ForMember(x => x.LastEscalationRuleId, o => o.MapFrom(s => s.LastEscalationRuleId == 0 ? (int?)null : (int?)s.LastEscalationRuleId))
                .ForMember(x => x.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured == 0 ? (int?)null : (int?)s.NbrFilesNotSecured))
                .ForMember(x => x.EstStartDate, o => o.MapFrom(s => s.EstStartDate == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstStartDate))
                .ForMember(x => x.EstFinishDate, o => o.MapFrom(s => s.EstFinishDate == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstFinishDate))
                .ForMember(x => x.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActStart))
                .ForMember(x => x.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActFinish))
                .ForMember(x => x.DateLastEscalated, o => o.MapFrom(s => s.DateLastEscalated == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.DateLastEscalated))
                .ForMember(x => x.IsAutoAdjustEstDates, o => o.MapFrom(s => s.IsAutoAdjustEstDates.ToLower() == "y" ? true : false))
                .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive.ToLower() == "y" ? true : false))
                .ForMember(x => x.FullReleaseNameWithFolder, o => o.Ignore())
                .ForMember(x => x.ImportId, o => o.Ignore())
                .ForMember(x => x.NbrLinkedTests, o => o.Ignore())
                .ForMember(x => x.CreatedUserName, o => o.Ignore())
                .ForMember(x => x.LinkNbr, o => o.Ignore())
                .ForMember(x => x.TestRunNbr, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                ;
            // Domain to data: each null becomes 0 or DateTime.MinValue again, the reverse of the
            // map above; for example, a null EstHrs is stored as 0. Booleans are written as
            // upper-case "Y" or "N", so a stored "y" read and written back becomes "Y". EstStart
            // and EstFinish are ignored, so they are not filled from EstStartDate or
            // EstFinishDate. IgnoreCustomFieldName, from the Utils namespace, is applied after all
            // the explicit member rules.
            CreateMap<ZALNETIA.Common.Domain.Release, welvoDor.Service.Entity.DataObjects.Release>()
                .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(x => x.ParentId, o => o.MapFrom(s => s.ParentId ?? 0))
                .ForMember(x => x.ParentSeqNum, o => o.MapFrom(s => s.ParentSeqNum ?? 0))
                .ForMember(x => x.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                .ForMember(x => x.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                .ForMember(x => x.PctComplete, o => o.MapFrom(s => s.PctComplete ?? 0))
                .ForMember(x => x.ProjectedVariancePct, o => o.MapFrom(s => s.ProjectedVariancePct ?? 0))
                .ForMember(x => x.ProjectedVarianceHrs, o => o.MapFrom(s => s.ProjectedVarianceHrs ?? 0))
                .ForMember(x => x.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0))
                .ForMember(x => x.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0))
                .ForMember(x => x.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? 0))
                .ForMember(x => x.LastEscalationRuleId, o => o.MapFrom(s => s.LastEscalationRuleId ?? 0))
                .ForMember(x => x.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured ?? 0))
                .ForMember(x => x.EstStartDate, o => o.MapFrom(s => s.EstStartDate ?? DateTime.MinValue))
                .ForMember(x => x.EstFinishDate, o => o.MapFrom(s => s.EstFinishDate ?? DateTime.MinValue))
                .ForMember(x => x.ActStart, o => o.MapFrom(s => s.ActStart ?? DateTime.MinValue))
                .ForMember(x => x.ActFinish, o => o.MapFrom(s => s.ActFinish ?? DateTime.MinValue))
                .ForMember(x => x.DateLastEscalated, o => o.MapFrom(s => s.DateLastEscalated ?? DateTime.MinValue))
                .ForMember(x => x.IsAutoAdjustEstDates, o => o.MapFrom(s => s.IsAutoAdjustEstDates ? "Y" : "N"))
                .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.EstStart, o => o.Ignore())
                .ForMember(d => d.EstFinish, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomFieldNames, o => o.Ignore())
                .IgnoreCustomFieldName()
                ;

        }
    }
}
