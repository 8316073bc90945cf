/*
 * Returns the grid column metadata of one form for the caller's project. Each column is converted
 * to a Grid and, when it has a drop-down source, filled with its list of values. The form name
 * must be non-blank and on the allowed list. Columns saved for the calling user are preferred; if
 * that user has none, the project's default columns (UserId 0) are used, in both cases ordered by
 * name. The handler runs inside ExecuteRequest, and its profiler is finished in a finally block,
 * so timing is logged even when the form name is rejected.
 */
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;

namespace welvoDor.Service.Services
{
    public class MetadataService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IDtoMapper _dtoMapper;
        private readonly IMetadataManager _metadataManager;
        private readonly IGridManager _gridManager;
        /// <summary>
        /// Only these form names are accepted, compared in lower case. The entries "testrunItems",
        /// "testrunResults" and "testsetItems" contain capitals, so the comparison ignores
        /// case.
        /// </summary>
        private List<string> entitiesName = new List<string>()
        {
            "bugs",
            "releases",
            "testcases",
            "testconfigurations",
            "testrunItems",
            "testrunResults",
            "testruns",
            "tests",
            "testsetItems",
            "testsets",
            "teststeps",
            "functionalspecs",
            "projecttasks"
        };

        public MetadataService(IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            IPerfLogsManager perfLogsManager,
            IDtoMapper dtoMapper,
            IMetadataManager metadataManager,
            IGridManager gridManager) : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _dtoMapper = dtoMapper;
            _metadataManager = metadataManager;
            _gridManager = gridManager;
        }

        public EntityMetadata_GetAllResponse Any(EntityMetadata_GetAll request)
        {
            const string ulsMessage = "EntityMetadata_GetAll";
            return ExecuteRequest(request, ulsMessage, r =>
            {
                var profiler = new Profiler.Profiler("Service.EntityMetadata_GetAll", r.AuthenticationData, _perfLogsManager);
                profiler.Start();

                var grids = new List<Grid>();

                try
                {
                    // A blank name and an unknown name throw the same message.
                    if (string.IsNullOrWhiteSpace(r.FormName))
                    {
                        throw new Exception("Invalid form name");
                    }

                    // OrdinalIgnoreCase means "TestRunItems" passes. The queries below still
                    // compare EntityCode with the name as sent, not the lower-cased one.
                    if (!entitiesName.Contains(r.FormName.ToLower(), StringComparer.OrdinalIgnoreCase))
                    {
                        throw new Exception("Invalid form name");
                    }

                    var metaDataCollection = _gridManager
                        .GetCollection(x => x.EntityCode == r.FormName && x.ProjectId == r.AuthenticationData.ProjId 
                                            && x.UserId == r.AuthenticationData.UserId).OrderBy(x=>x.Name);

                    // If the user has no saved columns, the project defaults stored with UserId 0
                    // are used instead.
                    if (!metaDataCollection.Any())
                    {
                        metaDataCollection = _gridManager.GetCollection(x => x.EntityCode == r.FormName && x.ProjectId == r.AuthenticationData.ProjId
                                            && x.UserId == 0).OrderBy(x => x.Name);
                    }

                    foreach (var metadata in metaDataCollection)
                    {
                        var grid = _dtoMapper.MapToSoapObject<ZALNETIA.Common.Domain.Metadata, Grid>(metadata);
                        // Only columns with a drop-down source get a fresh ListOfValues; other
                        // columns keep whatever the mapper produced.
                        if (!string.IsNullOrWhiteSpace(grid.DropDownSQL))
                        {
                            var lvs = _metadataManager.GetDropDownValues(metadata, r.AuthenticationData.ProjId, r.AuthenticationData.DeptId);
                            grid.ListOfValues = new List<KeyValueItem>();
                            foreach (var item in lvs)
                            {
                                // Each item is either a key/value pair or a plain string. ("1",
                                // "High") becomes Key 1, Value High, while "Open" becomes Key
                                // Open, Value Open. Items of any other type are skipped.
                                var tuple = item as Tuple<string, string>;
                                if (tuple != null)
                                {
                                    grid.ListOfValues.Add(new KeyValueItem {Key = tuple.Item1, Value = tuple.Item2});
                                }
                                else
                                {
                                    var code = item as string;
                                    if (code != null)
                                    {
                                        grid.ListOfValues.Add(new KeyValueItem { Key = code, Value = code});
                                    }
                                }
                            }
                        }
                        grids.Add(grid);
                    }
                }
                finally
                {
                    profiler.Finish();
                }

                return new EntityMetadata_GetAllResponse {Result = grids};
            });
        }
    }
}
