/*
 * Serves list-manager entities through a generic REST base service and shapes their responses for
 * the UI. It adds a combobox endpoint that lists every known list behaviour. Get, get-by-id, post
 * and patch each call the base implementation first, then pass the result to ProcessItems.
 * ProcessItems turns the stored behaviour flags and the separator code into combobox data. The
 * lookup lists behind that data are fetched from the validation manager on every call.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.ListManager;
using ServiceStack;
using System.Collections.Generic;
using System.Linq;

namespace ralbeRio.Service.UI
{
    public class ListManagerService : CommonRestService<ListManagerEntity,
        IListManagerEntityManager, ListManagerResponseSingle,
        ListManagerDataGetByIdRequest, ListManagerDataGetRequest, ListManagerDeleteRequest, ListManagerPatchRequest, ListManagerPostRequest,
        NoComboForLinkingRequest<ListManagerEntity>, NoSyncItemsRequest<ListManagerEntity>, NoComboboxRequest<ListManagerEntity>, ListManagerDataDragALL>
    {
        /// <summary>
        /// Supplies the behaviour and separator lookup lists; unlike the other dependencies it is
        /// kept here and not handed to the base constructor.
        /// </summary>
        private readonly IValidationManager _validationManager;

        public ListManagerService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IListManagerEntityManager manager,
            IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager,
            IFolderManager folderManager, IReleaseManager releaseManager,  IMetadataManager metadataManager, ISyncItemManager syncItemManager,
            IExpressionParser expressionParser, ILinkedItemManager linkedItemManager, 
            IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager, 
            IValidationManager validationManager)
            : base(securityByRequestProvider,requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, 
                  preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager,  metadataManager, syncItemManager, expressionParser, 
                  linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
            _validationManager = validationManager;
        }


        /// <summary>
        /// Returns the whole behaviour list with no paging, so Count and Total are both its length.
        /// </summary>
        public ComboboxResponse Get(ListManagerBehaviorFieldComboboxGetRequest request)
            => ExecuteRequest(request, r =>
            {
                var listBehaviours = _validationManager.GetListBehaviors().ToList();
                return new ComboboxResponse()
                {
                    Count = listBehaviours.Count,
                    Total = listBehaviours.Count,
                    Items = listBehaviours.Select(x => new ComboboxItem()
                    {
                        Value = x.Code,
                        Caption = x.Description
                    }).ToList()
                };
            });

        public object Get(ListManagerDataGetRequest request)
        {
            // If the base result is not this collection type, the cast yields null, and the null
            // Results reach the fill methods, which return early on a null or empty array.
            var response = base.Get(request) as CollectionResponseBase<ListManagerResponseSingle>;
            ProcessItems(response?.Results); //this is same for GetById and Get    

            return response;
        }

        public object Get(ListManagerDataGetByIdRequest request)
        {
            // This check matters: a null single value passed to the params parameter would become
            // a one-element array holding null, and the fill loops would then dereference it.
            var response = base.Get(request) as ListManagerResponseSingle;
            if (response != null)
                ProcessItems(response); //this is same for GetById and Get           
            return response;
        }

        public ListManagerResponseSingle Post(ListManagerPostRequest request)
        {
            var response = base.Post(request);
            // Created items get the same UI shaping as items that are read.
            ProcessItems(response);

            return response;
        }

        public ListManagerResponseSingle Patch(ListManagerPatchRequest request)
        {
            var response = base.Patch(request);
            ProcessItems(response);

            return response;
        }

        private void ProcessItems(params ListManagerResponseSingle[] items)
        {
            // The two fill steps touch different fields, and each fetches its own lookup list.
            FillBehaviorsCombobox(items);
            FillListDataSeparatedByCombobox(items);
        }

        private void FillListDataSeparatedByCombobox(params ListManagerResponseSingle[] items)
        {
            if (items?.Any() != true)
                return;

            // Fetched once per call and reused for every item in the loop.
            var dataSeparatedByItems = _validationManager.GetListDataSeparatedBy().ToList();

            foreach (var item in items)
            {
                var code = item.ListDataSeparatedBy;
                // Example: for code "X" with no match, both Value and Caption fall back to "X";
                // for a null code with no match, both are null.
                var separatedByItem = dataSeparatedByItems.FirstOrDefault(x => x.Code == code);
                var dataSeparatorForUi = new ComboboxItem()
                {
                    Value = separatedByItem?.Code ?? code,
                    Caption = separatedByItem?.Description ?? code
                };

                // Overwrites the raw code in place with a JSON object holding Value and Caption,
                // so after this step the field no longer holds a plain code.
                item.ListDataSeparatedBy = ServiceStack.Text.JsonSerializer.SerializeToString(dataSeparatorForUi);
            }
        }

        private void FillBehaviorsCombobox(params ListManagerResponseSingle[] items)
        {
            if (items?.Any() != true)
                return;

            var behaviors = _validationManager.GetListBehaviors().ToList();
            foreach (var item in items)
            {
                // Reset for every item, so an item with blank raw behaviours ends with an empty
                // list and its ListBehaviorsString is left untouched.
                item.ListBehaviors = new List<ComboboxItem>();

                if (!string.IsNullOrWhiteSpace(item.ListBehaviorsRaw))
                {
                    // Only flags whose value is true are kept; a flag set to false in the raw data
                    // adds nothing.
                    var itembBehaviors = EntityBehaviorHelper.ParseBehaviors(item.ListBehaviorsRaw).Where(x => x.Value);
                    foreach (var listBehavior in itembBehaviors)
                    {
                        // Matches the flag key's text to a behaviour code with a case-insensitive
                        // comparison under the current culture.
                        var behavior = behaviors.FirstOrDefault(x => string.Equals(x.Code, listBehavior.Key.ToString(), System.StringComparison.CurrentCultureIgnoreCase));

                        // Keys with no matching behaviour are skipped silently.
                        if (behavior != null)
                            item.ListBehaviors.Add(new ComboboxItem { Value = behavior.Code ?? listBehavior.Key.ToString(), Caption = behavior.Description ?? listBehavior.Key.ToString() });
                    }

                    // Example: matched captions "Alpha" and "Beta" give "Alpha, Beta"; if none
                    // matched, the result is an empty string.
                    item.ListBehaviorsString = string.Join(", ", item.ListBehaviors.Select(x => x.Caption));
                }
            }
        }
    }
}
