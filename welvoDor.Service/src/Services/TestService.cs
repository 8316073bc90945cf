/*
 * Binds the Test domain type, its data object and its load, delete, add, update and
 * load-by-criteria request and response types to the generic service base. The class adds no
 * members of its own, so any request handling comes from that base.
 */
#region

using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.Test;

#endregion

namespace welvoDor.Service.Services
{
    public class TestService : ServiceBase<ZALNETIA.Common.Domain.Test, Entity.DataObjects.Test, Tests_Load, Tests_LoadResponse,
        Tests_Delete, Tests_DeleteResponse, Tests_Add, Tests_AddResponse, Tests_Update, Tests_UpdateResponse, Tests_LoadByCriteria, Tests_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Passes the test manager and all shared dependencies straight to the base constructor, in
        /// the order it takes them.
        /// </summary>
        public TestService(ITestManager manager, INotesManager notesManager, IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IDtoMapper mapper, IPerfLogsManager perfLogsManager, IUnicodeConverter unicodeConverter, IServiceHelper serviceHelper) 
            : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager, unicodeConverter, serviceHelper)
        {
        }
    }
}
