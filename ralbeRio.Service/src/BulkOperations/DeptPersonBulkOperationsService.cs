/*
 * Handles bulk deletion of department persons. The request runs inside ExecuteRequest. Delete
 * permission on Person is checked once, and every matching record is then soft-deleted. Each id's
 * outcome is written into the request context's BulkContext, and CreateResponse reads that context
 * to build the succeeded/failed summary. Because the shared request context links the action flag,
 * the per-id results and the response, all results must be recorded before CreateResponse runs.
 */
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.BulkOperations;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.BulkOperations.DeptPerson;
using ralbeRio.Service.Entity.BulkOperations.Response;

namespace ralbeRio.Service.BulkOperations
{
	public class DeptPersonBulkOperationsService : SecureRequestServiceBase
	{
		/// <summary>
		/// The per-request context. It supplies BulkAction, DeptId, UserId and the BulkContext
		/// whose results CreateResponse reports.
		/// </summary>
		private readonly ILorbevelRequestContext _requestContext;
		private readonly ISecurityProvider _securityProvider;
		private readonly IDeptPersonManager _deptPersonManager;

		public DeptPersonBulkOperationsService(
			ISecurityByRequestProvider securityByRequestProvider,
			ILorbevelRequestContext requestContext,
			INotificationSendContext notificationSendContext,
			IQacServiceCache qacServiceCache,
			ICachingContext cachingContext,
			ISecurityProvider securityProvider,
			IDeptPersonManager deptPersonManager)
			: base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_requestContext = requestContext;
			_securityProvider = securityProvider;
			_deptPersonManager = deptPersonManager;
		}

		public BulkOperationsResponse Post(DeptPersonBulkDeleteRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				// The action is set before the access check, so it is already in place when a
				// denial returns early.
				_requestContext.BulkAction = BulkAction.Delete;

				try
				{
					// Permission is checked once for the whole batch rather than per record. On
					// denial nothing is deleted, and every requested id is reported as an Error
					// carrying the exception message.
					_securityProvider.CheckAccess<ZALNETIA.Common.Domain.Security.Person>(ZALNETIA.Common.Security.AccessType.Delete);
				}
				catch (ZALNETIA.Common.Exceptions.AccessDeniedException e)
				{
					// set permission denied for all
					foreach (var id in r.Ids)
					{
						_requestContext.BulkContext.SetResult(id, BulkStatus.Error, e.Message);
					}

					return CreateResponse();
				}

                // An empty id list skips the lookup, and the response then shows zero succeeded
                // and zero failed.
                if (r.Ids.Any())
				{
					// delete logically
					var deviceModelsToDelete = _deptPersonManager.GetCollection(x => r.Ids.Contains(x.Id));
                    foreach (var model in deviceModelsToDelete)
                    {
                        // Only records that GetCollection actually returns are soft-deleted and
                        // marked Success. A requested id with no matching record gets no entry, so
                        // it appears in neither Succeeded nor Failed.
                        _deptPersonManager.SoftDeletePerson(model.Id, _requestContext.DeptId, _requestContext.UserId);
                        _requestContext.BulkContext.SetResult(model.Id, BulkStatus.Success, null);
                    }
				}

				return CreateResponse();
			});
		}

        /// <summary>
        /// Turns the bulk context into the response, converting keys to int. Empty sets give empty
        /// arrays, not null. Example: Success for 5 and Error "denied" for 7 yield Succeeded {Count
        /// 1, Ids [5]} and Failed {Count 1, Errors [{Id 7, Message "denied"}]}.
        /// </summary>
        private BulkOperationsResponse CreateResponse()
        {
            IBulkContext context = _requestContext.BulkContext;

            var successfullyProcessedResults = context.GetSucceededResults();
            var failedResults = context.GetFailedResults();

            return new BulkOperationsResponse
            {
                Succeeded = new SucceededResult
                {
                    Count = successfullyProcessedResults.Count,
                    Ids = successfullyProcessedResults.Any() ? successfullyProcessedResults.Select(x => x.Key).Cast<int>().ToArray() : new int[] { }
                },
                Failed = new FailedResult
                {
                    Count = failedResults.Count,
                    Errors = failedResults.Any() ? failedResults.Select(x => new Error
                    {
                        Id = (int)x.Key,
                        Message = x.Value.Message
                    }).ToArray() : new Error[] { }
                }
            };
        }
    }
}
