/*
 * Serves paged lists of connector database log entries for the caller's department, or exports
 * them as a CSV file. Get runs GetCollection through ExecuteRequest. GetCollection first works out
 * which connects the user may see: the department's integrations, preferring active ones, narrowed
 * to the user's allowed projects. It then combines those connect ids, the optional date range and
 * the request's generic filters into one expression, and asks the log manager for a page plus the
 * total count. Entries at log level 3 or higher whose messages match known conversion or insert
 * failures get ActionCode 100, and every entry is passed through the unicode helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ZALNETIA.Core.Contracts.Business;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.SyncLog;


namespace ralbeRio.Service.UI
{
    internal class ConnectDbLogUIService : SecureRequestServiceBase
    {
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ILorbevelRequestContext _context;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IConnectDbLogManager _manager;
        private readonly IIntegrationManager _integrationManager;
        private readonly IConnectManager _connectManager;
        private readonly IProjectManager _projectManager;
        private readonly IDtoMapper _mapper;
        private readonly IHtmlConverterHelper _htmlConverterHelper;
        /// <summary>
        /// Entity code of ConnectDbLog, computed once in the constructor and used when sorting
        /// settings are resolved.
        /// </summary>
        private readonly EntityCode _entityCode;

        public ConnectDbLogUIService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper,
            IServiceHelpers serviceHelpers,
            IConnectDbLogManager manager,
            IIntegrationManager integrationManager,
            IConnectManager connectManager,
            IProjectManager projectManager,
            IDtoMapper mapper,
            IHtmlConverterHelper htmlConverterHelper,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _unicodeHelper = unicodeHelper;
            // The same request context given to the base; department, user, project and date
            // format are read from it on each call.
            _context = requestContext;
            _serviceHelpers = serviceHelpers;
            _manager = manager;
            _integrationManager = integrationManager;
            _connectManager = connectManager;
            _projectManager = projectManager;
            _mapper = mapper;
            _htmlConverterHelper = htmlConverterHelper;

            _entityCode = EntityExtension.GetEntityCode<ConnectDbLog>();
        }

        /// <summary>
        /// If any of the department's integrations is active, only connects of active integrations
        /// are returned; otherwise connects of all of them. For example, three integrations with
        /// none active yield the connects of all three, while no integrations at all give an empty
        /// id array that matches no connect.
        /// </summary>
        private IEnumerable<Connect> GetConnectsByDeptId()
        {
            var integrationIds = _integrationManager.GetCollection(i => i.DeptId == _context.DeptId).ToArray();
            // if there is at least one active instance, we only return from active instances.
            var activeInstances = integrationIds.Where(i => i.IsActive).Select(i => i.Id).ToArray();
            if (activeInstances.Length == 0)
            {
                // no active instance: get connects of all instances
                activeInstances = integrationIds.Select(i => i.Id).ToArray();
            }

            return _connectManager.GetCollection(c => activeInstances.Contains(c.IntegrationId));
        }

        private IEnumerable<Connect> GetConnectsByAllowedProjects(IEnumerable<Connect> connects)
        {
            // Allowed projects are fetched with a null filter and a false flag, then reduced to a
            // hash set of ids so each connect is checked with one lookup.
            var allowedProjectsIds = _projectManager.GetAllowedProjects(_context.DeptId, _context.UserId, (Expression<Func<Project, bool>>)null,
                false)
                .Select(p => p.Id)
                .ToHashSet();
            // Filtering is deferred and runs when the caller enumerates, here at the ToList in
            // GetCollection.
            return connects.Where(c => allowedProjectsIds.Contains(c.ProjectId));
        }

        /// <summary>
        /// Builds x =&gt; connectIds.Contains(x.ConnectId) by hand, embedding the id list as a
        /// constant. The generic argument of Contains is taken from the property type, so ConnectId
        /// has to be Guid? to match the IEnumerable&lt;Guid?&gt; constant.
        /// </summary>
        private Expression<Func<ConnectDbLog, bool>> GetFilterExpByConnectIds(IEnumerable<Guid?> connectIds)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(ConnectDbLog), "x");
            MemberExpression connectIdProperty = Expression.Property(parameter, "ConnectId");
            ConstantExpression connectIdsConstant = Expression.Constant(connectIds);
            var filterExpByConnectIds = Expression.Lambda<Func<ConnectDbLog, bool>>(
                Expression.Call(typeof(Enumerable), "Contains", new[] { connectIdProperty.Type }, connectIdsConstant, connectIdProperty),
                parameter);
            return filterExpByConnectIds;
        }

        private Expression<Func<ConnectDbLog, bool>> GetPeriodExp(ConnectDbLogGetAllRequest request)
        {
            // With neither bound given there is no period filter, and the null result is passed on
            // to And in GetCollection.
            if (request.DateFrom == null && request.DateTo == null)
            {
                return null;
            }

            // Starts from null, so the first bound is joined with a null left operand; each bound
            // given adds an inclusive comparison on DateCreated.
            Expression<Func<ConnectDbLog, bool>> periodExp = null;
            if (request.DateFrom != null)
            {
                // The bound is copied into a local so the lambda captures that value rather than
                // reading the request property.
                DateTimeOffset? from = request.DateFrom;
                periodExp = ExpressionExtension.And(periodExp, (Expression<Func<ConnectDbLog, bool>>)(x => x.DateCreated >= from));
            }
            if (request.DateTo != null)
            {
                DateTimeOffset? to = request.DateTo;
                periodExp = ExpressionExtension.And(periodExp, (Expression<Func<ConnectDbLog, bool>>)(x => x.DateCreated <= to));
            }
            
            return periodExp;
        }

        private CollectionResponseBase<ConnectDbLogResponseSingle> GetCollection(ConnectDbLogGetAllRequest request)
        {
            // Paging comes from the request and the user's stored settings for the context entity;
            // sorting uses this service's entity code and receives SaveSettings, which decides
            // whether the sort choice is saved.
            IPagingParams paggingParams = _serviceHelpers.GetPagingParams(request, _context.EntityCode, _context.ProjId, _context.UserId);
            IEnumerable<ISortingParams<ConnectDbLog>> sortingParams = _serviceHelpers.GetSortingParams<ConnectDbLogResponseSingle, ConnectDbLog>(request, request.SaveSettings, _entityCode, _context.ProjId, _context.UserId);

            IEnumerable<Connect> connectsByDeptId = GetConnectsByDeptId();
            // Ids are cast to Guid? to match the nullable ConnectId in the filter built by
            // GetFilterExpByConnectIds.
            List<Guid?> connectIds = GetConnectsByAllowedProjects(connectsByDeptId).Select(c => (Guid?)c.Id).ToList();

			List<ConnectDbLog> data = new List<ConnectDbLog>();
			int recordsCount = 0;
			// With no visible connects the query is skipped, and an empty list with a zero count
			// is mapped instead.
			if (connectIds.Any())
			{
				// Period filter (possibly null), connect-id filter, then the request's column
				// filters. The same expression drives both the page query and Count, so
				// recordsCount is the total across all pages.
				Expression<Func<ConnectDbLog, bool>> periodExp = ExpressionExtension.And(GetPeriodExp(request), GetFilterExpByConnectIds(connectIds));
				periodExp = periodExp.And(_serviceHelpers.GetFilterExpression<ConnectDbLogResponseSingle, ConnectDbLog>(request));
				data = _manager.GetCollection(periodExp, paggingParams, sortingParams).ToList();
				recordsCount = _manager.Count(periodExp);
			}

            var collectionResponse = _mapper.MapToResponse<ConnectDbLogResponseSingle, ConnectDbLog>(data, paggingParams, recordsCount);

			if (collectionResponse?.Results != null)
			{
				foreach (ConnectDbLogResponseSingle logResponseSingle in collectionResponse.Results)
				{
					// Example: a level 3 entry whose message starts with "Could not put" gets
					// ActionCode 100, while a level 2 entry with the same message keeps its code.
					if (logResponseSingle.LogLevel >= 3)
					{
						string message = logResponseSingle.Message;
                        if (message.StartsWith("Could not put") || 
							message.StartsWith("Exception 'Could not convert the string") || 
							message.StartsWith("Exception 'Could not convert string") || 
							message.Contains("No appropriate value found to map value") || 
							message.Contains("Cannot insert the value NULL into column"))
                        {
                            logResponseSingle.ActionCode = 100;
                        }
					}
					// Decoding applies to every entry, whatever its level.
					_unicodeHelper.Decode(logResponseSingle);
				}
			}
            return collectionResponse;
        }


        private HttpResult GetCSVResult(CollectionResponseBase<ConnectDbLogResponseSingle> data, OutputFormat outputFormat)
        {
            // Without results there is no file, and Get then returns null.
            if (data.Results == null)
            {
                return null;
            }

            foreach (ConnectDbLogResponseSingle response in data.Results)
            {
                // Each entry is converted in place before export.
                _htmlConverterHelper.Convert(response);
            }

            // Name is the property that is read and Caption is the column header; some differ, for
            // example EntityType is headed InternalEntityType.
            List<Metadata> fields = new List<Metadata>
            {
                new Metadata { Name = "DateCreated", Caption = "DateCreated" },
                new Metadata { Name = "EntityType", Caption = "InternalEntityType" },
                new Metadata { Name = "ConnectId", Caption = "ConnectId" },
                new Metadata { Name = "InternalProjectId", Caption = "InternalProjectId" },
                new Metadata { Name = "InternalEntityCode", Caption = "InternalEntityCode" },
                new Metadata { Name = "SubEntityCode", Caption = "InternalSubEntityCode" },
                new Metadata { Name = "InternalId", Caption = "InternalId" },
                new Metadata { Name = "ExternalProject", Caption = "ExternalProject" },
                new Metadata { Name = "ExternalEntityCode", Caption = "ExternalEntityCode" },
                new Metadata { Name = "ExternalId", Caption = "ExternalId" },
                new Metadata { Name = "LinkedItemId", Caption = "LinkedItemId" },
                new Metadata { Name = "LogLevel", Caption = "LogLevel" },
                new Metadata { Name = "Message", Caption = "Message" },
                new Metadata { Name = "Details", Caption = "Details" }
            };

            // Rows are written oldest first, using the user's date format and the time zone
            // offset.
            string fileContent = ContentForExportToFile.GetCSVFileContent(data.Results.OrderBy(r => r.DateCreated).ToList(), fields, _context.UserDateFormat, _serviceHelpers.GetTzOffset());

            // The text is encoded as UTF-8 into a memory stream and returned with the content type
            // string "csv".
            return new HttpResult(new MemoryStream(Encoding.UTF8.GetBytes(fileContent)), "csv");
        }

        /// <summary>
        /// The collection is always built first. A CSV or HTML output format turns the response
        /// into a CSV file result; any other format, or none, returns the collection object itself.
        /// </summary>
        public object Get(ConnectDbLogGetAllRequest request)
        {
            CollectionResponseBase<ConnectDbLogResponseSingle> data =
                ExecuteRequest(request, r => GetCollection(r));

            // A missing OutputFormat gives null here, which matches neither format and falls
            // through.
            OutputFormat? outputFormat = request.OutputFormat?.ToOutputFormat();
            if (outputFormat == OutputFormat.CSV || outputFormat == OutputFormat.HTML)
            {
                return GetCSVResult(data, outputFormat.Value);
            }

            return data;
        }

    }
}
