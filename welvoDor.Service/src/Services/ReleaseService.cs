/*
 * Serves releases entirely through the generic base class. The base class is given the domain and
 * data-object Release types and the request and response pairs for Load, Delete, Add, Update and
 * LoadByCriteria, and this class declares no operations of its own.
 */
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.Release;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;

namespace welvoDor.Service.Services
{
    public class ReleaseService : ServiceBase<ZALNETIA.Common.Domain.Release, welvoDor.Service.Entity.DataObjects.Release, Releases_Load, Releases_LoadResponse, Releases_Delete, Releases_DeleteResponse,
                                               Releases_Add, Releases_AddResponse, Releases_Update, Releases_UpdateResponse,Releases_LoadByCriteria, Releases_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Only forwards its dependencies to the base constructor, with the release manager passed
        /// as the manager.
        /// </summary>
        public ReleaseService(IReleaseManager manager,
            INotesManager notesManager,
            IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            IDtoMapper mapper,
            IPerfLogsManager perfLogsManager,
            IUnicodeConverter unicodeConverter,
            IServiceHelper serviceHelper) : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager, unicodeConverter, serviceHelper)
        {
        }
    }
}
