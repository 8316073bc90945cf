/*
 * Binds the TestSetItem domain type, its data object and its load, delete, add, update and
 * load-by-criteria request and response pairs to the generic service base. There is no code of its
 * own beyond the constructor, so request handling comes from the base class.
 */
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.TestSetItem;

namespace welvoDor.Service.Services
{
    public class TestSetItemService : ServiceBase<ZALNETIA.Common.Domain.TestSetItem, Entity.DataObjects.TestSetItem, TestSetItems_Load, TestSetItems_LoadResponse,
        TestSetItems_Delete, TestSetItems_DeleteResponse, TestSetItems_Add, TestSetItems_AddResponse, TestSetItems_Update, TestSetItems_UpdateResponse, TestSetItems_LoadByCriteria, TestSetItems_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Passes the test set item manager and the shared dependencies, unchanged, to the base
        /// constructor.
        /// </summary>
        public TestSetItemService(ITestSetItemManager manager, INotesManager notesManager, IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IDtoMapper mapper, IPerfLogsManager perfLogsManager, IUnicodeConverter unicodeConverter, IServiceHelper serviceHelper)
            : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager, unicodeConverter, serviceHelper)
        {
        }
    }
}
