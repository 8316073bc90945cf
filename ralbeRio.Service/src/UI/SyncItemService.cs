/*
 * Serves the list of sync items as either a paged result object or a downloadable CSV file.
 * GetCollection builds one filter from the request's column filters, id filters and search text,
 * fetches one page plus a total count, and decodes every returned item. For CSV or Excel output,
 * Get passes that same page to GetCSVResult, which converts each item's HTML and writes the rows
 * using the entity's metadata, the user's date format and the time zone offset. Paging, filtering
 * and search settings depend on the project, department and user in the request context.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.SyncLog;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ServiceStack.Service;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ralbeRio.Service.UI
{
    public class SyncItemService : SecureRequestServiceBase
    {
        private readonly ISyncItemManager _syncItemManager;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IHtmlConverterHelper _htmlConverterHelper;
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _context;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Computed once from the SyncItem type, it is the entity code used for the id and search
        /// filters and for the metadata lookup.
        /// </summary>
        private readonly EntityCode _entityCode;

        public SyncItemService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ISyncItemManager syncItemManager,
            IServiceHelpers serviceHelpers,
            IHtmlConverterHelper htmlConverterHelper,
            IMetadataManager metadataManager,
            IUnicodeHelper unicodeHelper,
            IDtoMapper mapper,
            IQacServiceCache zalnetiaServiceCache, 
            ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _syncItemManager = syncItemManager;
            _serviceHelpers = serviceHelpers;
            _htmlConverterHelper = htmlConverterHelper;
            _metadataManager = metadataManager;
            _context = requestContext;
            _unicodeHelper = unicodeHelper;
            _mapper = mapper;
            _entityCode = EntityExtension.GetEntityCode<SyncItem>();
        }

        private CollectionResponseBase<SyncItemResponseSingle> GetCollection(SyncItemsGetAllRequest request)
        {
            // Paging is resolved for the context's entity, project and user, so stored page
            // settings are chosen per user and project.
            var pagingParams = _serviceHelpers.GetPagingParams(request, _context.EntityCode, _context.ProjId, _context.UserId);

            System.Linq.Expressions.Expression<System.Func<SyncItem, bool>> filterExpression = null;
            // Three filter parts are chained with the And extension, starting from null, so a
            // returned item has to satisfy all of them.
            filterExpression = filterExpression.And(_serviceHelpers.GetFilterExpression<SyncItemResponseSingle, SyncItem>(request));
            filterExpression = filterExpression.And(_serviceHelpers.GetFilterIdExpression<SyncItem>(request, _entityCode, _context.ProjId,
                _context.DeptId, _context.UserId, request.SaveSettings));
            filterExpression = filterExpression.And(_serviceHelpers.GetSearchExpression<SyncItem>(request, _entityCode, _context.ProjId, request.SaveSettings));

            
            // The query runs twice: once with paging for the rows and once without paging for the
            // total, so with 95 matches and a page size of 20 the response carries 20 rows and a
            // count of 95.
            var queryResult = _syncItemManager.GetCollection(filterExpression, pagingParams);
            var count = _syncItemManager.GetCollection(filterExpression, null).Count();
            var response = _mapper.MapToResponse<SyncItemResponseSingle, SyncItem>(queryResult, pagingParams, count);

            // Items are decoded only after mapping, and a null response or null Results list is
            // returned without decoding.
            if (response?.Results != null)
                foreach (SyncItemResponseSingle item in response.Results)
                {
                    _unicodeHelper.Decode(item);
                }

            return response;
        }

        private HttpResult GetCSVResult(CollectionResponseBase<SyncItemResponseSingle> data, Entity.Common.OutputFormat outputFormat)
        {
            // A missing result list gives a null return, not an empty file.
            if (data.Results == null)
            {
                return null;
            }

            foreach (SyncItemResponseSingle item in data.Results)
            {
                // HTML conversion happens here and not in GetCollection, so only exported rows are
                // changed and the JSON result keeps the decoded values.
                _htmlConverterHelper.Convert(item);
            }


            string entityCode = _entityCode.ToString();
            // Metadata is filtered by the entity code string and passed to the CSV builder along
            // with the rows.
            IEnumerable<Metadata> metaData = _metadataManager.GetCollection(x => x.EntityCode == entityCode);

            var fileString = ContentForExportToFile.GetCSVFileContent(data.Results.ToList(), metaData, _context.UserDateFormat, _serviceHelpers.GetTzOffset());
            // The CSV text is encoded as UTF-8 and wrapped in a memory stream for the HTTP result.
            var fileResult = new HttpResult(new MemoryStream(Encoding.UTF8.GetBytes(fileString)), "csv");
            return fileResult;
        }

        public object Get(SyncItemsGetAllRequest request)
        {
            // The collection is always loaded first, and only its current page is exported.
            var data = ExecuteRequest(request, r => GetCollection(r));

            // A null OutputFormat gives a null switch value that matches no case, so the plain
            // collection is returned.
            switch (request.OutputFormat?.ToOutputFormat())
            {
                case Entity.Common.OutputFormat.CSV:
                case Entity.Common.OutputFormat.Excel:
                    // Excel requests get the same CSV content as CSV requests, and if the page has
                    // no results this returns null.
                    return GetCSVResult(data, request.OutputFormat.ToOutputFormat());
            }

            return data;
        }
    }
}
