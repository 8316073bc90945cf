/*
 * Registers AutoMapper maps between link entities and their DTOs. There is one map to the
 * response, one from the batch body, and one per item kind from its post request, built by Post.
 * Post reads each request type's entity code attribute and its LinkedEntityId property by
 * reflection once, when the profile is constructed. The maps then capture those results.
 */
using System.Reflection;
using AutoMapper;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.List;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;
using domain = ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile for the links between items (LinkedItemService). The request's Id names the item that links,
    /// its entity code is the one of the request's EntityCodeSpecificRequest attribute (the service checks the pair
    /// before the link is added); a new link is active.
    /// </summary>
    public class LinkedItemProfile : Profile
    {
        public LinkedItemProfile()
        {
            // Only the renamed members are configured and the rest map by name; LinkedFkId and
            // LinkedFKId differ only in case.
            CreateMap<domain.LinkedItem, LinkedItemResponse>()
                .ForMember(d => d.LinkId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.LinkedFKId, o => o.MapFrom(s => s.LinkedFkId));

            // The batch body carries the linked end alone: the service sets the linking end.
            CreateMap<LinkedItemPostBody, domain.LinkedItem>()
                .ForMember(d => d.LinkedFkId, o => o.MapFrom(s => s.LinkedEntityId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => true));

            // Each request type must carry EntityCodeSpecificRequestAttribute, or
            // GetCustomAttribute returns null and constructing the profile throws.
            Post<DefectLinkedItemPostRequest>();
            Post<ReleaseLinkedItemPostRequest>();
            Post<RequirementLinkedItemPostRequest>();
            Post<TestLinkedItemPostRequest>();
            Post<ProjectPlanLinkedItemPostRequest>();
            Post<TestHostLinkedItemPostRequest>();
            Post<TestSetLinkedItemPostRequest>();
            Post<TestConfigurationLinkedItemPostRequest>();
            Post<TestSheduleLinkedItemPostRequest>();
            Post<ProjectTaskLinkedItemPostRequest>();
            Post<ContactLinkedItemPostRequest>();
            Post<ListLinkedItemPostRequest>();
        }

        private void Post<TRequest>() where TRequest : IEntityIdSpecificDto<int>
        {
            var entityCode = typeof(TRequest).GetCustomAttribute<EntityCodeSpecificRequestAttribute>().EntityCode.ToString();
            // Looked up by name because the IEntityIdSpecificDto constraint only guarantees Id.
            // The value must be an int: a missing property or a null value makes mapping throw.
            var linkedEntityId = typeof(TRequest).GetProperty("LinkedEntityId");
            // Id is ignored, leaving the destination's value, since the request's Id goes to FKId.
            // EntityCode is the same captured string for every request of that type.
            CreateMap<TRequest, domain.LinkedItem>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => entityCode))
                .ForMember(d => d.LinkedFkId, o => o.MapFrom((s, d) => (int)linkedEntityId.GetValue(s)))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => true));
        }
    }
}
