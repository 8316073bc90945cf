/*
 * AutoMapper profile that moves test set items between the domain TestSetItem and its UI request
 * and response types. The response and add maps rename three members and match every other member
 * by name. The two patch maps put a Condition on each optional member, so a member whose source
 * value is null is skipped. When mapping onto an existing item, that member keeps its stored
 * value.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.TestSetItem;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// Maps the items of a test set. The item's own active flag is IsTestSetItemActive on the wire and IsActive in the
    /// domain; its parameters are TestParams and TestSetItemParams; the test's default host is DefaultHostId and HostId.
    /// </summary>
    public class TestSetItemProfile : Profile
    {
        public TestSetItemProfile()
        {
            // Members not listed here are matched by name, so a new member needs either a
            // same-named counterpart or its own ForMember.
            CreateMap<TestSetItem, TestSetItemResponseSingle>()
                .ForMember(d => d.IsTestSetItemActive, o => o.MapFrom(s => s.IsActive))
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.TestParams, o => o.MapFrom(s => s.TestSetItemParams));

            // Reverses the response renames: IsTestSetItemActive, DefaultHostId and TestParams go
            // back to their domain names.
            CreateMap<TestSetItemForAdd, TestSetItem>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsTestSetItemActive))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(s => s.TestParams));

            // Only supplied fields are copied onto the stored item.
            CreateMap<TestSetItemPatchRequest, TestSetItem>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.TestSetItemId))
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.TestId, o => o.Condition(s => s.TestId.HasValue))
                .ForMember(d => d.IsActive, o => { o.Condition(s => s.IsTestSetItemActive.HasValue); o.MapFrom(s => s.IsTestSetItemActive); })
                .ForMember(d => d.IsStoppedOnFail, o => o.Condition(s => s.IsStoppedOnFail.HasValue))
                .ForMember(d => d.AssigneeUserId, o => o.Condition(s => s.AssigneeUserId.HasValue))
                .ForMember(d => d.HostId, o => { o.Condition(s => s.DefaultHostId.HasValue); o.MapFrom(s => s.DefaultHostId); })
                .ForMember(d => d.Seq, o => o.Condition(s => s.Seq.HasValue))
                .ForMember(d => d.TestSetItemParams, o => { o.Condition(s => s.TestParams != null); o.MapFrom(s => s.TestParams); });

            // Unlike the patch request map, Id is matched by name from the item and TestSetId is
            // ignored, so this map never changes the set an item belongs to. TestParams is tested
            // against null rather than HasValue, so any non-null value, even an empty one,
            // replaces the stored parameters.
            CreateMap<TestSetItemPatchItem, TestSetItem>()
                .ForMember(d => d.TestSetId, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.TestId, o => o.Condition(s => s.TestId.HasValue))
                .ForMember(d => d.IsActive, o => { o.Condition(s => s.IsTestSetItemActive.HasValue); o.MapFrom(s => s.IsTestSetItemActive); })
                .ForMember(d => d.IsStoppedOnFail, o => o.Condition(s => s.IsStoppedOnFail.HasValue))
                .ForMember(d => d.AssigneeUserId, o => o.Condition(s => s.AssigneeUserId.HasValue))
                .ForMember(d => d.HostId, o => { o.Condition(s => s.DefaultHostId.HasValue); o.MapFrom(s => s.DefaultHostId); })
                .ForMember(d => d.Seq, o => o.Condition(s => s.Seq.HasValue))
                .ForMember(d => d.TestSetItemParams, o => { o.Condition(s => s.TestParams != null); o.MapFrom(s => s.TestParams); });
        }
    }
}
