/*
 * Binds the TestStep domain type, its data object and its load, delete, add, update and
 * load-by-criteria request and response pairs to the generic service base. The class declares only
 * a constructor, so request handling comes from the base class.
 */
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.TestStep;

namespace welvoDor.Service.Services
{
    public class TestStepService : ServiceBase<ZALNETIA.Common.Domain.TestStep, Entity.DataObjects.TestStep, TestSteps_Load, TestSteps_LoadResponse,
        TestSteps_Delete, TestSteps_DeleteResponse, TestSteps_Add, TestSteps_AddResponse, TestSteps_Update, TestSteps_UpdateResponse, TestSteps_LoadByCriteria, TestSteps_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Passes the test step manager and every shared dependency directly to the base
        /// constructor without changes.
        /// </summary>
        public TestStepService(ITestStepManager manager, INotesManager notesManager, IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IDtoMapper mapper, IPerfLogsManager perfLogsManager, IUnicodeConverter unicodeConverter, IServiceHelper serviceHelper)
            : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager, unicodeConverter, serviceHelper)
        {
        }
    }
}
