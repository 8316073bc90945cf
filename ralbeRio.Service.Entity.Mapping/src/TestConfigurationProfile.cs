/*
 * Holds the AutoMapper rules that turn test configurations into API responses and turn API
 * requests into test configurations. Four maps are registered: domain to full response, patch
 * request onto domain, post request to domain, and domain to the linking-list response. The patch
 * map writes only the fields the caller supplied, while the post map copies every mapped field and
 * defaults IsActive to true. Both request maps ignore audit data, link counts, file and note
 * counts, display names and custom data, so a request never sets them.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.TestConfiguration;
using System;
using TestConfiguration = ZALNETIA.Common.Domain.TestConfiguration;

namespace ralbeRio.Service.Entity.Mapping
{
    public class TestConfigurationProfile : Profile
    {
        public TestConfigurationProfile()
        {
            // LinkedItems and LinkedItemId are not filled from the domain object; after mapping
            // they keep the response object's own values.
            CreateMap<TestConfiguration, TestConfigurationResponseSingle>()
                .ForMember(d => d.LinkedItems, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore());

            // A member whose Condition is false is not assigned, so when this map writes onto an
            // existing entity, that member keeps its current value. PatchCustomsToDomain is
            // applied to this map after all of its member rules.
            CreateMap<TestConfigurationPatchRequest, TestConfiguration>()
                .ForMember(d => d.Title, o =>
                {
                    // Only null skips the write; an empty Title is not null, so it still
                    // overwrites the stored title.
                    o.Condition(s => s.Title != null);
                })
                .ForMember(d => d.FolderId, o =>
                {
                    // Nullable members use HasValue: a null FolderId keeps the current folder, and
                    // a FolderId of 7 sets it to 7. OwnerUserId, OriginalId, IsActive and IsCBT
                    // below follow the same rule.
                    o.Condition(s => s.FolderId.HasValue == true);
                })
                .ForMember(d => d.Description, o =>
                {
                    o.Condition(s => s.Description != null);
                })
                .ForMember(d => d.OwnerUserId, o =>
                {
                    o.Condition(s => s.OwnerUserId.HasValue == true);
                })
                .ForMember(d => d.OriginalId, o =>
                {
                    o.Condition(s => s.OriginalId.HasValue == true);
                })
                .ForMember(d => d.IsActive, o =>
                {
                    // An IsActive of false is a value, so it is written; only a missing value
                    // leaves the flag as it is.
                    o.Condition(s => s.IsActive.HasValue == true);
                })
                .ForMember(d => d.IsCBT, o =>
                {
                    o.Condition(s => s.IsCBT.HasValue == true);
                })
                .ForMember(d => d.OperatingSystem, o =>
                {
                    // OperatingSystem, Browser and Resolution are checked against null like Title,
                    // so a missing value keeps the stored one.
                    o.Condition(s => s.OperatingSystem != null);
                })
                .ForMember(d => d.Browser, o =>
                {
                    o.Condition(s => s.Browser != null);
                })
                .ForMember(d => d.Resolution, o =>
                {
                    o.Condition(s => s.Resolution != null);
                })
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestHosts, o => o.Ignore())
                .ForMember(d => d.ImportId, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore()).PatchCustomsToDomain();

            // With IsActive ?? true, an omitted flag becomes true and an explicit false stays
            // false. Id is ignored, so a new entity never takes its identifier from the request.
            // This map has no member conditions, so a null source field is written as null.
            CreateMap<TestConfigurationPostRequest, TestConfiguration>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestHosts, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ImportId, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore());


            // StatusCode is not filled by this map and keeps the response object's own value.
            CreateMap<TestConfiguration, ElementsForLinkingResponse>()
              .ForMember(d => d.StatusCode, o => o.Ignore());
        }
    }
}
