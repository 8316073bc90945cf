/*
 * Serves the list of defect status values for the caller's project through a Bugs_GetStatuses
 * request, in addition to the load, add, update, delete and criteria operations that the generic
 * base class is set up for. The status list is built from the project's "StatusCode" field. Its
 * drop-down values are read for the caller's project and department, turned into strings and
 * decoded one by one before being returned.
 */
using System.Linq;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.DTO.Types;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.Defect;
using welvoDor.Service.Profiler;
using ZALNETIA.Common.Constants;

namespace welvoDor.Service.Services
{
    public class DefectService : ServiceBase<ZALNETIA.Common.Domain.Defect, Entity.DataObjects.Bug,
        Bugs_Load, Bugs_LoadResponse,
        Bugs_Delete, Bugs_DeleteResponse,
        Bugs_Add, Bugs_AddResponse,
        Bugs_Update, Bugs_UpdateResponse,
        Bugs_LoadByCriteria, Bugs_LoadByCriteriaResponse>
    {
        /// <summary>
        /// Reads project fields and drop-down values for the status request.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IUnicodeConverter _unicodeConverter;

        public DefectService(IDefectManager manager, INotesManager notesManager, 
            IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, 
            IDtoMapper mapper, IMetadataManager metadataManager, IPerfLogsManager perfLogsManager,
            IUnicodeConverter unicodeConverter, IServiceHelper serviceHelper)
            : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, 
                perfLogsManager, unicodeConverter, serviceHelper)
        {
            _metadataManager = metadataManager;
            // The perf-log manager and converter also go to the base constructor; these copies
            // serve the status request below.
            _perfLogsManager = perfLogsManager;
            _unicodeConverter = unicodeConverter;
        }

        public Bugs_GetStatusesResponse Any(Bugs_GetStatuses request)
        {
            const string webMethodName = "Bugs_GetStatuses";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var statuses = new List<string>();
                    // The profiler is finished in the finally block, so timing is recorded even
                    // when the metadata lookup throws.
                    var profiler = new Profiler.Profiler($"DefectsService.{webMethodName}", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        var projectId = r.AuthenticationData.ProjId;
                        var deptId = r.AuthenticationData.DeptId;
                        // Looks up the field by the exact name "StatusCode" among the Bugs fields
                        // of the caller's project. When the project has no such field, statuses
                        // stays empty and the response holds an empty list rather than an error.
                        var statusField =
                            _metadataManager.GetProjectFields(EntityCode.Bugs, projectId)
                                .FirstOrDefault(x => x.Name == "StatusCode");
                        if (statusField != null)
                        {
                            statuses =
                                _metadataManager.GetDropDownValues(statusField, projectId, deptId)
                                    .Select(x => x.ToString())
                                    .ToList();
                            // Each value is decoded in place, so the list keeps the order returned
                            // by GetDropDownValues.
                            for (int i = 0; i < statuses.Count; i++)
                            {
                                statuses[i] = _unicodeConverter.Decode(statuses[i]);
                            }
                        }
                    }
                    finally
                    {
                        profiler.Finish();
                    }
                    return new Bugs_GetStatusesResponse { Result = new ArrayOfString(statuses) };
                });
        }
        
    }
}
