/*
 * Defines AutoMapper maps between the test host entity and its API request and response shapes.
 * Responses flatten the entity's agent array into one comma-separated string. Post and patch
 * requests split that string back into a trimmed array. The patch map copies a member only when
 * the request supplies it, so mapping a patch onto a loaded entity leaves absent fields unchanged.
 * Both request maps ignore members such as the id, dates, counters and names, so those members are
 * never taken from a request.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.TestHost;
using System;
using System.Linq;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper reads Profile subclasses when it builds its configuration, and each map here is
    /// registered once in the constructor.
    /// </summary>
    public class TestHostProfile : Profile
    {
        public TestHostProfile()
        {
            this.CreateMap<TestHost, TestHostResponseSingle>()
                .ForMember(d => d.Agents, o =>
                {
                    // A null Agents array becomes an empty string rather than null; for example
                    // ["a","b"] maps to "a,b". Linked item and project members are left unset by
                    // this map.
                    o.MapFrom(s => s.Agents != null ? string.Join(",", s.Agents) : string.Empty);
                })
                .ForMember(d => d.LinkedItems, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore());

            // Every ignored member in this map is never written, so on an existing entity it keeps
            // its stored value. Ignore also stops AutoMapper's configuration check from reporting
            // these members as unmapped.
            this.CreateMap<TestHostPatchRequest, TestHost>()
                .ForMember(d => d.Agents, o =>
                {
                    // A null Agents string means the field was not sent, so the entity's current
                    // agents stay as they are. An empty or whitespace string instead clears them
                    // to an empty array.
                    o.Condition(r => r.Agents != null);
                    o.MapFrom((request, testHost) =>
                    {
                        if (string.IsNullOrWhiteSpace(request.Agents))
                        {
                            return new string[] { };
                        }

                        // Split keeps empty entries, so "a,,b" gives three items with an empty
                        // middle one. Each item is then trimmed in place, so "a , b" becomes
                        // ["a","b"].
                        var agents = request.Agents.Split(',');

                        for (var i = 0; i < agents.Length; i++)
                        {
                            agents[i] = agents[i].Trim();
                        }

                        return agents;
                    });
                })
                .ForMember(d => d.DeptId, o =>
                {
                    // Nullable value members are copied only when they hold a value, so a patch
                    // cannot set them back to null.
                    o.Condition(r => r.DeptId.HasValue);
                })
                .ForMember(d => d.AssigneeUserId, o =>
                {
                    o.Condition(r => r.AssigneeUserId.HasValue);
                })
                .ForMember(d => d.Description, o =>
                {
                    // Reference members use a null check in the same way; an empty string still
                    // passes and overwrites the stored value.
                    o.Condition(r => r.Description != null);
                })
                .ForMember(d => d.HostConfiguration, o =>
                {
                    o.Condition(r => r.HostConfiguration != null);
                })
                .ForMember(d => d.HostName, o =>
                {
                    o.Condition(r => r.HostName != null);
                })
                .ForMember(d => d.IsActive, o =>
                {
                    o.Condition(r => r.IsActive.HasValue);
                })
                .ForMember(d => d.OS, o =>
                {
                    o.Condition(r => r.OS != null);
                })
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.LastActivityDate, o => o.Ignore())
                .ForMember(d => d.AgentVersion, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.LastActivityStatus, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.SecurityToken, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .PatchCustomsToDomain();

            // Unlike the patch map, Agents has no condition here, so a missing or blank string
            // yields an empty array rather than null. AssigneeUserId, which a patch can set, is
            // ignored on post along with Id and the other listed members.
            this.CreateMap<TestHostPostRequest, TestHost>()
            .ForMember(d => d.Agents, o =>
            {
                o.MapFrom((request, testHost) =>
                {
                    if (string.IsNullOrWhiteSpace(request.Agents))
                    {
                        return new string[] { };
                    }

                    var agents = request.Agents.Split(',');

                    for (var i = 0; i < agents.Length; i++)
                    {
                        agents[i] = agents[i].Trim();
                    }

                    return agents;
                });
            })
            .ForMember(d => d.Id, o => o.Ignore())
            .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
            .ForMember(d => d.Title, o => o.Ignore())
            .ForMember(d => d.DateOpened, o => o.Ignore())
            .ForMember(d => d.DateCreated, o => o.Ignore())
            .ForMember(d => d.DateUpdated, o => o.Ignore())
            .ForMember(d => d.LastActivityDate, o => o.Ignore())
            .ForMember(d => d.CreateUserId, o => o.Ignore())
            .ForMember(d => d.UpdateUserId, o => o.Ignore())
            .ForMember(d => d.AssigneeUserId, o => o.Ignore())
            .ForMember(d => d.LastActivityStatus, o => o.Ignore())
            .ForMember(d => d.AgentVersion, o => o.Ignore())
            .ForMember(d => d.OpenedByName, o => o.Ignore())
            .ForMember(d => d.UserName, o => o.Ignore())
            .ForMember(d => d.AssignedToName, o => o.Ignore())
            .ForMember(d => d.NotesDescription, o => o.Ignore())
            .ForMember(d => d.NbrFiles, o => o.Ignore())
            .ForMember(d => d.NbrNotes, o => o.Ignore())
            .ForMember(d => d.NbrTimesRun, o => o.Ignore())
            .ForMember(d => d.SecurityToken, o => o.Ignore())
            .ForMember(d => d.CustomFields, o => o.Ignore())
            .ForMember(d => d.CustomValues, o => o.Ignore());


            // Every member except StatusCode maps by matching names, and StatusCode is not set by
            // this map.
            this.CreateMap<TestHost, ElementsForLinkingResponse>()
                .ForMember(d => d.StatusCode, o => o.Ignore());
        }
    }
}
