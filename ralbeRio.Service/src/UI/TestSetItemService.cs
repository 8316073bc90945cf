/*
 * Exposes REST-style handlers for test set items: reading all items or one by id, deleting one or
 * many, patching one or many and adding a batch. Every handler passes its request and a lambda to
 * ExecuteRequest from SecureRequestServiceBase. Inside the lambda it reads or writes through the
 * item manager and converts between domain TestSetItem objects and DTOs with the mapper.
 * Collection reads sort by Seq and pass each resulting DTO to the Unicode helper's Decode. The
 * batch handlers share the request context's SkipAlertsSending flag: they set it before their loop
 * and clear it just before the last element is processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.TestSetItem;
using ZALNETIA.Core.Contracts.Caching;

namespace ralbeRio.Service.UI
{
    /// <summary>
    ///   Вспомогательный сервис для коллекций элементов набора испытаний.
    /// </summary>
    public class TestSetItemService : SecureRequestServiceBase
    {
        /// <summary>
        ///   Менеджер запросов.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        ///   Менеджер элементов набора испытаний, с которым работает сервис.
        /// </summary>
        private readonly ITestSetItemManager _manager;
        /// <summary>
        ///   Объект для маппинга.
        /// </summary>
        private readonly IDtoMapper _mapper;
        /// <summary>
        ///   Фабрика параметров сортировки.
        /// </summary>
        private readonly ISortingParamsFactory _sortingParamsFactory;
        /// <summary>
        ///   Объект для работы с Юникодировкой.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;

        #region Constructor

        /// <summary>
        ///   Конструктор.
        /// </summary>
        /// <param name="securityByRequestProvider">Поставщик безопасности. </param>
        /// <param name="requestContext">Менеджер запросов. </param>
        /// <param name="notificationSendContext">IoC-контэйнер рассылки оповещений.</param>
        /// <param name="manager">Менеджер элементов набора испытаний, с которым работает сервис. </param>
        /// <param name="mapper">Объект для маппинга. </param>
        /// <param name="sortingParamsFactory">Фабрика параметров сортировки.</param>
        /// <param name="unicodeHelper">Объект для работы с Юникодировкой.</param>
        public TestSetItemService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, ITestSetItemManager manager, IDtoMapper mapper,
            IUnicodeHelper unicodeHelper, ISortingParamsFactory sortingParamsFactory, IQacServiceCache zalnetiaServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            // The request context is stored here so the batch handlers can toggle its
            // SkipAlertsSending flag.
            _requestContext = requestContext;
            _manager = manager;
            _mapper = mapper;
            _sortingParamsFactory = sortingParamsFactory;
            _unicodeHelper = unicodeHelper;
        } 

        #endregion

        #region Methods

        /// <summary>
        ///   Обработать запрос коллекции объектов (GET).
        /// </summary>
        /// <param name="request">Запрос.</param>
        /// <returns>Объект ответа с коллекцией породельных элементов.</returns>
        public TestSetItemResponseCollection Get(TestSetItemGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Items are sorted by Seq with the flag true passed as is to the sorting factory,
                // and GetCollection receives a null filter argument.
                var sortingParams = _sortingParamsFactory.CreateSortingParams<ZALNETIA.Common.Domain.TestSetItem>(f => f.Seq, true);
                var items = _manager.GetCollection(null, sortingParams).ToList();
                // The list is materialised first so its own Count serves as the total; for
                // example, 12 items give a total of 12.
                var response = _mapper.MapToResponse<TestSetItemResponseSingle, ZALNETIA.Common.Domain.TestSetItem>(items, null, items.Count);

                if (response.Results != null)
                {
                    foreach (var dto in response.Results)
                    {
                        // Decode receives each mapped DTO and its return value is not used, so any
                        // change it makes must happen on the DTO instance itself.
                        _unicodeHelper.Decode(dto);
                    }
                }

                // A null Results from the mapper becomes an empty list, so the collection response
                // never carries null results.
                return new TestSetItemResponseCollection
                {
                    Metadata = response.Metadata,
                    Results = response.Results?.ToList() ?? new List<TestSetItemResponseSingle>()
                };
            });
        }

        /// <summary>
        ///   Обработать запрос одного объекта (GET).
        /// </summary>
        /// <param name="request">Запрос.</param>
        /// <returns>Объект ответа с модельным элементом.</returns>
        public TestSetItemResponseSingle Get(TestSetItemGetByIdRequest request)
        {
            return ExecuteRequest(request, rq =>
            {
                // Unlike the collection read, this single DTO is not passed through the Unicode
                // helper's Decode.
                var item = _manager.Get(rq.TestSetItemId);
                return _mapper.MapToResponse<TestSetItemResponseSingle, ZALNETIA.Common.Domain.TestSetItem>(item);
            });
        }

        /// <summary>
        ///   Обработать запрос DELETE.
        /// </summary>
        /// <param name="request">Запрос.</param>
        public void Delete(TestSetItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _manager.Remove(r.TestSetItemId));
        }

        /// <summary>
        ///   Обработать запрос DELETE.
        /// </summary>
        /// <param name="request">Запрос.</param>
        public void Post(TestSetItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // The flag is set for every removal except the last. For example, with ids [4, 7,
                // 9], 4 and 7 are removed with the flag set and 9 with it cleared. If Ids is
                // empty, the flag is left set.
                _requestContext.SkipAlertsSending = true;

                foreach (var itemId in r.Ids)
                {
                    // This compares by value against the last id, and Last() is evaluated on each
                    // pass, so a duplicate of the last id appearing earlier clears the flag from
                    // that point on.
                    if (itemId == r.Ids.Last())
                        _requestContext.SkipAlertsSending = false;

                    _manager.Remove(itemId);
                }
            });
        }

        /// <summary>
        ///   Обработать запрос PATCH.
        /// </summary>
        /// <param name="request">Запрос.</param>
        /// <returns>Объект ответа с модельным элементом.</returns>
        public TestSetItemResponseSingle Patch(TestSetItemPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var item = _manager.Get(r.TestSetItemId);

                var patchedModel = _mapper.MapFromRequest<ZALNETIA.Common.Domain.TestSetItem, TestSetItemPatchRequest>(r, item);
                var updatedModel = _manager.Update(patchedModel);

                return _mapper.MapToResponse<TestSetItemResponseSingle, ZALNETIA.Common.Domain.TestSetItem>(updatedModel);
            });
        }

        /// <summary>
        ///   Обработать запрос PATCH на массив.
        /// </summary>
        /// <param name="request">Запрос.</param>
        public void Patch(TestSetItemPatchArrayRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // A null or empty item list returns before any read and before the flag is
                // touched.
                if (r.Items == null) return;
                if (!r.Items.Any()) return;

                // Only entities whose id is in the patch list and whose TestSetId equals the
                // request's Id are loaded, so ids belonging to another set are skipped without
                // error.
                var itemIds = r.Items.Select(x => x.Id);
                var items = _manager
                  .GetCollection(x => x.TestSetId == r.Id && itemIds.Contains(x.Id))
                  .ToList();

                // If nothing matched, the handler ends without changing the flag.
                if (!items.Any()) return;

                _requestContext.SkipAlertsSending = true;

                foreach (var patchItem in r.Items)
                {
                    // Patch items without a loaded entity are skipped. Because this check comes
                    // before the last-item test, the flag is not cleared in this loop when the
                    // final patch item has no match.
                    var item = items.FirstOrDefault(x => x.Id == patchItem.Id);

                    if (item == null) continue;

                    if (patchItem == r.Items.Last())
                        _requestContext.SkipAlertsSending = false;

                    // The set id is written into the patch item before mapping, so the mapped
                    // entity gets the request's set id in place of any value the client sent in
                    // the item.
                    patchItem.TestSetId = r.Id;

                    // The mapper's return value is discarded and the loaded item is then passed to
                    // Update, so the patch values must land on that same instance.
                    _mapper.MapFromRequest<ZALNETIA.Common.Domain.TestSetItem, TestSetItemPatchItem>(patchItem, item);
                    _manager.Update(item);
                }
            });
        }

        /// <summary>
        /// Обработать запрос POST на массив.
        /// </summary>
        /// <param name="request">Запрос.</param>
        public CollectionResponseBase<TestSetItemResponseSingle> Post(TestSetItemPostCollectionRequest request)
        {
            return ExecuteRequest(request, r => {
                // Items are added in Seq order; for input Seq 3, 1, 2 the manager sees 1, 2, 3.
                // ToList fixes that order, so Last() refers to the item with the highest Seq.
                var items = r.Items.OrderBy(x => x.Seq).ToList();

                _requestContext.SkipAlertsSending = true;
                foreach (var itemForAdd in items)
                {
                    if (itemForAdd == items.Last())
                        _requestContext.SkipAlertsSending = false;

                    ZALNETIA.Common.Domain.TestSetItem domainItem = _mapper.Map<TestSetItemForAdd, ZALNETIA.Common.Domain.TestSetItem>(itemForAdd);
                    // The set and project ids come from the request and overwrite whatever the
                    // mapper set on the new entity.
                    domainItem.TestSetId = r.Id;
                    domainItem.ProjectId = r.ProjectId;

                    _manager.Add(domainItem);
                }

                var sortingParams = _sortingParamsFactory.CreateSortingParams<ZALNETIA.Common.Domain.TestSetItem>(x => x.Seq, true);
                // The response is built from this fresh read with a null filter and the Seq
                // sorting, not from the items just added; Count() enumerates the result to supply
                // the total.
                var result = _manager.GetCollection(null, null, sortingParams);
                var response = _mapper.MapToResponse<TestSetItemResponseSingle, ZALNETIA.Common.Domain.TestSetItem>(result, null, result.Count());

                // The null check covers both a null response and null Results. Unlike the GET
                // handler, the response is returned as the mapper built it, so Results may stay
                // null.
                if (response?.Results != null)
                {
                    foreach (var dto in response.Results)
                    {
                        _unicodeHelper.Decode(dto);
                    }
                }

                return response;
            });
        } 

        #endregion
    }
}
