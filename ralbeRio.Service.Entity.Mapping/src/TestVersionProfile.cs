/*
 * Defines the AutoMapper maps that turn a TestVersion into its single-item response or into a full
 * Test. The Test map links the version's TestId and TestStepVersions to the test's Id and
 * TestStep. It flattens nullable fields to plain values and ignores members that this map does not
 * fill.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.TestVersions;

namespace ralbeRio.Service.Entity.Mapping;

public class TestVersionProfile : Profile
{

    public TestVersionProfile()
    {
        CreateMap<TestVersion, TestVersionsResponseSingle>();

        // Each null source value becomes a default, so a null FolderId gives FolderId 0 and a null
        // LastRunDate gives DateTime.MinValue. After mapping, a stored 0 and a missing value look
        // the same. The ignored link counts, step text, custom fields, host and folder flags keep
        // the destination's values. Marking them ignored also keeps AutoMapper's configuration
        // validation from reporting them as unmapped.
        CreateMap<TestVersion, Test>()
        .ForMember(d => d.Id, o => o.MapFrom(s => s.TestId))
        .ForMember(d => d.TestStep, o => o.MapFrom(s => s.TestStepVersions))

        .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
        .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreateUserId ?? 0))
        .ForMember(d => d.NbrSteps, o => o.MapFrom(s => s.NbrSteps ?? 0))
        .ForMember(d => d.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured ?? 0))
        .ForMember(d => d.LastRunDate, o => o.MapFrom(s => s.LastRunDate ?? DateTime.MinValue))
        .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
        .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))
        .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId ?? 0))
        .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
        .ForMember(d => d.ScriptSourceId, o => o.MapFrom(s => s.ScriptSourceId ?? 0))

        .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
        .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
        .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
        .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
        .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
        .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
        .ForMember(d => d.NbrLinkedTestSchedules, o => o.Ignore())
        .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
        .ForMember(d => d.Steps, o => o.Ignore())
        .ForMember(d => d.ExpectedResult, o => o.Ignore())
        .ForMember(d => d.CustomFields, o => o.Ignore())
        .ForMember(d => d.HostId, o => o.Ignore())
        .ForMember(d => d.DefaultHostName, o => o.Ignore())
        .ForMember(d => d.FolderIsActive, o => o.Ignore())
        ;
    }
}
