/*
 * Registers AutoMapper maps in both directions between the domain TestSet and the data-object
 * TestSet. Toward the data object, booleans become "Y"/"N" flags, and a missing escalation date or
 * rule id becomes DateTime.MinValue or 0. The reverse map turns those sentinels back into null and
 * the flags back into booleans. The domain-to-data map is passed to
 * MapCustoms.IgnoreCustomFieldName as it is built, while the reverse map is registered directly.
 */
using System;
using AutoMapper;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Types;
using welvoDor.Service.Entity.Mapping.Utils;

namespace welvoDor.Service.Entity.Mapping
{
    public class TestSetProfile : Profile
    {
        public TestSetProfile()
        {
            // Custom-field members are ignored on the data object. A null DateLastEscalated or
            // LastEscalationRuleId is stored as DateTime.MinValue or 0 instead of staying null.
            MapCustoms.IgnoreCustomFieldName<ZALNETIA.Common.Domain.TestSet, TestSet>(
                CreateMap<ZALNETIA.Common.Domain.TestSet, DataObjects.TestSet>()
                    .ForMember(x => x.TestSetId, o => o.MapFrom(s => s.Id))
                    .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                    .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                    .ForMember(x => x.IsSequential, o => o.MapFrom(s => s.IsSequential ? "Y" : "N"))
                    .ForMember(x => x.DateLastEscalated, o => o.MapFrom(s => s.DateLastEscalated ?? DateTime.MinValue))
                    .ForMember(x => x.LastEscalationRuleId, o => o.MapFrom(s => s.LastEscalationRuleId ?? 0))
                    .ForMember(d => d.CustomFields, o => o.Ignore())
                    .ForMember(d => d.CustomFieldNames, o => o.Ignore()));

            // Flags are compared case-insensitively with "y", so "Y" or "y" gives true and any
            // other value, such as "N", gives false. A date equal to DateTime.MinValue or a rule
            // id of 0 reads back as null, so a stored rule id of 0 cannot survive a round trip.
            // The ignored members have no source here, and listing them keeps AutoMapper
            // configuration validation from reporting them as unmapped.
            CreateMap<DataObjects.TestSet, ZALNETIA.Common.Domain.TestSet>()
                    .ForMember(x => x.Id, o => o.MapFrom(s => s.TestSetId))
                    .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                    .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive.ToLower() == "y" ? true : false))
                    .ForMember(x => x.IsSequential, o => o.MapFrom(s => s.IsSequential.ToLower() == "y" ? true : false))
                    .ForMember(x => x.DateLastEscalated, o => o.MapFrom(s => s.DateLastEscalated == DateTime.MinValue ? (DateTime?)null : s.DateLastEscalated))
                    .ForMember(x => x.LastEscalationRuleId, o => o.MapFrom(s => s.LastEscalationRuleId == 0 ? (int?)null : s.LastEscalationRuleId))
                    .ForMember(x => x.ProjName, o => o.Ignore())
                    .ForMember(x => x.NbrLinkedProjectTasks, o => o.Ignore())
                    .ForMember(x => x.NbrLinkedTestConfigurations, o => o.Ignore())
                    .ForMember(x => x.NbrLinkedBugs, o => o.Ignore())
                    .ForMember(x => x.NbrLinkedReleases, o => o.Ignore())
                    .ForMember(x => x.NbrLinkedFunctionalSpecs, o => o.Ignore())
                    .ForMember(x => x.NbrLinkedTestSchedules, o => o.Ignore())
                    .ForMember(x => x.LastRunReleaseId, o => o.Ignore())
                    .ForMember(x => x.LastRunReleaseName, o => o.Ignore())
                    .ForMember(x => x.LastRunTestConfigId, o => o.Ignore())
                    .ForMember(x => x.LastRunTestConfigName, o => o.Ignore())
                    .ForMember(x => x.AllowRun, o => o.Ignore())
                    .ForMember(x => x.NbrSchedules, o => o.Ignore())
                    .ForMember(d => d.CustomFields, o => o.Ignore())
                    .ForMember(d => d.CustomValues, o => o.Ignore())
                    .ForMember(d => d.TestSetParams, o => o.Ignore())
                    .ForMember(d => d.FolderIsActive, o => o.Ignore())
                    .ForMember(d => d.HostId, o => o.Ignore())
                    .ForMember(d => d.DefaultHostName, o => o.Ignore());
        }
    }
}
