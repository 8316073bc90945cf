/*
 * Serves the linked-item endpoints of LinkedItemService, with one Get overload per request type.
 * The overloads fall into four groups: linked-item pages, list elements for linking, to-be-linked
 * combo data, and linked-item field sets. All overloads except the list-elements one pass their
 * request to ExecuteRequest with a lambda. That lambda forwards a few request fields to
 * GetLinkedItems, GetToBeLinked or GetLinkedItemsFields, so these overloads differ only in the
 * request type they bind. The list-elements overload loads a list manager, checks list access for
 * its type code, builds a search filter, queries the matching list titles, then maps and decodes
 * them into one response collection.
 */
using ZALNETIA.Common;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.CacheAccess.Providers;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.LinkedItem;
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields;
using ralbeRio.Service.Entity.UI.LinkedItem.List.ComboForLinking;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.List;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;
using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Contact;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.List;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestConfiguration;

namespace ralbeRio.Service.UI
{
    public partial class LinkedItemService : SecureRequestServiceBase
    {
        #region Linked Items

        /// <summary>
        /// Offset, Limit and Filter pass through unchanged, so paging and filtering belong to
        /// GetLinkedItems, which all eight linked-item overloads in this region share.
        /// </summary>
        public ResponseLinkedItemCollection Get(TestLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }

        public ResponseLinkedItemCollection Get(ProjectPlanLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }

        public ResponseLinkedItemCollection Get(TestHostLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }

        public ResponseLinkedItemCollection Get(TestSetLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }

        public ResponseLinkedItemCollection Get(TestConfigurationLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }

        public ResponseLinkedItemCollection Get(TestSheduleLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }

        public ResponseLinkedItemCollection Get(ProjectTaskLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }

        public ResponseLinkedItemCollection Get(ContactLinkedItemGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
                {
                    return GetLinkedItems(r.Offset, r.Limit, r.Filter);
                });
        }
        #endregion

        #region List For Linking
        /// <summary>
        /// Returns the elements of the list whose manager id is in the request. An element matches
        /// when its title contains the search text, or, for all-digit searches, when its title or
        /// its id text does. Everything that matches comes back in one unpaged collection.
        /// </summary>
        public ListsElementsForLinkingResponseCollection Get(ListsComboElementsForLinkingGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var listmanagerId = r.ListManagerId;

                // The list manager supplies the ListTypeCode used for both the access check and
                // the filter, so results are always restricted to that manager's list type.
                var listmanager = _listManagerEntityManager.Get(listmanagerId);
                // The access check runs before any list element is read.
                _securityProvider.CheckAccessForLists(listmanager.ListTypeCode, AccessType.Access);

                // Copying the type code into a local lets the filter expression capture that value
                // rather than reach through the listmanager object.
                var listTypeCode = listmanager.ListTypeCode;
                System.Linq.Expressions.Expression<Func<ViewTitleForList, bool>> filter = x => x.ListTypeCode == listTypeCode;

                // A null, empty or whitespace search adds no condition, so every element of the
                // list type is returned.
                if (!string.IsNullOrWhiteSpace(r.Search))
                {
                    // A digits-only search may be an element id, so it also matches against the
                    // id's decimal text. char.IsDigit accepts any Unicode decimal digit, not only
                    // 0-9.
                    if (r.Search.All(char.IsDigit))
                    {
                        var pattern = r.Search;
                        // And joins this to the type-code condition, so both must hold. Example:
                        // Search "42" matches a title containing "42" and also ids 42, 142 or 420,
                        // because the id text is matched as a substring, not compared for
                        // equality.
                        filter = filter.And(x => x.Title.Contains(pattern) || x.Id.ToString().Contains(pattern));
                    }
                    else
                    {
                        // Any other text, such as "abc1", is matched against titles only.
                        filter = filter.And(x => x.Title.Contains(r.Search));
                    }
                }


                // The combined expression is passed as a whole to the entity manager, which runs
                // the query.
                var listCollection = _listManagerEntityManager.GetTitleForListCollection(filter);

                // The collection's own Count is passed as the total, so the metadata describes
                // exactly the returned elements and no further page exists.
                CollectionResponseBase<ListsElementsForLinkingResponse> listResponse = _mapper.MapToResponse<ListsElementsForLinkingResponse, ViewTitleForList>(listCollection, null, listCollection.Count);

                // Each mapped item is decoded in place after mapping and before the results are
                // copied into the returned collection.
                foreach (ListsElementsForLinkingResponse item in listResponse.Results)
                {
                    _unicodeHelper.Decode(item);
                }

                // Metadata is reused from the mapped response, and Results is materialised into a
                // List for the response type.
                return new ListsElementsForLinkingResponseCollection
                {
                    Metadata = listResponse.Metadata,
                    Results = listResponse.Results.ToList()
                };

            });
        }

        #endregion

        #region ToBeLinked

        /// <summary>
        /// Each to-be-linked overload reads only r.Filter from its request. All eleven overloads in
        /// this region share GetToBeLinked and return its ComboboxResponse unchanged.
        /// </summary>
        public ComboboxResponse Get(ListToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
               {
                   return GetToBeLinked(r.Filter);
               });
        }

        public ComboboxResponse Get(DefectToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(ReleaseToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(RequirementToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(ProjectPlanToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(TestHostToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(TestSheduleToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(TestSetToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(TestConfigurationToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        /// <summary>
        /// Like the other to-be-linked overloads, only Filter is read, so any other property of
        /// this request has no effect here.
        /// </summary>
        public ComboboxResponse Get(TestToBeLinkedGetRequst request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        public ComboboxResponse Get(ProjectTaskToBeLinkedGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetToBeLinked(r.Filter);
            });
        }

        #endregion

        #region Fields

        /// <summary>
        /// All nine field overloads pass the request's LinkedEntityCode together with the same
        /// false flag, so they differ only in the request type bound to them.
        /// </summary>
        public LinkedItemsFieldsResponse Get(ContactLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        public LinkedItemsFieldsResponse Get(DefectLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        public LinkedItemsFieldsResponse Get(ListLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        public LinkedItemsFieldsResponse Get(ProjectPlanLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        public LinkedItemsFieldsResponse Get(ProjectTaskLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        public LinkedItemsFieldsResponse Get(ReleaseLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        public LinkedItemsFieldsResponse Get(RequirementLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        public LinkedItemsFieldsResponse Get(TestLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }

        /// <summary>
        /// As in every field overload, the response comes solely from GetLinkedItemsFields, and
        /// nothing but LinkedEntityCode is read from the request.
        /// </summary>
        public LinkedItemsFieldsResponse Get(TestConfigurationLinkedItemFieldsGetRequest request)
        {
            return ExecuteRequest(request,
                (r) =>
                 GetLinkedItemsFields(r.LinkedEntityCode, false));
        }
        #endregion
    }
}
