/*
 * Reads and replaces the parameter definitions stored on a test set. Both handlers run inside
 * ExecuteRequest and load the test set through the test set manager by the request's Id. Each
 * returns a collection response whose total equals the array length. Get only maps the stored
 * TestSetParams array, while Put replaces the whole array from the request (or clears it), saves
 * the test set and maps what the manager returns. When there are no parameters, each handler
 * returns an empty result list with all paging counts zero instead of calling the mapper.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.TestParams;
using ralbeRio.Service.Entity.UI.TestParams.TestSet;
using System.Collections.Generic;
using System.Linq;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Сервис для параметров набора испытаний.
    /// </summary>
    public class TestSetParamsService : SecureRequestServiceBase
    {
        /// <summary>
        /// Менеджер наборов испытаний.
        /// </summary>
        private readonly ITestSetManager _testSetManager;
        /// <summary>
        ///   Объект для маппинга.
        /// </summary>
        private readonly IDtoMapper _mapper;

        #region Constructor

        /// <summary>
        ///   Конструктор.
        /// </summary>
        /// <param name="securityByRequestProvider">Поставщик безопасности. </param>
        /// <param name="requestContext">Менеджер запросов. </param>
        /// <param name="notificationSendContext">IoC-контэйнер рассылки оповещений.</param>
        /// <param name="zalnetiaServiceCache">Сервис кэша.</param>
        /// <param name="cachingContext">Контейнер Unity.</param>
        /// <param name="testSetManager">Менеджер наборов испытаний.</param>
        /// <param name="mapper">Объект для маппинга. </param>
        public TestSetParamsService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IQacServiceCache zalnetiaServiceCache, ICachingContext cachingContext,
            ITestSetManager testSetManager, IDtoMapper mapper)
            : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _testSetManager = testSetManager;
            _mapper = mapper;
        } 

        #endregion

        #region Methods

        /// <summary>
        /// Обработать запрос коллекции объектов (GET).
        /// </summary>
        /// <param name="request">Запрос.</param>
        /// <returns>Объект ответа с коллекцией породельных элементов.</returns>
        public TestParamsResponseCollection Get(TestSetParamsGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The test set is loaded whole, but only its TestSetParams array is used here.
                var model = _testSetManager.Get(r.Id);

                // Null and empty arrays are treated alike: both yield Count, Limit, Offset and
                // Total of 0 and an empty Results list, so the mapper never receives an empty
                // source here.
                if (model.TestSetParams == null || !model.TestSetParams.Any())
                {
                    return new TestParamsResponseCollection
                    {
                        Metadata = new CollectionResponseMetadata
                        {
                            ResultSet = new ResultSetMetadata
                            {
                                Count = 0,
                                Limit = 0,
                                Offset = 0,
                                Total = 0
                            }
                        },
                        Results = new List<TestParamsResponse>()
                    };
                }

                // The total is the array length; for example, a set with 5 parameters gives Total
                // 5. The null argument is passed through as is.
                var response = _mapper.MapToResponse<TestParamsResponse, ZALNETIA.Common.Domain.TestParams.TestParameterDefinition>(
                    model.TestSetParams, null, model.TestSetParams.Length);

                return new TestParamsResponseCollection
                {
                    Metadata = response.Metadata,
                    Results = response.Results.ToList()
                };
            });
        }

        /// <summary>
        /// Обработать запрос PATCH.
        /// </summary>
        /// <param name="request">Запрос.</param>
        /// <returns>Объект ответа с модельным элементом.</returns>
        public TestParamsResponseCollection Put(TestSetParamsPutRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var model = _testSetManager.Get(r.Id);

                if (r.TestParams != null && r.TestParams.Any())
                {
                    // The request DTOs are mapped to domain definitions and replace the stored
                    // array entirely; existing entries are not merged.
                    var newParams = _mapper.MapFromRequest<ZALNETIA.Common.Domain.TestParams.TestParameterDefinition, TestParamsDto>(r.TestParams);
                    model.TestSetParams = newParams.ToArray();
                    // SetOrder from the common extensions is applied to the new array after it is
                    // assigned and before the update.
                    model.TestSetParams.SetOrder();
                }
                else
                {
                    // A null or empty TestParams list clears the parameters by storing null rather
                    // than an empty array, so a later Get takes its empty branch.
                    model.TestSetParams = null;
                }

                // The response is built from the model the manager returns, so it shows what
                // Update returned rather than the request contents.
                var updatedModel = _testSetManager.Update(model);

                // Only null is checked here; an empty array returned by Update would go to the
                // mapper with a total of 0.
                if (updatedModel.TestSetParams == null)
                {
                    return new TestParamsResponseCollection
                    {
                        Metadata = new CollectionResponseMetadata
                        {
                            ResultSet = new ResultSetMetadata { Count = 0, Limit = 0, Offset = 0, Total = 0 }
                        },
                        Results = new List<TestParamsResponse>()
                    };
                }

                var response = _mapper.MapToResponse<TestParamsResponse, ZALNETIA.Common.Domain.TestParams.TestParameterDefinition>(
                    updatedModel.TestSetParams, null, updatedModel.TestSetParams.Length);

                return new TestParamsResponseCollection
                {
                    Metadata = response.Metadata,
                    Results = response.Results.ToList()
                };
            });
        } 

        #endregion
    }
}
