/*
 * Builds the linked-item views for the parent record in the shared `_requestContext`. It serves
 * paged listings of linked records of one entity type or one list type, each user's column layout
 * for those listings, the last-selected link preference, the combobox of linkable types with their
 * allowed actions, and a filterable collection of links. Entity listings are built by reflection:
 * a generic expression method, a sorting helper and the mapper are each closed over the linked
 * entity's runtime type. Several methods write `ListTypeCode`, `ListCaption` or `EntityCode` into
 * `_requestContext`, so code that runs later in the same request sees those values.
 * `_securityProvider` decides which linked types and actions are offered or read.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields;
using ralbeRio.Service.Entity.UI.List;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ServiceStack.ServiceInterface.Auth;

#endregion

namespace ralbeRio.Service.UI
{
    public partial class LinkedItemService : SecureRequestServiceBase
    {
        /// <summary>
        /// Returns a mapped paged response whose DTO type comes from
        /// `_linkedEntitiesListingResponses`. It returns null when the parent entity code has no
        /// entry in `_allowedEntityCodeLinks`, or when that entry does not hold the requested
        /// linked code.
        /// </summary>
        private object GetLinkedItemsListing(LinkedItemsListingBaseGetRequest request)
        {
            // Linked lists are stored under a code per list type, so they are read through a
            // separate path that pages link rows before loading list rows.
            if (IsListsEntityCode(request.LinkedEntityCode))
            {
                return GetLinkedItemsListingForList(request);
            }

            // The same paging params go to the entity query and to the mapper, so the response
            // reports the page that was actually read.
            var pagingParams = _pagingParamsFactory.CreatePagingParam(request.Offset, request.Limit);

            // The parent code is captured here because `_requestContext.EntityCode` is switched to
            // the linked entity for the mapping step and then set back from this value.
            var parentCodeEntityCode = _requestContext.EntityCode;
            var parentListTypeCodeEntityCode = _requestContext.ListTypeCode;
            var parentProjId = _requestContext.ProjId;

            var linkedEntity = request.LinkedEntityCode;

            var entityToLink = request.LinkedEntityCode.ToEntityCode();

            if (_allowedEntityCodeLinks.TryGetValue(parentCodeEntityCode, out var linkedEntities))
            {
                if (!linkedEntities.Contains(entityToLink))
                    return null;

                // Read access on the linked entity is checked only after the link itself has been
                // found allowed for this parent.
                _securityProvider.CheckAccess(AccessType.Read, entityToLink);

                // The count filter matches on linked entity code and, when given, link type; it is
                // narrowed to the parent record below, once the parent's code is known.
                Expression<Func<LinkedItem, bool>> filter = x => x.LinkedEntityCode == linkedEntity;

                // A blank or whitespace `LinkedAs` adds no link-type condition, so links of every
                // type are counted.
                if (!String.IsNullOrWhiteSpace(request.LinkedAs))
                {
                    filter = filter.And(x => x.LinkType == request.LinkedAs);
                }

                var entityType = entityToLink.GetEntityType();

                // The expression builder is found by its name as a non-public instance method and
                // closed over the linked entity's CLR type. That type is known only at run time,
                // so renaming that method breaks this lookup.
                var entitylinkedItemsEntitiesExpressionMethod = this.GetType().GetMethod("GetLinkedItemsEntitiesExpression",
                                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).MakeGenericMethod(entityType);

                // A list parent is keyed as "Lists-<list type code>", the code its links are
                // stored under, so linked rows for different list types stay apart.
                var code = parentCodeEntityCode == EntityCode.Lists ? $"{EntityCode.Lists}-{parentListTypeCodeEntityCode}" : parentCodeEntityCode.ToString();

                // The total and the LinkedItemId fill-in below read only the parent record's links.
                filter = filter.And(x => x.EntityCode == code && x.FKId == request.Id && x.ProjectId == request.ProjectId);

                // The builder receives the parent code, the linked code as text, the project id
                // from the context, the record id and the link type. The returned lambda filters
                // the linked entity's own records; the count filter above uses `request.ProjectId`
                // instead.
                var expression = (LambdaExpression)entitylinkedItemsEntitiesExpressionMethod.Invoke(this,
                    System.Reflection.BindingFlags.NonPublic,
                    null, new object[] { code,
                        entityToLink.ToString(),
                        parentProjId, request.Id, request.LinkedAs }, System.Globalization.CultureInfo.CurrentCulture);

                var sortings = GetSorting(request, entityToLink);

                // The page holds rows of the linked entity. The total, however, counts link rows
                // matching the filter, so the two come from different stores.
                var entityCollection = _dynamicManagerFactory.Create(entityToLink).GetCollection(expression,
                    pagingParams, sortings);
                var countOfItems = _linkedItemsManager.Count(filter);

                // Picks the generic `MapToResponse` overload that takes three arguments
                // (collection, paging params, total). It is then closed over the response DTO type
                // and the entity type.
                var mapToResponseMethodInfo = typeof(IDtoMapper)
                    .GetMethods()
                    .FirstOrDefault(x => x.IsGenericMethod && x.Name == nameof(IDtoMapper.MapToResponse) && x.GetParameters().Length == 3);

                var toType = _linkedEntitiesListingResponses[entityToLink];

                var genericMapToResponseMethodInfo = mapToResponseMethodInfo.MakeGenericMethod(toType, entityType);

                // The mapper runs with the context set to the linked entity, and the parent code
                // is put back right after the call.
                _requestContext.EntityCode = entityToLink;
                var response = genericMapToResponseMethodInfo.Invoke(_mapper, new object[] { entityCollection, pagingParams, countOfItems });
                _requestContext.EntityCode = parentCodeEntityCode;

                // `Results` is read by reflection as `object[]`. If the property is missing or of
                // another type, `results` is null and the `LinkedItemId` fill-in is skipped.
                var results = response.GetType().GetProperty("Results")?.GetValue(response, null) as object[];

                if (results != null && results.Any())
                {
                    //Note: In case of entitycode is TESTCASE and linkType is Defect then we will also need Defect of TC which are not selected
                    //to show those as selected we will need to update the selected Defect linked item values
                    var linkedEntitiesIds = results.Select(x => (x as IEntityIdSpecificDto<int>)?.Id ?? 0).Where(x => x > 0).ToArray();

                    // Only DTOs exposing an int `Id` greater than zero are kept. Narrowing the
                    // filter to those `LinkedFkId` values loads just the links for the rows on
                    // this page, in a single query.
                    filter = filter.And(x => linkedEntitiesIds.Contains(x.LinkedFkId));

                    var linkedItems = _linkedItemsManager.GetCollection(filter).ToList();

                    // Rows that do not implement both `IEntityIdSpecificDto<int>` and
                    // `ILinkedItemId` are left unchanged.
                    foreach (var item in results)
                    {
                        var linkedEntity1 = item as IEntityIdSpecificDto<int>;
                        var linkedItem = item as ILinkedItemId;

                        if (linkedEntity1 != null && linkedItem != null)
                        {
                            // The code match ignores case, and the first matching link wins, for
                            // example when `LinkedAs` is blank and one row is linked under two
                            // types. A row with `Id` 42 and a link row with `Id` 7 and
                            // `LinkedFkId` 42 ends up with `LinkedItemId` 7.
                            var result = linkedItems.FirstOrDefault(x => string.Equals(x.LinkedEntityCode, linkedEntity, StringComparison.CurrentCultureIgnoreCase) && x.LinkedFkId == linkedEntity1.Id);
                            if (result != null)
                            {
                                linkedItem.LinkedItemId = result.Id;
                            }
                        }
                    }
                }
                return response;
            }

            return null;
        }

        /// <summary>
        /// Gets the user's sorting for a linked listing by closing
        /// `IServiceHelpers.GetSortingParams` over the response DTO type and the entity type. The
        /// arguments are the request, false, the linked code, project id, user id and null. The
        /// `as` cast yields null if the helper returns something that is not an
        /// `IEnumerable&lt;object&gt;`.
        /// </summary>
        private IEnumerable<object> GetSorting(object request, EntityCode linkedEntityCode)
        {

            var linkedItemType = _linkedEntitiesListingResponses[linkedEntityCode];

            var linkedEntityType = linkedEntityCode.GetEntityType();

            var projId = _requestContext.ProjId;
            var userId = _requestContext.UserId;

            var serviceHelperGenericMethod = typeof(IServiceHelpers).GetMethod(nameof(IServiceHelpers.GetSortingParams),
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Instance).MakeGenericMethod(linkedItemType, linkedEntityType);

            var sortings = serviceHelperGenericMethod.Invoke(_serviceHelpers, System.Reflection.BindingFlags.Public,
                    null, new object[] { request, false, linkedEntityCode, projId, userId, null }, System.Globalization.CultureInfo.CurrentCulture) as
                IEnumerable<object>;

            return sortings;
        }

        /// <summary>
        /// Lists are linked under "Lists-&lt;list type code&gt;", so they are paged
        /// from linked items first and then loaded from the list manager by id.
        /// </summary>
        private object GetLinkedItemsListingForList(LinkedItemsListingBaseGetRequest request)
        {
            var pagingParams = _pagingParamsFactory.CreatePagingParam(request.Offset, request.Limit);

            // Resolves the list definition named by the linked code; its list type code and
            // caption drive the rest of the method.
            var listManagerEntity = GetListManagerByListEntityCode(request.LinkedEntityCode);

            // The parent record is keyed as in GetLinkedItemsListing, before the list type below is
            // switched to the linked list's.
            var parentCode = _requestContext.EntityCode == EntityCode.Lists ? $"{EntityCode.Lists}-{_requestContext.ListTypeCode}" : _requestContext.EntityCode.ToString();

            // These context values are not restored, so later code in the same request sees the
            // linked list's type and caption instead of the parent's.
            _requestContext.ListTypeCode = listManagerEntity.ListTypeCode;
            _requestContext.ListCaption = listManagerEntity.ListCaption;

            var projId = _requestContext.ProjId;
            var userId = _requestContext.UserId;

            // For a list type code `X`, links to lists of that type are stored with
            // `LinkedEntityCode` `Lists-X`.
            var linkedListsEntityCode = $"{EntityCode.Lists}-{listManagerEntity.ListTypeCode}";

            // Only the links of the parent record in the request's project are read and counted.
            Expression<Func<LinkedItem, bool>> linkedListsFilter = x => x.EntityCode == parentCode && x.FKId == request.Id
                && x.ProjectId == request.ProjectId && x.LinkedEntityCode == linkedListsEntityCode;

            // Paging applies to link rows, not list rows. With offset 20 and limit 10, link rows
            // 21 to 30 are read, and only their lists are loaded.
            var linkedItems =
                _linkedItemsManager.GetCollection(linkedListsFilter, pagingParams)
                    .ToList();

            // The total counts every linked row of the parent for this list type, not just the
            // page, so paging can report more items than were returned.
            var filter = _linkedItemsManager.Count(linkedListsFilter);

            var listsIds = linkedItems.Select(x => x.LinkedFkId).ToArray();

            // Sorting is taken for list data under `ListManagerEntities` with this list type. It
            // orders only the rows of the current page, because the page was already cut from the
            // link rows.
            var sortings = _serviceHelpers.GetSortingParams<ListDataResponse, List>(request, false, EntityCode.ListManagerEntities, projId,
                userId, listManagerEntity.ListTypeCode);

            var list = _listManager.GetCollection(x => listsIds.Contains(x.Id), sortings).ToList();

            var collectionResponse =
                _mapper.MapToResponse<ListDataResponse, List>(list, pagingParams, filter);

            if (collectionResponse != null && collectionResponse.Results?.Any() == true)
            {
                //Note: In case of entitycode is TESTCASE and linkType is Defect then we will also need Defect of TC which are not selected
                //to show those as selected we will need to update the selected Defect linked item values
                foreach (var result in collectionResponse.Results)
                {
                    // Each list row gets the id of the first link row that points at it; a row
                    // with no link keeps its `LinkedItemId` unchanged.
                    var linkedItem = linkedItems.FirstOrDefault(x => x.LinkedFkId == result.Id);
                    if (linkedItem != null)
                    {
                        result.LinkedItemId = linkedItem.Id;
                    }
                }
            }

            return collectionResponse;
        }

        /// <summary>
        /// Saves the user's column names and widths for a linked listing in the current project. It
        /// does nothing when `fields` is null or empty.
        /// </summary>
        private void SaveLinkedItemsFields(string linkedEntity, List<UpdateFieldItem> fields, bool sidebar = false)
        {
            var parentCodeEntityCode = linkedEntity.ToEntityCode();

            var projId = _requestContext.ProjId;
            var userId = _requestContext.UserId;

            if (fields != null && fields.Any())
            {
                // Field names are rewritten before saving. `GetLinkedItemsFields` applies
                // `ReplaceInternalValueOfFieldName` to what it reads, so the two name mappings
                // need to stay in step.
                ReplaceFieldHelper.ReplaceExternalValueOfFieldName(parentCodeEntityCode, fields);

                // List layouts are stored per list type code rather than per entity code. As a
                // side effect, the context takes the linked list's type and caption.
                if (IsListsEntityCode(linkedEntity))
                {
                    var listManagerEntity = GetListManagerByListEntityCode(linkedEntity);

                    _requestContext.ListTypeCode = listManagerEntity.ListTypeCode;
                    _requestContext.ListCaption = listManagerEntity.ListCaption;

                    // Only `Name` and `Width` reach the metadata store; any other field property
                    // is dropped.
                    _metadataManager.SaveLinkedItemsFieldsForList(fields.Select(x => new Metadata
                    {
                        Name = x.Name,
                        UserColWidth = x.Width
                    }).ToList(), listManagerEntity.ListTypeCode, sidebar, userId, projId);
                }
                else
                {
                    _metadataManager.SaveLinkedItemsFields(fields.Select(x => new Metadata
                    {
                        Name = x.Name,
                        UserColWidth = x.Width
                    }).ToList(), parentCodeEntityCode, sidebar, userId, projId);
                }
            }
        }

        /// <summary>
        /// Reads the column layout stored by `SaveLinkedItemsFields` for the same user, project and
        /// sidebar flag. It then maps the layout to response columns.
        /// </summary>
        private LinkedItemsFieldsResponse GetLinkedItemsFields(string linkedEntity, bool sidebar = false)
        {
            var parentCodeEntityCode = linkedEntity.ToEntityCode();

            var userId = _requestContext.UserId;
            var projId = _requestContext.ProjId;

            List<Metadata> fieldsMetadataList;

            if (IsListsEntityCode(linkedEntity))
            {
                var listManagerEntity = GetListManagerByListEntityCode(linkedEntity);
                _requestContext.ListTypeCode = listManagerEntity.ListTypeCode;
                _requestContext.ListCaption = listManagerEntity.ListCaption;

                // The list branch also passes the list definition's `Id`, and it changes the
                // context's list type and caption as the save path does.
                fieldsMetadataList = _metadataManager.GetLinkedItemsFieldsForList(listManagerEntity.ListTypeCode, listManagerEntity.Id, sidebar, userId, projId).ToList();
            }
            else
            {
                fieldsMetadataList = _metadataManager.GetLinkedItemsFields(parentCodeEntityCode, sidebar, userId, projId).ToList();
            }

            // Names are rewritten after reading, with the code produced from `linkedEntity` even
            // in the list branch.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(parentCodeEntityCode, fieldsMetadataList);

            var fields = _mapper.MapToResponse<LinkedItemsFieldsColumn, Metadata>(fieldsMetadataList).ToList();

            return new LinkedItemsFieldsResponse
            {
                Columns = fields
            };
        }

        /// <summary>
        /// Stores the user's last-selected link type for the current entity and project, then
        /// echoes the item back as a response. If `ValidLinks` rejects the pair formed by the
        /// context entity and `item.Type`, a generic exception is thrown and nothing is saved.
        /// </summary>
        private LastSelectedLinkedItemResponse SaveLastSelectedLinkedItem(LastSelectedLinkedItem item)
        {
            if (!ValidLinks(_requestContext.EntityCode.ToString(), item.Type.Value))
            {
                throw new Exception("Unable to link the items.");
            }

            _preferenceManager.SaveLastSelectedLinkedItem(item, _requestContext.EntityCode, _requestContext.UserId, _requestContext.ProjId);
            return _mapper.MapToResponse<LastSelectedLinkedItemResponse, LastSelectedLinkedItem>(item);
        }

        /// <summary>
        /// Reads the preference stored by `SaveLastSelectedLinkedItem` under the same entity, user
        /// and project key.
        /// </summary>
        private LastSelectedLinkedItemResponse GetLastSelectedLinkedItem()
        {
            var lastSelectedLinkedItem = _preferenceManager.GetLastSelectedLinkedItem(_requestContext.EntityCode, _requestContext.UserId, _requestContext.ProjId);
            return _mapper.MapToResponse<LastSelectedLinkedItemResponse, LastSelectedLinkedItem>(lastSelectedLinkedItem);
        }

        /// <summary>
        /// This still validates against the context's entity code. Only the storage key differs
        /// from the entity version.
        /// </summary>
        private LastSelectedLinkedItemResponse SaveLastSelectedLinkedItemForList(LastSelectedLinkedItem item)
        {
            if (!ValidLinks(_requestContext.EntityCode.ToString(), item.Type.Value))
            {
                throw new Exception("Unable to link the items.");
            }

            // The key uses the `ListManagerEntities-` prefix, not the `Lists-` prefix used for
            // stored link rows. The get method below must build the same string.
            var code = $"{EntityCode.ListManagerEntities}-{_requestContext.ListTypeCode}";

            _preferenceManager.SaveLastSelectedLinkedItemForList(item, code, _requestContext.UserId, _requestContext.ProjId);
            return _mapper.MapToResponse<LastSelectedLinkedItemResponse, LastSelectedLinkedItem>(item);
        }

        private LastSelectedLinkedItemResponse GetLastSelectedLinkedItemForList()
        {
            var code = $"{EntityCode.ListManagerEntities}-{_requestContext.ListTypeCode}";

            var lastSelectedLinkedItem = _preferenceManager.GetLastSelectedLinkedItemForList(code, _requestContext.UserId, _requestContext.ProjId);

            return _mapper.MapToResponse<LastSelectedLinkedItemResponse, LastSelectedLinkedItem>(lastSelectedLinkedItem);
        }

        /// <summary>
        /// Builds the combobox of types the current parent may link to. The `filter` text narrows
        /// it by caption.
        /// </summary>
        private ComboboxResponse GetToBeLinked(string filter)
        {
            var parentCodeEntityCode = _requestContext.EntityCode;

            var items = new List<ComboboxItem>();

            // A parent with no entry in `_allowedEntityCodeLinks` contributes no entity types,
            // though list types can still be added below.
            if (_allowedEntityCodeLinks.TryGetValue(parentCodeEntityCode, out var allowedValues))
            {
                foreach (var allowedValue in allowedValues)
                {
                    if (_securityProvider.HasAccess(allowedValue, AccessType.Read))
                    {
                        var entityCaption = allowedValue.GetUserFriendlyEntityNamePlural();

                        var singularItemName = allowedValue.GetUserFriendlyEntityNameSingular();

                        // `HasFolder` is set by a check that passes both `Read` and `ReadList` for
                        // the type.
                        var hasFolder = _securityProvider.HasAccess(allowedValue, AccessType.Read, AccessType.ReadList);

                        items.Add(new ComboboxItem
                        {
                            Value = allowedValue.ToString(),
                            Caption = entityCaption,
                            HasFolder = hasFolder,
                            SingularItemName = singularItemName,
                            Actions = GetComboboxItemAction(allowedValue)
                        });
                    }
                }
            }

            // List types are offered only to parents in `_entitiesThatCanLinksWithList`, and each
            // one needs Read access for its list type code.
            if (_entitiesThatCanLinksWithList.Contains(parentCodeEntityCode))
            {
                var listManagerEntities = _listManagerEntityManager.GetCollection().ToList();

                if (listManagerEntities.Any())
                {
                    foreach (var listManagerEntity in listManagerEntities)
                    {
                        if (_securityProvider.HasAccessForLists(listManagerEntity.ListTypeCode, AccessType.Read))
                        {
                            // The value here is `Lists-` plus the list definition's `Id`, not its
                            // list type code, and `HasFolder` keeps its default.
                            items.Add(new ComboboxItem
                            {
                                Value = $"{EntityCode.Lists}-{listManagerEntity.Id}",
                                Caption = listManagerEntity.ListCaption,

                                SingularItemName = listManagerEntity.ListCaption,
                                Actions = GetComboboxItemAction(EntityCode.ListManagerEntities, listManagerEntity.ListTypeCode)
                            });                            
                        }
                    }
                }
            }

            if (!String.IsNullOrWhiteSpace(filter))
            {
                // `string.Contains` with a string argument is ordinal, so this filter is
                // case-sensitive.
                items = items.Where(i => i.Caption.Contains(filter)).ToList();
            }
            // Sorting happens after filtering. `Total` and `Count` are always equal because no
            // paging is applied.
            items = items.OrderBy(i => i.Caption).ToList();

            var comboboxResponse = new ComboboxResponse
            {
                Total = items.Count,
                Count = items.Count,
                Items = items
            };

            // Captions are decoded on the finished response, after filtering and sorting have
            // worked on the stored text.
            _unicodeHelper.Decode(comboboxResponse);

            return comboboxResponse;
        }

        /// <summary>
        /// Returns the actions the user may take on a linked type, in the fixed order read,
        /// readfolder, readrelease, add, update, delete. List types are checked by list type code,
        /// while the readfolder check always uses the entity code.
        /// </summary>
        private List<ComboboxItemAction> GetComboboxItemAction(EntityCode entityCode, string listTypeCode = "")
        {
            var actions = new List<ComboboxItemAction>();
            bool hasReadAccess, hasWriteAccess, hasUpdateAccess, hasDeleteAccess;

            if (entityCode == EntityCode.ListManagerEntities)
            {
                hasReadAccess = _securityProvider.HasAccessForLists(listTypeCode, AccessType.Read);
                hasWriteAccess = _securityProvider.HasAccessForLists(listTypeCode, AccessType.Write);
                hasUpdateAccess = _securityProvider.HasAccessForLists(listTypeCode, AccessType.Update);
                hasDeleteAccess = _securityProvider.HasAccessForLists(listTypeCode, AccessType.Delete);
            }
            else
            {
                hasReadAccess = _securityProvider.HasAccess(entityCode, AccessType.Read);
                hasWriteAccess = _securityProvider.HasAccess(entityCode, AccessType.Write);
                hasUpdateAccess = _securityProvider.HasAccess(entityCode, AccessType.Update);
                hasDeleteAccess = _securityProvider.HasAccess(entityCode, AccessType.Delete);
            }

            var hasReadListAccess = _securityProvider.HasAccess(entityCode, AccessType.Read, AccessType.ReadList);

            if (hasReadAccess)
                actions.Add(new ComboboxItemAction() { Type = "read" });

            if (hasReadListAccess)
                actions.Add(new ComboboxItemAction() { Type = "readfolder" });

            // `readrelease` depends only on Read access to releases, so it can appear for a type
            // the user cannot read.
            if (entityCode != EntityCode.Release)
                if (_securityProvider.HasAccess(EntityCode.Release, AccessType.Read))
                    actions.Add(new ComboboxItemAction() { Type = "readrelease" });


            if (hasWriteAccess)
            {
                // `add` is never offered for releases, requirements or list types, even with Write
                // access. For example, a requirement with Read, Write and Update access gets read
                // and update, plus readfolder and readrelease when those checks pass.
                if (entityCode != EntityCode.Release && entityCode != EntityCode.Requirement
                                                     && entityCode != EntityCode.ListManagerEntities)
                {
                    actions.Add(new ComboboxItemAction() { Type = "add" });
                }
            }

            if (hasUpdateAccess)
                actions.Add(new ComboboxItemAction() { Type = "update" });

            if (hasDeleteAccess)
                actions.Add(new ComboboxItemAction() { Type = "delete" });

            return actions;
        }

        /// <summary>
        /// Returns the current parent's links, filtered by an optional expression string. A null
        /// `filter` leaves the expression null for the manager call and the response builder.
        /// </summary>
        private ResponseLinkedItemCollection GetLinkedItems(int? offset, int? limit, string filter)
        {
            var pagingParams = _pagingParamsFactory.CreatePagingParam(offset, limit);

            var parentCodeEntityCode = _requestContext.EntityCode;

            Expression<Func<LinkedItem, bool>> expression = null;

            if (filter != null)
            {
                // The entity code in the filter text is prepared first, then parsed against
                // `LinkedItemResponse` fields and mapped onto `LinkedItem`.
                filter = PrepareEntityCodeInFilter(filter);

                var parsedExpression = _expressionParser.Parse<LinkedItemResponse>(filter);
                expression = _mapper.MapExpression<LinkedItemResponse, LinkedItem>(parsedExpression);
            }

            var linkedItems = new List<LinkedItem>();

            // A parent with no entry in `_allowedEntityCodeLinks` yields an empty list, but it
            // still goes through `GetLinkedItemsResponse`.
            if (_allowedEntityCodeLinks.TryGetValue(parentCodeEntityCode, out var allowedValues))
            {
                // Paging is applied before the access filter below, so a page can hold fewer rows
                // than the limit.
                var linkeditems = _linkedItemsManager.GetCollection(expression, pagingParams).ToList();

                var allowedEntityCodeLinks = allowedValues.FindAll(x => _securityProvider.HasAccess(x, AccessType.Read));

                linkedItems.AddRange(linkeditems.FindAll(x => allowedEntityCodeLinks.Contains(x.LinkedEntityCode.ToEntityCode())));

                // List links are drawn from the same page of rows and are added after the entity
                // links they sit alongside.
                linkedItems.AddRange(GetListsLinkedItems(parentCodeEntityCode, linkeditems));
            }

            return GetLinkedItemsResponse(linkedItems, pagingParams, expression);

        }
    }
}
