/*
 * Provides the contact operations: load, delete, add, update and load by criteria. All of them
 * come from the generic ServiceBase, which takes the domain Contact and the DTO Contact as its
 * entity pair, plus one request and response type per operation.
 */
namespace welvoDor.Service.Services
{
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Manager;
    using welvoDor.Host.Security.Interfaces;
    using welvoDor.Service.Contracts;
    using welvoDor.Service.Entity.DataObjects;
    using welvoDor.Service.Entity.DTO.Contact;

    public class ContactService : ServiceBase<ZALNETIA.Common.Domain.Contact, welvoDor.Service.Entity.DataObjects.Contact, Contacts_Load, Contacts_LoadResponse, Contacts_Delete, Contacts_DeleteResponse, Contacts_Add, Contacts_AddResponse, Contacts_Update, Contacts_UpdateResponse, Contacts_LoadByCriteria, Contacts_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Adds no logic of its own; every dependency, with the contact manager as the manager, is
        /// passed straight to ServiceBase.
        /// </summary>
        public ContactService(
            IContactManager manager,
            INotesManager notesManager,
            IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            IDtoMapper mapper,
            IPerfLogsManager perfLogsManager,
            IUnicodeConverter unicodeConverter,
            IServiceHelper serviceHelper)
            : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager, unicodeConverter, serviceHelper)
        {
        }
    }
}
