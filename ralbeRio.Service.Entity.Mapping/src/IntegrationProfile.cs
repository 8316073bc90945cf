/*
 * AutoMapper profile that converts between domain integration records and the API's integration
 * request and response objects. Its constructor registers four maps. Two build responses, one from
 * a stored integration and one from a bare integration type. The other two turn a create request
 * into a domain integration and apply a partial update request onto one.
 */
using System;
using AutoMapper;
using ralbeRio.Service.Entity.UI.Integration;
using DB = ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain;
using System.Linq;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// Loaded by AutoMapper as a profile; every map is registered once when the constructor runs.
    /// </summary>
    public class IntegrationProfile : Profile
    {

        public IntegrationProfile()
        {
            #region "Domain to Entities mapping"

            // PasswordStored is true only when Password holds non-whitespace text, so null, "" and
            // "   " all give false; other members map by matching names.
            CreateMap<DB.Integration, IntegrationResponse>()
                .ForMember(d => d.PasswordStored, o => o.MapFrom(s => !String.IsNullOrWhiteSpace(s.Password)));

            // Id is set to Guid.Empty and the type's own Id goes to TypeId, so the response
            // describes a type with no saved integration. Ignored members keep their default
            // values on the new response.
            CreateMap<DB.IntegrationType, IntegrationResponse>()
                .ForMember(x => x.Id, o => o.MapFrom(s => Guid.Empty))
                .ForMember(x => x.TypeId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.IntegrationType, o => o.MapFrom(s => s.Title))
                .ForMember(x => x.IntegrationSettings, o => o.MapFrom(s => s.Settings))
                .ForMember(x => x.IsPrivate, o => o.MapFrom(s => s.IsPrivate))
                .ForMember(x => x.IsSaaS, o => o.MapFrom(s => s.IsSaaS))
                //Temporary, to be ignoring while mapping until these properties are used from integration type
                .ForMember(x => x.Title, o => o.Ignore())
                .ForMember(x => x.DeptId, o => o.Ignore())
                .ForMember(x => x.UserId, o => o.Ignore())
                .ForMember(x => x.IsActive, o => o.Ignore())
                .ForMember(x => x.URL, o => o.Ignore())
                .ForMember(x => x.Login, o => o.Ignore())
                .ForMember(x => x.PasswordStored, o => o.Ignore())
                .ForMember(x => x.Settings, o => o.Ignore());

            #endregion

            #region "Entities to Domain mapping"


            // Ignored members are never copied from the request, so they keep whatever the
            // destination already holds, or their defaults on a fresh Integration.
            CreateMap<IntegrationPostRequest, DB.Integration>()
                .ForMember(x => x.Id, o => o.Ignore())
                .ForMember(x => x.DeptId, o => o.Ignore())
                .ForMember(x => x.UserId, o => o.Ignore())
                .ForMember(x => x.IsActive, o => o.Ignore())
                .ForMember(x => x.IntegrationSettings, o => o.Ignore())
                .ForMember(x => x.IntegrationType, o => o.Ignore())
                .ForMember(x => x.Description, o => o.Ignore())
                .ForMember(x => x.IsPrivate, o => o.Ignore())
                .ForMember(x => x.IsSaaS, o => o.Ignore())
                .ForMember(x => x.ServiceURL, o => o.Ignore())
                .ForMember(x => x.ExternalURL, o => o.Ignore());


            // Each Condition copies a member only when the request supplies it. For example, a
            // patch carrying only Title "X" changes Title and leaves URL, Login, Password,
            // Settings, TypeId and IsActive as they were on the destination.
            CreateMap<IntegrationPatchRequest, DB.Integration>()
                .ForMember(x => x.Title, o => o.Condition(s => s.Title != null))
                .ForMember(x => x.URL, o => o.Condition(s => s.URL != null))
                .ForMember(x => x.Login, o => o.Condition(s => s.Login != null))
                .ForMember(x => x.Password, o => o.Condition(s => s.Password != null))
                .ForMember(x => x.Settings, o => o.Condition(s => s.Settings != null))
                .ForMember(x => x.TypeId, o => o.Condition(s => s.TypeId.HasValue))
                .ForMember(x => x.IsActive, o => o.Condition(s => s.IsActive.HasValue))
                .ForMember(x => x.DeptId, o => o.Ignore())
                .ForMember(x => x.UserId, o => o.Ignore())
                .ForMember(x => x.IntegrationSettings, o => o.Ignore())
                .ForMember(x => x.IntegrationType, o => o.Ignore())
                .ForMember(x => x.Description, o => o.Ignore())
                .ForMember(x => x.IsPrivate, o => o.Ignore())
                .ForMember(x => x.IsSaaS, o => o.Ignore())
                .ForMember(x => x.ServiceURL, o => o.Ignore())
                .ForMember(x => x.ExternalURL, o => o.Ignore());



            #endregion
        }
    }
}
