/*
 * Sets up AutoMapper maps in both directions between the data-layer test record and the Test DTO.
 * Empty-value markers in the record (DateTime.MinValue, rule id 0) become nulls in the DTO and go
 * back on the return trip. The record's "Y"/"N" active flag is turned into a bool. Both maps carry
 * the TestId/Id and ProjId/ProjectId renames.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.Common.DTO.Types;
using welvoDor.Service.Entity.Mapping.Utils;
using DataTestObj = welvoDor.Service.Entity.DataObjects.Test;


namespace welvoDor.Service.Entity.Mapping
{
    public class TestProfile : Profile
    {
        /// <summary>
        /// Both maps are registered here, so they exist once this profile is added to a mapper
        /// configuration.
        /// </summary>
        public TestProfile()
        {
            // Record to DTO: a MinValue date or a rule id of 0 becomes null. IsActive becomes true
            // only for "y" in either case; "N", "yes" or "" give false. Each Ignore leaves that
            // DTO member at its default and stops AutoMapper from treating it as unmapped, so
            // something other than this map must fill those members.
            CreateMap<DataTestObj, Test>()
                .ForMember(x => x.DateLastEscalated, o => o.MapFrom(s => (s.DateLastEscalated == DateTime.MinValue) ? (DateTime?)null : s.DateLastEscalated))
                .ForMember(x => x.LastEscalationRuleId, o => o.MapFrom(s => (s.LastEscalationRuleId == 0) ? (int?)null : s.LastEscalationRuleId))
                .ForMember(x => x.Id, o => o.MapFrom(s => s.TestId))
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                       .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive.ToLower() == "y" ? true : false))

            .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
            .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
            .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
            .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
            .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
            .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
            .ForMember(d => d.NbrLinkedTestSchedules, o => o.Ignore())
            .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
            .ForMember(d => d.IsTokenized, o => o.Ignore())
            .ForMember(d => d.IterationCnt, o => o.Ignore())
            .ForMember(d => d.TokenFileTitle, o => o.Ignore())
            .ForMember(d => d.TestTokens, o => o.Ignore())
            .ForMember(d => d.IsAutomated, o => o.Ignore())
            .ForMember(d => d.Steps, o => o.Ignore())
            .ForMember(d => d.ExpectedResult, o => o.Ignore())
            .ForMember(d => d.LastRunTestConfigId, o => o.Ignore())
            .ForMember(d => d.LastRunTestConfigName, o => o.Ignore())
            .ForMember(d => d.LastRunReleaseId, o => o.Ignore())
            .ForMember(d => d.LastRunReleaseName, o => o.Ignore())
            .ForMember(d => d.TestStep, o => o.Ignore())

            .ForMember(d => d.HostId, o => o.Ignore())
            .ForMember(d => d.DefaultHostName, o => o.Ignore())
            .ForMember(d => d.NbrSchedules, o => o.Ignore())
            .ForMember(d => d.NbrAutomations, o => o.Ignore())
            .ForMember(d => d.CustomFields, o => o.Ignore())
            .ForMember(d => d.CustomValues, o => o.Ignore())
            .ForMember(d => d.TestParams, o => o.Ignore())
            .ForMember(d => d.FolderIsActive, o => o.Ignore());

            // DTO to record: true is written as "Y" and false as "N". Null DateLastEscalated
            // becomes DateTime.MinValue and null LastEscalationRuleId becomes 0, which the other
            // map reads back as null, so those nulls survive a round trip.
            CreateMap<Test, DataTestObj>()
                    .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                    .ForMember(x => x.DateLastEscalated, o => o.MapFrom(s => s.DateLastEscalated ?? DateTime.MinValue))
                    .ForMember(x => x.LastEscalationRuleId, o => o.MapFrom(s => s.LastEscalationRuleId ?? 0))
                    .ForMember(x => x.TestId, o => o.MapFrom(s => s.Id))
                    .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                    .ForMember(d => d.CustomFields, o => o.Ignore())
                    .ForMember(d => d.CustomFieldNames, o => o.Ignore())

                    .IgnoreCustomFieldName<Test, DataTestObj>();
        }
    }
}
