/*
 * Converts test sets and test set items between the domain objects and the V1 and V2 API objects.
 * For items, a DefaultHostId of 0 or less becomes a null HostId, and a null HostId goes back out
 * as 0. ToDtos and ToDictionary convert item parameters between the domain's name-keyed dictionary
 * and the API's array of pairs. The create and replace maps default a missing IsActive to true.
 * The patch maps copy a member only when its HasValue flag is set and ignore every other member,
 * so they are meant to be applied onto an existing object.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.TestParams;
using AlmeVia.Service.Entity.TestSetItems;
using V1 = AlmeVia.Service.Entity.TestSets.V1;
using V2 = AlmeVia.Service.Entity.TestSets.V2;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile for the test set and test set item API objects and their domain types.
    /// The API calls the host DefaultHostId (the domain HostId); item parameters travel as
    /// name/value pairs (the domain keeps them by name). Custom field values travel through
    /// DtoMapperBase, so CustomFields is ignored here.
    /// </summary>
    public class TestSetProfile : Profile
    {
        /// <summary>
        /// Registers every map once, when AutoMapper loads the profile, and no map depends on
        /// another. ToDtos and ToDictionary run only later, at mapping time, from inside the
        /// MapFrom lambdas.
        /// </summary>
        public TestSetProfile()
        {
            // In the V1 response, every member except CustomFields is matched by name, and the V1
            // response is given no host mapping here.
            CreateMap<TestSet, V1.ResponseTestSetSingle>()
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // The domain member is spelled AvgRunTimeFormated, so matching by name alone would
            // never fill AvgRunTimeFormatted. The host is renamed from HostId to DefaultHostId in
            // the same way.
            CreateMap<TestSet, V2.ResponseTestSetSingle>()
                .ForMember(d => d.AvgRunTimeFormatted, o => o.MapFrom(s => s.AvgRunTimeFormated))
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.CustomFields, o => o.Ignore());

            // POST and PUT: the whole set; a set is active unless the request says otherwise.
            CreateMap<V1.RequestTestSetPost, TestSet>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // Replace is mapped like create. A null IsActive becomes true, while an explicit false
            // stays false, so a client can deactivate a set only by sending false.
            CreateMap<V1.RequestTestSetPut, TestSet>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // Unlike the item maps, this map copies DefaultHostId to HostId as it is, with no step
            // that turns 0 into null. A request value of 0 therefore reaches HostId unchanged.
            CreateMap<V2.RequestTestSetPostV2, TestSet>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // Same rules as the V2 create map: IsActive defaults to true, and DefaultHostId is
            // copied straight into HostId.
            CreateMap<V2.RequestTestSetPutV2, TestSet>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.CustomFields, o => o.Ignore());

            // PATCH: only the fields the request sent (its HasValue flags).
            CreateMap<V1.RequestTestSetPatch, TestSet>()
                .ForMember(d => d.Title, o => { o.Condition(s => s.TitleHasValue); o.MapFrom(s => s.Title); })
                .ForMember(d => d.FolderId, o => { o.Condition(s => s.FolderIdHasValue); o.MapFrom(s => s.FolderId); })
                .ForMember(d => d.IsSequential, o => { o.Condition(s => s.IsSequentialHasValue); o.MapFrom(s => s.IsSequential); })
                .ForMember(d => d.AssigneeUserId, o => { o.Condition(s => s.AssigneeUserIdHasValue); o.MapFrom(s => s.AssigneeUserId); })
                .ForMember(d => d.StatusCode, o => { o.Condition(s => s.StatusCodeHasValue); o.MapFrom(s => s.StatusCode); })
                .ForMember(d => d.PriorityCode, o => { o.Condition(s => s.PriorityCodeHasValue); o.MapFrom(s => s.PriorityCode); })
                .ForMember(d => d.ExecutionType, o => { o.Condition(s => s.ExecutionTypeHasValue); o.MapFrom(s => s.ExecutionType); })
                .ForMember(d => d.Description, o => { o.Condition(s => s.DescriptionHasValue); o.MapFrom(s => s.Description); })
                .ForMember(d => d.OwnerUserId, o => { o.Condition(s => s.OwnerUserIdHasValue); o.MapFrom(s => s.OwnerUserId); })
                .ForMember(d => d.IsActive, o => { o.Condition(s => s.IsActiveHasValue); o.MapFrom(s => s.IsActive); })
                .ForMember(d => d.EstStart, o => { o.Condition(s => s.EstStartHasValue); o.MapFrom(s => s.EstStart); })
                .ForMember(d => d.EstFinish, o => { o.Condition(s => s.EstFinishHasValue); o.MapFrom(s => s.EstFinish); })
                .ForMember(d => d.EstHrs, o => { o.Condition(s => s.EstHrsHasValue); o.MapFrom(s => s.EstHrs); })
                .ForMember(d => d.EstHrsRemaining, o => { o.Condition(s => s.EstHrsRemainingHasValue); o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(d => d.ActStart, o => { o.Condition(s => s.ActStartHasValue); o.MapFrom(s => s.ActStart); })
                .ForMember(d => d.ActFinish, o => { o.Condition(s => s.ActFinishHasValue); o.MapFrom(s => s.ActFinish); })
                .ForMember(d => d.ActHrs, o => { o.Condition(s => s.ActHrsHasValue); o.MapFrom(s => s.ActHrs); })
                .ForMember(d => d.PctComplete, o => { o.Condition(s => s.PctCompleteHasValue); o.MapFrom(s => s.PctComplete); })
                .ForMember(d => d.OriginalId, o => { o.Condition(s => s.OriginalIdHasValue); o.MapFrom(s => s.OriginalId); })
                .ForMember(d => d.ImportId, o => { o.Condition(s => s.ImportIdHasValue); o.MapFrom(s => s.ImportId); })
                .ForAllOtherMembers(o => o.Ignore());
            // Matches the V1 patch map, plus HostId, which is taken from DefaultHostId only when
            // DefaultHostIdHasValue is set, again without turning 0 into null. ForAllOtherMembers
            // ignores Id, CustomFields and every other unlisted member, so they keep whatever the
            // destination already held.
            CreateMap<V2.RequestTestSetPatchV2, TestSet>()
                .ForMember(d => d.Title, o => { o.Condition(s => s.TitleHasValue); o.MapFrom(s => s.Title); })
                .ForMember(d => d.FolderId, o => { o.Condition(s => s.FolderIdHasValue); o.MapFrom(s => s.FolderId); })
                .ForMember(d => d.IsSequential, o => { o.Condition(s => s.IsSequentialHasValue); o.MapFrom(s => s.IsSequential); })
                .ForMember(d => d.AssigneeUserId, o => { o.Condition(s => s.AssigneeUserIdHasValue); o.MapFrom(s => s.AssigneeUserId); })
                .ForMember(d => d.StatusCode, o => { o.Condition(s => s.StatusCodeHasValue); o.MapFrom(s => s.StatusCode); })
                .ForMember(d => d.PriorityCode, o => { o.Condition(s => s.PriorityCodeHasValue); o.MapFrom(s => s.PriorityCode); })
                .ForMember(d => d.ExecutionType, o => { o.Condition(s => s.ExecutionTypeHasValue); o.MapFrom(s => s.ExecutionType); })
                .ForMember(d => d.Description, o => { o.Condition(s => s.DescriptionHasValue); o.MapFrom(s => s.Description); })
                .ForMember(d => d.OwnerUserId, o => { o.Condition(s => s.OwnerUserIdHasValue); o.MapFrom(s => s.OwnerUserId); })
                .ForMember(d => d.IsActive, o => { o.Condition(s => s.IsActiveHasValue); o.MapFrom(s => s.IsActive); })
                .ForMember(d => d.EstStart, o => { o.Condition(s => s.EstStartHasValue); o.MapFrom(s => s.EstStart); })
                .ForMember(d => d.EstFinish, o => { o.Condition(s => s.EstFinishHasValue); o.MapFrom(s => s.EstFinish); })
                .ForMember(d => d.EstHrs, o => { o.Condition(s => s.EstHrsHasValue); o.MapFrom(s => s.EstHrs); })
                .ForMember(d => d.EstHrsRemaining, o => { o.Condition(s => s.EstHrsRemainingHasValue); o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(d => d.ActStart, o => { o.Condition(s => s.ActStartHasValue); o.MapFrom(s => s.ActStart); })
                .ForMember(d => d.ActFinish, o => { o.Condition(s => s.ActFinishHasValue); o.MapFrom(s => s.ActFinish); })
                .ForMember(d => d.ActHrs, o => { o.Condition(s => s.ActHrsHasValue); o.MapFrom(s => s.ActHrs); })
                .ForMember(d => d.PctComplete, o => { o.Condition(s => s.PctCompleteHasValue); o.MapFrom(s => s.PctComplete); })
                .ForMember(d => d.OriginalId, o => { o.Condition(s => s.OriginalIdHasValue); o.MapFrom(s => s.OriginalId); })
                .ForMember(d => d.ImportId, o => { o.Condition(s => s.ImportIdHasValue); o.MapFrom(s => s.ImportId); })
                .ForMember(d => d.HostId, o => { o.Condition(s => s.DefaultHostIdHasValue); o.MapFrom(s => s.DefaultHostId); })
                .ForAllOtherMembers(o => o.Ignore());

            // Items. A host id of 0 means none.
            CreateMap<TestSetItem, ResponseTestSetItemSingle>()
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId ?? 0))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(s => ToDtos(s.TestSetItemParams)));
            // A DefaultHostId of 5 gives a HostId of 5, while 0 or -3 gives null, and a null
            // IsActive gives true. The parameters go through ToDictionary, so a repeated name
            // keeps its last value.
            CreateMap<TestSetItemEntity, TestSetItem>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId > 0 ? s.DefaultHostId : (int?)null))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(s => ToDictionary(s.TestSetItemParams)));
            // This map makes no HasValue checks. Every member is written, a null IsActive becomes
            // true, and a null parameter array writes a null dictionary.
            CreateMap<TestSetItemPatchEntity, TestSetItem>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId > 0 ? s.DefaultHostId : (int?)null))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(s => ToDictionary(s.TestSetItemParams)));
            // The request's Id identifies the test set, so it goes to TestSetId. The item's own Id
            // is ignored and keeps its default, or the value already on the destination.
            CreateMap<RequestTestSetItemBySeqPost, TestSetItem>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId > 0 ? s.DefaultHostId : (int?)null))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(s => ToDictionary(s.TestSetItemParams)));
            // Because Id is ignored, replacing through Map(source, existingItem) keeps the
            // existing item's Id. The request Id is written to TestSetId instead.
            CreateMap<RequestTestSetItemBySeqPut, TestSetItem>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId > 0 ? s.DefaultHostId : (int?)null))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(s => ToDictionary(s.TestSetItemParams)));
            // Each member is written only when its flag is set. If the IsActive flag is set with a
            // null value, true is still written. If the DefaultHostId flag is set with 0, HostId
            // is cleared to null. Id, TestSetId and every other member are ignored, so apply this
            // map onto an existing item.
            CreateMap<RequestTestSetItemBySeqPatch, TestSetItem>()
                .ForMember(d => d.IsActive, o => { o.Condition(s => s.IsActiveHasValue); o.MapFrom(s => s.IsActive ?? true); })
                .ForMember(d => d.IsStoppedOnFail, o => { o.Condition(s => s.IsStoppedOnFailHasValue); o.MapFrom(s => s.IsStoppedOnFail); })
                .ForMember(d => d.AssigneeUserId, o => { o.Condition(s => s.AssigneeUserIdHasValue); o.MapFrom(s => s.AssigneeUserId); })
                .ForMember(d => d.HostId, o => { o.Condition(s => s.DefaultHostIdHasValue); o.MapFrom(s => s.DefaultHostId > 0 ? s.DefaultHostId : (int?)null); })
                .ForMember(d => d.TestSetItemParams, o => { o.Condition(s => s.TestSetItemParamsHasValue); o.MapFrom(s => ToDictionary(s.TestSetItemParams)); })
                .ForAllOtherMembers(o => o.Ignore());
        }

        /// <summary>
        /// Turns the name-keyed dictionary into an array of name and value pairs. A null dictionary
        /// gives null rather than an empty array.
        /// </summary>
        private static TestParamsDto[] ToDtos(Dictionary<string, string> parameters)
        {
            // For example, a dictionary holding key "p" with value "v" yields one TestParamsDto
            // whose Name is "p" and whose Value is "v".
            return parameters?.Select(x => new TestParamsDto { Name = x.Key, Value = x.Value }).ToArray();
        }

        /// <summary>
        /// Builds the name-keyed dictionary from an array of pairs. A repeated name keeps its last
        /// value instead of making ToDictionary throw, and a null array gives null.
        /// </summary>
        private static Dictionary<string, string> ToDictionary(TestParamsDto[] parameters)
        {
            // GroupBy keeps the original order within each group, so Last() picks the later pair.
            // For example, [a=1, b=2, a=3] gives {a:3, b:2}. A null Name makes ToDictionary throw
            // an ArgumentNullException.
            return parameters?.GroupBy(x => x.Name).ToDictionary(x => x.Key, x => x.Last().Value);
        }
    }
}
