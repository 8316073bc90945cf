/*
 * Configures AutoMapper maps for the V2 host API: stored host entities become single-host
 * responses, and V2 patch and create requests are copied onto host entities. The base request maps
 * include the V2 maps, so a request typed as its base but holding a V2 instance uses the V2 rules,
 * while any other subtype maps nothing. Patch members are copied only when their matching HasValue
 * flag is set, so absent fields leave an existing entity's values in place. Create members are
 * copied without flags. Every destination member not named is ignored.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.DTO.V2.TestHost;

namespace AlmeVia.AutomationService.Mapping.V2
{
    public class TestHostProfileV2:Profile
    {
        public TestHostProfileV2() :base()
        {
            // The response token is the text form of the entity's token; the other response
            // members follow AutoMapper's name matching.
            CreateMap<TestHost, ResponseSingleHost>()
                .ForMember(d => d.SecurityToken, o => o.MapFrom(s => s.SecurityToken.ToString()));

            // Ignoring all members here means only the included V2 map does any copying; a
            // base-typed source of another runtime type leaves the entity untouched.
            CreateMap<RequestHostPatchBase, TestHost>()
                .Include<RequestHostPatchV2, TestHost>()
                .ForAllMembers(o => o.Ignore());

            // Id always takes HostId whatever the flags say. Audit, date, token, note, file and
            // activity members are never written by a patch.
            CreateMap<RequestHostPatchV2, TestHost>()
                .ForMember(d => d.HostName, o =>
                {
                    // The flag, not the value, decides: a set flag with a null name writes null
                    // onto the entity.
                    o.Condition(r => r.HostNameHasValue);
                    o.MapFrom(s => s.HostName);
                })
                .ForMember(d => d.HostConfiguration, o =>
                {
                    o.Condition(r => r.HostConfigurationHasValue);
                    o.MapFrom(s => s.HostConfiguration);
                })
                .ForMember(d => d.Agents, o =>
                {
                    o.Condition(r => r.AgentsHasValue);
                    o.MapFrom(s => s.Agents);
                })
                .ForMember(d => d.OS, o =>
                {
                    o.Condition(r => r.OSHasValue);
                    o.MapFrom(s => s.OS);
                })
                .ForMember(d => d.IsActive, o =>
                {
                    // For example, IsActiveHasValue true with IsActive null sets the host active,
                    // IsActive false sets it inactive, and a cleared flag keeps the current value.
                    o.Condition(r => r.IsActiveHasValue);
                    o.MapFrom(s => s.IsActive.HasValue ? s.IsActive : true);
                })
                .ForMember(d => d.Id, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.Description, s => s.Ignore())
                .ForMember(d => d.DeptId, s => s.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.SecurityToken, o => o.Ignore())
                .ForMember(d => d.LastActivityDate, o => o.Ignore())
                .ForMember(d => d.LastActivityStatus, o => o.Ignore())
                .ForMember(d => d.AgentVersion, o =>
                {
                    // AgentVersion follows the same flag rule as the other patchable members.
                    o.Condition(r => r.AgentVersionHasValue);
                    o.MapFrom(s => s.AgentVersion);
                })
                .ForAllOtherMembers(o => o.Ignore())
                ;

            // Same include-and-ignore arrangement as the patch base map, applied to create
            // requests.
            CreateMap<RequestHostPostBase, TestHost>()
                .Include<RequestHostPostV2, TestHost>()
                .ForAllMembers(o => o.Ignore());

            // Creation copies name, OS, agents, configuration and agent version with no flags, so
            // missing values arrive as null or default. IsActive becomes true when null, and Id is
            // never taken from the request.
            CreateMap<RequestHostPostV2, TestHost>()
                .ForMember(d => d.HostName, o => o.MapFrom(s => s.HostName))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive.HasValue ? s.IsActive : true))
                .ForMember(d => d.OS, o => o.MapFrom(s => s.OS))
                .ForMember(d => d.Agents, o => o.MapFrom(s=>s.Agents))
                .ForMember(d => d.HostConfiguration, o => o.MapFrom(s => s.HostConfiguration))

                .ForMember(d => d.Id, o=>o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.Description, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.SecurityToken, o => o.Ignore())
                .ForMember(d => d.LastActivityDate, o => o.Ignore())
                .ForMember(d => d.LastActivityStatus, o => o.Ignore())

                .ForMember(d => d.AgentVersion, o => o.MapFrom(s => s.AgentVersion))

                .ForAllOtherMembers(o=> o.Ignore())
                ;
        }
    }
}
