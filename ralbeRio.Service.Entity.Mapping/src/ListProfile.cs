/*
 * Registers AutoMapper conversions between the List domain entity and the request and response
 * contracts around it. It covers four directions: entity to linking response, a round trip between
 * entity and ListDataResponse, a create request to entity, and a patch request to entity. The
 * conversions share one convention: the entity uses DateTime.MinValue where the response uses a
 * null date. Each Ignore call leaves that destination member untouched and stops AutoMapper
 * configuration validation from reporting it as unmapped.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ralbeRio.Service.Entity.UI.List;
using System;
using System.Collections.Generic;
using System.Web;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// All maps are registered in the constructor, and each CreateMap call covers one direction
    /// only. Changing the entity-to-response map therefore does not change the reverse map, and the
    /// two must be kept consistent by hand.
    /// </summary>
    public class ListProfile : Profile
    {
        public ListProfile()
        {
            // Members other than Title and StatusCode are copied by matching names. These two are
            // not filled by this map, so the response leaves them at their defaults unless
            // something else assigns them.
            CreateMap<List, ElementsForLinkingResponse>()
                .ForMember(d => d.Title, o => { o.Ignore(); })
                .ForMember(d => d.StatusCode, o => { o.Ignore(); })
                ;

            // A nullable OriginalId or ImportId with no value becomes 0. A DateCreated or
            // DateUpdated equal to DateTime.MinValue becomes null, and any other date is copied,
            // so the MinValue marker never reaches a client. CreateUserId is exposed as OpenedBy.
            // The three linked-item members are not filled here.
            CreateMap<List, ListDataResponse>()
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId ?? 0))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
                .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == DateTime.MinValue ? null : (DateTime?)s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? null : (DateTime?)s.DateUpdated))
                .ForMember(d => d.LinkedItems, o => o.Ignore())
                .ForMember(d => d.LinkedItemsFromTest, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore())
                ;

            // Reverses the entity-to-response map. A null DateCreated or DateUpdated becomes
            // DateTime.MinValue, so an entity whose date was MinValue comes back with MinValue
            // after a round trip. OpenedBy goes back into CreateUserId. Type code, grouping,
            // title, project name and custom values are ignored, so mapping onto an existing
            // entity keeps its current values for them.
            CreateMap<ListDataResponse, List>()
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.OpenedBy))
                .ForMember(d => d.ListTypeCode, o => o.Ignore())
                .ForMember(d => d.IsNewList, o => o.Ignore())
                .ForMember(d => d.GroupId, o => o.Ignore())
                .ForMember(d => d.GroupType, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.ProjectName, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;

            // Every entity built from a create request gets IsNewList set to the literal "N",
            // whatever the request holds. Id, CreateUserId, all dates, UpdateUserId, ImportId, the
            // opened-by details, note text, the counters and custom values are ignored, so a
            // create request cannot set them through this map. Members that are not listed, such
            // as the FieldN values, are copied by name.
            CreateMap<ListPostRequest, List>()
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.ProjectName, o => o.Ignore())
                .ForMember(d => d.ListTypeCode, o => o.Ignore())
                .ForMember(d => d.IsNewList, o => o.MapFrom(s => "N"))
                .ForMember(d => d.GroupId, o => o.Ignore())
                .ForMember(d => d.GroupType, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.ImportId, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.OpenedByEmail, o => o.Ignore())
                .ForMember(d => d.OpenedByCompany, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;
            // The conditions only make sense when mapping onto an existing entity. Id is always
            // copied. OriginalId is copied only when it has a value, and each FieldN only when it
            // is non-null, so null means "keep the current value" and a field cannot be cleared to
            // null through this map. For example, Field3 = "" and Field4 = null overwrite Field3
            // with an empty string and leave Field4 unchanged. Ignored members such as
            // ListManagerId and IsNewList are never touched by a patch. PatchCustomsToDomain, from
            // the mapping Utils namespace, is applied last to the finished map expression.
            CreateMap<ListPatchRequest, List>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.OriginalId, o => o.Condition(r => r.OriginalId.HasValue))
                .ForMember(d => d.Field1, o => o.Condition(r => r.Field1 != null))
                .ForMember(d => d.Field1, o => o.Condition(r => r.Field1 != null))
                .ForMember(d => d.Field2, o => o.Condition(r => r.Field2 != null))
                .ForMember(d => d.Field3, o => o.Condition(r => r.Field3 != null))
                .ForMember(d => d.Field4, o => o.Condition(r => r.Field4 != null))
                .ForMember(d => d.Field5, o => o.Condition(r => r.Field5 != null))
                .ForMember(d => d.Field6, o => o.Condition(r => r.Field6 != null))
                .ForMember(d => d.Field7, o => o.Condition(r => r.Field7 != null))
                .ForMember(d => d.Field8, o => o.Condition(r => r.Field8 != null))
                .ForMember(d => d.Field9, o => o.Condition(r => r.Field9 != null))
                .ForMember(d => d.Field10, o => o.Condition(r => r.Field10 != null))
                .ForMember(d => d.Field11, o => o.Condition(r => r.Field11 != null))
                .ForMember(d => d.Field12, o => o.Condition(r => r.Field12 != null))
                .ForMember(d => d.Field13, o => o.Condition(r => r.Field13 != null))
                .ForMember(d => d.Field14, o => o.Condition(r => r.Field14 != null))
                .ForMember(d => d.Field15, o => o.Condition(r => r.Field15 != null))
                .ForMember(d => d.Field16, o => o.Condition(r => r.Field16 != null))
                .ForMember(d => d.Field17, o => o.Condition(r => r.Field17 != null))
                .ForMember(d => d.Field18, o => o.Condition(r => r.Field18 != null))
                .ForMember(d => d.Field19, o => o.Condition(r => r.Field19 != null))
                .ForMember(d => d.Field20, o => o.Condition(r => r.Field20 != null))
                .ForMember(d => d.Field21, o => o.Condition(r => r.Field21 != null))
                .ForMember(d => d.Field22, o => o.Condition(r => r.Field22 != null))
                .ForMember(d => d.Field23, o => o.Condition(r => r.Field23 != null))
                .ForMember(d => d.Field24, o => o.Condition(r => r.Field24 != null))
                .ForMember(d => d.Field25, o => o.Condition(r => r.Field25 != null))
                .ForMember(d => d.Field26, o => o.Condition(r => r.Field26 != null))
                .ForMember(d => d.Field27, o => o.Condition(r => r.Field27 != null))
                .ForMember(d => d.Field28, o => o.Condition(r => r.Field28 != null))
                .ForMember(d => d.Field29, o => o.Condition(r => r.Field29 != null))
                .ForMember(d => d.Field30, o => o.Condition(r => r.Field30 != null))
                .ForMember(d => d.Field31, o => o.Condition(r => r.Field31 != null))
                .ForMember(d => d.Field32, o => o.Condition(r => r.Field32 != null))
                .ForMember(d => d.Field33, o => o.Condition(r => r.Field33 != null))
                .ForMember(d => d.Field34, o => o.Condition(r => r.Field34 != null))
                .ForMember(d => d.Field35, o => o.Condition(r => r.Field35 != null))
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.ProjectName, o => o.Ignore())
                .ForMember(d => d.GroupId, o => o.Ignore())
                .ForMember(d => d.GroupType, o => o.Ignore())
                .ForMember(d => d.ListManagerId, o => o.Ignore())
                .ForMember(d => d.ListTypeCode, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.ImportId, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.OpenedByEmail, o => o.Ignore())
                .ForMember(d => d.OpenedByCompany, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.IsNewList, o => o.Ignore())
                .PatchCustomsToDomain();
        }
    }
}
