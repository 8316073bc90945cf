/*
 * Exposes requirements through the generic ServiceBase, pairing the Requirement domain type with
 * the FunctionalSpec data object and the FunctionalSpecs request and response types, so all
 * handlers come from the base class.
 */
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.Requirement;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;

namespace welvoDor.Service.Services
{
    public class RequirementService : ServiceBase<Requirement, FunctionalSpec, FunctionalSpecs_Load, FunctionalSpecs_LoadResponse, FunctionalSpecs_Delete, FunctionalSpecs_DeleteResponse,
	    FunctionalSpecs_Add, FunctionalSpecs_AddResponse, FunctionalSpecs_Update, FunctionalSpecs_UpdateResponse, FunctionalSpecs_LoadByCriteria, FunctionalSpecs_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Every dependency goes straight to the base constructor, with IRequirementManager as the
        /// manager it works through.
        /// </summary>
        public RequirementService(IRequirementManager manager,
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
