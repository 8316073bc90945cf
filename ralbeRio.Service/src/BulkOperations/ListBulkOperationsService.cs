/*
 * Serves bulk delete, update and copy for List entities. Each Post runs inside ExecuteRequest,
 * sets BulkAction on the shared request context and passes one batch to IListManager through
 * BulkRemove, BulkUpdate or BulkClone. Per-id outcomes are then read back from the context's
 * BulkContext by CreateResponse. Update and copy prepare the batch the same way. Rules are mapped
 * to BulkOperation objects, Update values are normalised by the custom or list field corrector,
 * and one modify action is applied to each loaded model between Unicode decode and encode. Delete
 * looks up the list type from ListManagerId to choose which list permissions to check.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.BulkOperations;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.BulkOperations.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.BulkOperations.DeptPerson;
using ralbeRio.Service.Entity.BulkOperations.List;
using ralbeRio.Service.Entity.BulkOperations.Response;
using ralbeRio.Service.Entity.BulkOperations.TestSchedule;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.BulkOperations
{
	public class ListBulkOperationsService : SecureRequestServiceBase
	{
		private readonly IListManager _listManager;
        /// <summary>
        /// Used only to load the ListManagerEntity whose ListTypeCode drives the delete permission
        /// check.
        /// </summary>
        private readonly IListManagerEntityManager _listManagerEntityManager;

        private readonly ILorbevelRequestContext _requestContext;
		private readonly IDtoMapper _mapper;
		private readonly IUnicodeConverter _unicodeConverter;
		private readonly ISecurityProvider _securityProvider;
		/// <summary>
		/// Normalises values for ordinary list fields. Values for fields whose name starts with
		/// "Custom" go to _customFieldsCorrector instead.
		/// </summary>
		private readonly IDtoListFieldsCorrector _listFieldsCorrector;
		private readonly IDtoCustomFieldsCorrector _customFieldsCorrector;

		public ListBulkOperationsService(
			ISecurityByRequestProvider securityByRequestProvider,
			ILorbevelRequestContext requestContext,
			INotificationSendContext notificationSendContext,
			IQacServiceCache qacServiceCache,
			ICachingContext cachingContext,
			IListManager listManager,
            IListManagerEntityManager listManagerEntityManager,
            IDtoMapper mapper,
			IUnicodeConverter unicodeConverter,
			ISecurityProvider securityProvider,
			IDtoCustomFieldsCorrector customFieldsCorrector,
			IDtoListFieldsCorrector listFieldsCorrector)
			: base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_listManager = listManager;
            _listManagerEntityManager = listManagerEntityManager;

            _requestContext = requestContext;
			_mapper = mapper;
			_unicodeConverter = unicodeConverter;
			_securityProvider = securityProvider;
			_customFieldsCorrector = customFieldsCorrector;
			_listFieldsCorrector = listFieldsCorrector;
		}

		public BulkOperationsResponse Post(ListBulkDeleteRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				_requestContext.BulkAction = BulkAction.Delete;

				try
				{
					// When the request carries no positive ListManagerId, the code is an empty
					// string, and the permission check still runs with it.
					string listType = GetListTypeCode(request);
					_securityProvider.CheckAccessForLists(listType, ZALNETIA.Common.Security.AccessType.Delete);
				}
				catch (ZALNETIA.Common.Exceptions.AccessDeniedException e)
				{
					// set permission denied for all
					foreach (var id in r.Ids)
					{
						// A denial marks every requested id as an Error with the same message, and
						// nothing is removed.
						_requestContext.BulkContext.SetResult(id, BulkStatus.Error, e.Message);
					}

					return CreateResponse();
				}

				if (r.Ids.Any())
				{
					// delete permanently
					var testSchedulesToDelete = _listManager.GetCollection(x => r.Ids.Contains(x.Id));
					_listManager.BulkRemove(testSchedulesToDelete, true);
				}
				return CreateResponse();
			});
		}

		public BulkOperationsResponse Post(ListBulkUpdateRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				// ToList materialises the mapped rules so CorrectFieldValues can rewrite each
				// Value in place before the update action is built from them.
				var mappedUpdateOperations = _mapper.Map<IEnumerable<ralbeRio.Service.Entity.BulkOperations.BaseRequests.Rule>, IEnumerable<ZALNETIA.Common.Domain.BulkOperations.BulkOperation>>(r.Rules).ToList();
				_requestContext.BulkAction = BulkAction.Update;
				// This must run before CreateUpdateAction so the action works with corrected
				// values rather than the raw request strings.
				CorrectFieldValues(mappedUpdateOperations);

				var modify = BulkOperationsHelper.CreateUpdateAction<List>(mappedUpdateOperations);

				// Materialised so the objects changed in the loop are the same instances later
				// passed to BulkUpdate.
				var modelsToUpdate = _listManager.GetCollection(x => r.Ids.Contains(x.Id)).ToList();

				foreach (var modelToUpdate in modelsToUpdate)
				{
					// Decoding first means the rules act on plain text. Encoding afterwards stores
					// the model back in its encoded form.
					_unicodeConverter.Decode(modelToUpdate);
					modify(modelToUpdate);
					_unicodeConverter.Encode(modelToUpdate);
				}

				_listManager.BulkUpdate(modelsToUpdate);
				return CreateResponse();
			});
		}


		/// <summary>
		/// Prepared exactly like update, but the loaded source models are handed to BulkClone
		/// already modified.
		/// </summary>
		public BulkOperationsResponse Post(ListBulkCopyRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				var mappedUpdateOperations = _mapper.Map<IEnumerable<ralbeRio.Service.Entity.BulkOperations.BaseRequests.Rule>, IEnumerable<ZALNETIA.Common.Domain.BulkOperations.BulkOperation>>(r.Rules).ToList();
				_requestContext.BulkAction = BulkAction.Copy;
				CorrectFieldValues(mappedUpdateOperations);

				var modify = BulkOperationsHelper.CreateUpdateAction<List>(mappedUpdateOperations);

				var modelsToUpdate = _listManager.GetCollection(x => r.Ids.Contains(x.Id)).ToList();

				foreach (var modelToUpdate in modelsToUpdate)
				{
					_unicodeConverter.Decode(modelToUpdate);
					modify(modelToUpdate);
					_unicodeConverter.Encode(modelToUpdate);
				}

				_listManager.BulkClone(modelsToUpdate);
				return CreateResponse();
			});
		}

		private BulkOperationsResponse CreateResponse()
		{
			// Reports on the request context's BulkContext, which the Post handlers and the
			// manager calls fill.
			return CreateResponse(_requestContext.BulkContext);
		}

		/// <summary>
		/// Empty result sets yield empty arrays, not null. Keys are converted to int for both Ids
		/// and Error.Id.
		/// </summary>
		private BulkOperationsResponse CreateResponse(IBulkContext bulkContext)
		{
			var successfullyProcessedResults = bulkContext.GetSucceededResults();
			var failedResults = bulkContext.GetFailedResults();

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

        // this is needed for setting a list type based on a ListManagerId
        private string GetListTypeCode(ralbeRio.Service.Entity.Common.Interfaces.IRequestDto request)
        {
            string result = string.Empty;

            // A request that is not an IListManagerIdDto, or that has no ListManagerId, falls back
            // to 0 and so returns the empty string.
            int listManagerId = (request as IListManagerIdDto)?.ListManagerId ?? 0;

            if (listManagerId > 0)
            {
                ListManagerEntity model = _listManagerEntityManager.Get(listManagerId);

                result = model.ListTypeCode;
            }

            return result;
        }

        /// <summary>
        /// Only operations with the Update action are corrected, and other actions keep their
        /// values. For example, "Custom3" is handled by the custom-field corrector, while "Name"
        /// goes to the list-field corrector.
        /// </summary>
        private void CorrectFieldValues(List<ZALNETIA.Common.Domain.BulkOperations.BulkOperation> mappedUpdateOperations)
        {
            foreach (var operation in mappedUpdateOperations)
            {
                if (operation.Action == BulkOperationActions.Update)
                {
                    operation.Value = operation.FieldName.StartsWith("Custom")
                        ? _customFieldsCorrector.CorrectRequestValue<List>(operation.FieldName, operation.Value)
                        : _listFieldsCorrector.CorrectRequestValue<List>(operation.FieldName, operation.Value);
                }
            }
        }
    }
}
