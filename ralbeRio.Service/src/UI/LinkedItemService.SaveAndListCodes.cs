/*
 * Returns the linked items of a record and adds or removes them. For the caller, list links are
 * named as "Lists-" plus a list manager id. Before saving, AddLinkedItems rewrites that suffix to
 * the list's type code. Listing turns the type code back into a manager id. Each method that
 * changes links checks Linking read access and write access on the request's entity first, and
 * then sends update notifications.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.UI
{
    public partial class LinkedItemService : SecureRequestServiceBase
    {
        /// <summary>
        /// Items are fetched once from the manager with the mapped filter and paging. They are then
        /// split two ways: links to plain entities the user can read, and links to lists the user
        /// can read.
        /// </summary>
        private ResponseLinkedItemCollection GetLinkedItemsForList(int? offset, int? limit, string filter)
        {
            IPagingParams pagingParams = _pagingParamsFactory.CreatePagingParam(offset, limit);
            Expression<Func<LinkedItem, bool>> domainFilter = null;
            if (filter != null)
            {
                // The raw filter goes through PrepareEntityCodeInFilter before it is parsed
                // against the response type. It is then mapped onto the domain type, so the
                // manager can apply it as an expression.
                filter = PrepareEntityCodeInFilter(filter);
                var requestFilter = _expressionParser.Parse<LinkedItemResponse>(filter);
                domainFilter = _mapper.MapExpression<LinkedItemResponse, LinkedItem>(requestFilter);
            }

            var linkedItems = new List<LinkedItem>();
            var itemsByEntityCode = _linkedItemsManager.GetCollection(domainFilter, pagingParams).ToList();
            // Of the entities that may be linked to a list, only those with Read access are kept.
            var entitiesThatCanLinksWithList = _entitiesThatCanLinksWithList.FindAll(x => _securityProvider.HasAccess(x, AccessType.Read));
            linkedItems.AddRange(itemsByEntityCode.FindAll(x => entitiesThatCanLinksWithList.Contains(x.LinkedEntityCode.ToEntityCode())));
            // List links come back with their codes rewritten to manager-id form. They are
            // appended after the plain links, and the whole set is sorted in
            // GetLinkedItemsResponse.
            var listLinkedItems = GetListsLinkedItems(EntityCode.Lists, itemsByEntityCode);
            linkedItems.AddRange(listLinkedItems);

            return GetLinkedItemsResponse(linkedItems, pagingParams, domainFilter);
        }
        
        private ResponseLinkedItemCollection GetLinkedItemsResponse(List<LinkedItem> linkedItems, IPagingParams pagingParams,
            Expression<Func<LinkedItem, bool>> domainFilter)
        {
            // Sorting is by linked entity code, then by title. The total count is taken from the
            // manager with the same domain filter, not from the number of items kept here.
            var orderedRls = linkedItems.OrderBy(c => c.LinkedEntityCode).ThenBy(c => c.Title);
            var response = _mapper.MapToResponse<LinkedItemResponse, LinkedItem>(orderedRls, pagingParams, _linkedItemsManager.Count(domainFilter));
            if (response.Results != null)
            {
                foreach (LinkedItemResponse result in response.Results)
                {
                    // Each mapped result is decoded in place before it is copied into the
                    // response.
                    _unicodeHelper.Decode(result);
                }
            }

            return new ResponseLinkedItemCollection
            {
                Metadata = response.Metadata,
                Results = response.Results?.ToList() ?? new List<LinkedItemResponse>()
            };
        }

        /// <summary>
        /// Returns nothing unless the given entity code is one that may link with lists. The items
        /// it returns are the same objects, and their LinkedEntityCode has been changed.
        /// </summary>
        private List<LinkedItem> GetListsLinkedItems(EntityCode entityCode, List<LinkedItem> linkedItems)
        {
            var managerLinkedListItems = new List<LinkedItem>();

            if (_entitiesThatCanLinksWithList.Contains(entityCode))
            {
                var listsLinkedItems = linkedItems.FindAll(x => IsListsEntityCode(x.LinkedEntityCode));

                foreach (var linkedItem in listsLinkedItems)
                {
                    // The suffix after the list prefix here is a list type code, because that is
                    // the form in which links are saved.
                    var listTypeCode = GetListEntityCodePostfix(linkedItem.LinkedEntityCode);

                    if (_securityProvider.HasAccessForLists(listTypeCode, AccessType.Read))
                    {
                        //Replace EntityCode
                        linkedItem.LinkedEntityCode = GetFullListEntityCodeWithManagerIdListTypeCode(listTypeCode);

                        //Add List
                        managerLinkedListItems.Add(linkedItem);
                    }
                }
            }

            return managerLinkedListItems;
        }

        private LinkedItemResponse AddLinkedItem(LinkedItem item)
        {
            _securityProvider.CheckAccess(AccessType.Read, EntityCode.Linking);
            _securityProvider.CheckAccess(AccessType.Write, _requestContext.EntityCode);

            // A single item is checked with ValidLinks as given, without the list-code rewrite
            // that AddLinkedItems applies.
            if (!ValidLinks(item.EntityCode, item.LinkedEntityCode))
            {
                throw new Exception("Unable to link the items.");
            }

            LinkedItem linkedItem = _linkedItemsManager.Add(item);

            LinkedItemResponse result = _mapper.MapToResponse<LinkedItemResponse, LinkedItem>(linkedItem);
            _unicodeHelper.Decode(result);
            return result;
        }

        private void AddLinkedItems(List<LinkedItem> items)
        {
            _securityProvider.CheckAccess(AccessType.Read, EntityCode.Linking);
            _securityProvider.CheckAccess(AccessType.Write, _requestContext.EntityCode);

            // The rewrite runs before validation and duplicate detection, so both work on the
            // saved type-code form.
            items.ForEach(x => x.LinkedEntityCode = IsListsEntityCode(x.LinkedEntityCode) 
                ? ReplaceListManagerIdToListTypeCode(x.LinkedEntityCode) 
                : x.LinkedEntityCode);

            if (items.Any(x => !ValidLinks(x.EntityCode, x.LinkedEntityCode)))
            {
                throw new ArgumentException("Unable to link the items.");
            }

            // Items are grouped by linked FK id and linked entity code. Two items with the same
            // code and FK id 5 count as one duplicate group.
            var itemsToAddGroupedByEntityCodeAndFKId =
                items.GroupBy(x => new {LinkedFkId = x.LinkedFkId, LinkedEntityCode = x.LinkedEntityCode}).ToList();
            StringBuilder errorMessage = new StringBuilder();
            itemsToAddGroupedByEntityCodeAndFKId.ForEach(x =>
            {
                // Every duplicate group adds its own sentence, so one exception reports all of
                // them. Nothing is saved while any remain.
                if (x.Count() != 1)
                {
                    errorMessage.Append(string.Format("You are trying to add multiple identical links with EntityCode '{0}' and FKId '{1}'.",
                        x.Key.LinkedEntityCode, x.Key.LinkedFkId));
                }
            });
            if (errorMessage.Length>0)
            {
                throw new ArgumentException(errorMessage.ToString());
            }

            // Notification happens only after the add has been called, and it uses the rewritten
            // codes.
            _linkedItemsManager.Add(items);

            NotifyLinkedItems(items);
        }

        private void DeleteLinkedItems(int[] ids)
        {
            // Access is checked before the empty-input return, so even an empty call needs the
            // permissions.
            _securityProvider.CheckAccess(AccessType.Read, EntityCode.Linking);
            _securityProvider.CheckAccess(AccessType.Write, _requestContext.EntityCode);

            if (ids == null || ids.Length == 0)
            {
                return;
            }

            if (ids.Distinct().Count() != ids.Length)
            {
                throw new Exception("You are going to remove multiple links with identical IDs.");
            }

            _linkedItemsManager.Remove(ids);

            // Passing null limits the notification to the requesting entity, since the removed
            // links' targets are not loaded.
            NotifyLinkedItems(null);
        }

        private void NotifyLinkedItems(List<LinkedItem> items)
        {
            // One Update goes to the requesting entity; a null FKId is sent as 0. Each
            // notification gets a new Guid.
            _notificationSender.SendNotification(_requestContext.ProjId, _requestContext.EntityCode.ToString(), _requestContext.FKId ?? 0, "Update",
                _notificationSendContext.SenderToken, Guid.NewGuid());
            if (items != null)
            {
                // Grouping only sets the order in which messages are sent. Every item still gets
                // its own Update, addressed by its linked code and FK id.
                var linkedEntitiesTypes = items.GroupBy(x => x.LinkedEntityCode);
                foreach (var linkedEntitiesType in linkedEntitiesTypes)
                {
                    foreach (var linkedEntity in linkedEntitiesType)
                    {
                        _notificationSender.SendNotification(_requestContext.ProjId, linkedEntitiesType.Key, linkedEntity.LinkedFkId, "Update",
                            _notificationSendContext.SenderToken, Guid.NewGuid());
                    }
                }
            }
        }

        private bool IsListsEntityCode(string entityCode)
        {
            // An exact match is case-sensitive, while the "Lists-" prefix test ignores case. So
            // "lists-7" matches, but "lists" and "ListsX" do not.
            if (entityCode == EntityCode.Lists.ToString())
            {
                return true;
            }

            Regex r = new Regex("^(Lists-)", RegexOptions.IgnoreCase);
            return r.IsMatch(entityCode);
        }

        /// <summary>
        /// Collapses every list variant, such as "Lists-7", to the plain Lists code, and leaves
        /// other codes as they are.
        /// </summary>
        private string ExtractStandardEntityCode(string entityCodeStr)
        {
            if (!IsListsEntityCode(entityCodeStr))
            {
                return entityCodeStr;
            }

            return EntityCode.Lists.ToString();
        }

        private string GetListEntityCodePostfix(string listEntityCode)
        {
            // A code no longer than the start index has no suffix, so it is rejected instead of
            // returning an empty string.
            if (listEntityCode.Length <= _listTypeCodeStartIndex)
            {
                throw new Exception("No list manager ID was specified to link the list.");
            }

            return listEntityCode.Substring(_listTypeCodeStartIndex);
        }

        private ListManagerEntity GetListManagerByListManagerId(int listManagerId)
        {
            return _listManagerEntityManager.Get(listManagerId);
        }

        private string ReplaceListManagerIdToListTypeCode(string listEntityCodeWithListManagerId)
        {
            var item = GetListManagerByListEntityCode(listEntityCodeWithListManagerId);
            return ($"{EntityCode.Lists}-{item.ListTypeCode}");
        }

        private int GetListManagerIdByListTypeCode(string listTypeCode)
        {
            var item = _listManagerEntityManager.GetCollection(lm => lm.ListTypeCode == listTypeCode).FirstOrDefault();
            // Takes the first manager whose type code matches, and gives 0 when none matches.
            return item?.Id ?? 0;
        }

        private string GetFullListEntityCodeWithManagerIdListTypeCode(string listTypeCode)
        {
            var listManagerId = GetListManagerIdByListTypeCode(listTypeCode);
            return $"{EntityCode.Lists}-{listManagerId}";
        }

        private ListManagerEntity GetListManagerByListEntityCode(string listEntityCodeWithListManagerId)
        {
            int listManagerId;

            // The suffix must parse as an integer manager id. A missing suffix and a non-numeric
            // one both end in the same exception.
            if (!Int32.TryParse(GetListEntityCodePostfix(listEntityCodeWithListManagerId), out listManagerId))
            {
                throw new Exception("No list manager ID was specified to link the list.");
            }

            return GetListManagerByListManagerId(listManagerId);
        }
        
    }
}
