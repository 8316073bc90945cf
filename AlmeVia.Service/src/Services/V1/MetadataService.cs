/*
 * Returns the field metadata, with allowed values, for one entity code and project, paged in
 * memory. The code must be present and is prepared with EntityCodeUtilities. It must also parse as
 * an EntityCode value before the manager is called. The whole list is then loaded, counted and
 * sliced by Offset and Limit.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Metadata;

namespace AlmeVia.Service.Services.V1
{
    public class MetadataService : SecureRequestServiceBase
    {
        private readonly IMetadataManager _metadataManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public MetadataService(IMetadataManager metadataManager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory, ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _metadataManager = metadataManager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
        }

        public CollectionResponseBase<ResponseMetadataSingle> Get(RequestMetadataAll request)
        {
            // Checked before PrepareEntityCode runs, so a null or empty code never reaches it.
            if (string.IsNullOrEmpty(request.EntityCode))
            {
                throw new ArgumentNullException(request.EntityCode, "Please specify Entity Code");
            }
            request.EntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r =>
            {
                // A missing Limit becomes 1000 before the paging parameters are built.
                var iPagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset , r.Limit ?? 1000);
                
                ZALNETIA.Common.Constants.EntityCode entityCode;
                // A code that is not an EntityCode member is rejected.
                if (!Enum.TryParse(r.EntityCode, out entityCode))
                {
                    throw new ArgumentException("Please specify a valid Entity Code", "EntityCode");
                }

                var response = _metadataManager.GetProjectFieldsWithAllowedValues(entityCode, r.ProjectId).ToList();
                var count = response.Count();
                // Paging is done here on the loaded list. With 25 fields, Offset 20 and Limit 10,
                // Skip(20).Take(10) returns the last 5 while count stays 25. A null Offset starts
                // at 0 and a null Limit takes all count items.
                var results = response.Skip(iPagingParams.Offset ?? 0).Take(iPagingParams.Limit ?? count);

                return _mapper.MapToResponse<ResponseMetadataSingle, Metadata>(results, iPagingParams, count);
            });

        }
       
    }
}
