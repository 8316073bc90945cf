/*
 * Exposes the Contact entity through the shared generic REST service base, whose type arguments
 * supply the entity, its manager, the response type and one request type per operation slot. Every
 * request slot except one takes a type whose name begins with No; the linking slot takes
 * ContactComboElementsForLinkingGetRequest. The class adds no members of its own, so all request
 * handling comes from the base.
 */
using System.Linq.Expressions;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Contact;
using evsaRio.WebHooks.DTO;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;
namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Service used to handle Contact.
    /// </summary>
    public class ContactService : CommonRestService<Contact, IContactManager
        , ContactResponse
        , NoGetByIdContactRequest, NoGetAllContactRequest, NoDeleteContactRequest, NoPatchContactRequest, NoPostContactRequest
        , ContactComboElementsForLinkingGetRequest// commboItems for linking service 
        , NoSyncItemsContactRequest
        , NoComboboxContactRequest
        ,NoDragAllContactRequest>
    {
        /// <summary>
        /// Has no logic of its own: all 22 dependencies are passed to the base constructor in the
        /// same order they are received.
        /// </summary>
        public ContactService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IContactManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers, IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager, IFolderManager folderManager, IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser, ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
        }
    }
}
