/*
 * Binds the TestSet domain type, its data object and its load, delete, add, update and
 * load-by-criteria request and response pairs to the generic service base. Nothing is added beyond
 * the constructor, so request handling comes from the base class.
 */
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.TestSet;

namespace welvoDor.Service.Services
{
    public class TestSetService : ServiceBase<ZALNETIA.Common.Domain.TestSet, Entity.DataObjects.TestSet, TestSets_Load, TestSets_LoadResponse,
        TestSets_Delete, TestSets_DeleteResponse, TestSets_Add, TestSets_AddResponse, TestSets_Update, TestSets_UpdateResponse, TestSets_LoadByCriteria, TestSets_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Passes the test set manager and the shared dependencies straight to the base
        /// constructor, in order.
        /// </summary>
        public TestSetService(ITestSetManager manager, INotesManager notesManager, IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IDtoMapper mapper, IPerfLogsManager perfLogsManager, IUnicodeConverter unicodeConverter, IServiceHelper serviceHelper)
            : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager, unicodeConverter, serviceHelper)
        {
        }
    }
}
