/*
 * Serves the list-alert REST endpoints; most of the work is done by the generic base service, set
 * up with the list-alert types. The class adds two combobox endpoints, and both read the project
 * and list type code from the current request context. One builds the choice of alert rules from
 * the fields the list's metadata defines. The other lists the list's custom field captions.
 */
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using AlertRuleHelper = ZALNETIA.Common.AlertRuleHelper;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.ListAlert;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using System.Linq;
using System.Collections.Generic;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// List Alert UI service for sending and receiving List Alert REST API responses and requests
    /// </summary>
    public class ListAlertService : CommonRestService<ListAlert, IListAlertManager, ListAlertResponseSingle, ListAlertGetByIdRequest, 
            ListAlertGetRequest, ListAlertDeleteRequest, ListAlertPatchRequest, ListAlertPostRequest, NoComboForLinkingListAlertRequest,
            NoSyncItemsListAlertRequest, NoComboboxListAlertRequest, ListAlertAll>
    {
        /// <summary>
        /// Kept here, as well as being passed to the base class, because the combobox handlers use
        /// them directly.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Used only to read the custom fields of the current list type.
        /// </summary>
        private readonly IListCustomFieldManager _listCustomFieldManager;

        /// <summary>
        /// All dependencies except the custom-field manager are passed on to the base service.
        /// </summary>
        public ListAlertService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            IListAlertManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager,
            IFolderManager folderManager, IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser,
            ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory,
            IIntegrationManager integrationManager, IListCustomFieldManager listCustomFieldManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, 
                    pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser,
                    linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
            _requestContext = requestContext;
            _metadataManager = metadataManager;
            _listCustomFieldManager = listCustomFieldManager;
        }

        public ComboboxResponse Get(ListAlertEventRuleFieldComboboxGetRequest request)
        {
            // The handler runs inside the base class's ExecuteRequest.
            return ExecuteRequest(request, r =>
            {
                int projId = _requestContext.ProjId;
                string listTypeCode = _requestContext.ListTypeCode;
                // New-item and modify-item rules are offered for every list.
                List<ComboboxItem> source = new List<ComboboxItem>
                {
                    new ComboboxItem
                    {
                        Value = AlertRule.NewItem.ToString(),
                        Caption = AlertRuleHelper.GetRuleDescription(AlertRule.NewItem)
                    },
                    new ComboboxItem
                    {
                        Value = AlertRule.ModifyItem.ToString(),
                        Caption = AlertRuleHelper.GetRuleDescription(AlertRule.ModifyItem)
                    }
                };
                // The assigned-to rule is offered only when the list has an assign-to field.
                if (_metadataManager.GetListAssignToField(projId, listTypeCode) != null)
                {
                    source.Add(new ComboboxItem
                    {
                        Value = AlertRule.ModifyAssignedTo.ToString(),
                        Caption = AlertRuleHelper.GetRuleDescription(AlertRule.ModifyAssignedTo)
                    });
                }
                // The check-in/check-out rule needs an owner field. A list with an owner field but
                // no assign-to field gets three choices.
                if (_metadataManager.GetListOwnerField(projId, listTypeCode) != null)
                {
                    source.Add(new ComboboxItem
                    {
                        Value = AlertRule.CheckinCheckout.ToString(),
                        Caption = AlertRuleHelper.GetRuleDescription(AlertRule.CheckinCheckout)
                    });
                }
                // There is no paging, so Count and Total are both the full number of choices.
                int num = source.Count();
                return new ComboboxResponse
                {
                    Count = num,
                    Total = num,
                    Items = source
                };
            });
        }

        public ComboboxResponse Get(ListAlertColNameFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var listCustomFields = _listCustomFieldManager.GetFields(_requestContext.ListTypeCode).ToList();
                // The caption is used as both the stored value and the shown text. Two fields with
                // the same caption therefore give identical entries.
                var items = listCustomFields.Select(x => new ComboboxItem { Value = x.FieldCaption, Caption = x.FieldCaption }).ToList();
                // Count and Total equal the number of custom fields, one entry each.
                var count = listCustomFields.Count;

                return new ComboboxResponse
                {
                    Items = items,
                    Count = count,
                    Total = count
                };
            });
        }
    }
}
