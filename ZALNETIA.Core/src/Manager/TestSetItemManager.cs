/*
 * Manages the items of a test set on top of a wrapped base manager. It reads a set's run order as
 * a flat list of numbers, and runs single updates and reads with the shared request context's FKId
 * and EntityCode temporarily pointed at the parent test set. It also adds, updates and removes
 * items in batches, calling the optional validator and business-logic hooks around each repository
 * call. The request context is shared mutable state: each method that changes it puts back the
 * values it saved before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Core.Manager
{
    public class TestSetItemManager : ManagerDecoratorBase<TestSetItem,int>, ITestSetItemManager
    {
        private readonly ITestSetItemRepository _testSetItemsRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IDomainValidator<TestSetItem> _domainValidator;
        private readonly IBizLogic<TestSetItem> _bizLogic;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        public TestSetItemManager(IManagerContract<TestSetItem,int> baseManager, ITestSetItemRepository testSetItemsRepository, 
            ILorbevelRequestContext lorbevelRequestContext, IDomainValidator<TestSetItem> domainValidator,
            IBizLogic<TestSetItem> bizLogic, ISortingParamsFactory sortingParamsFactory) : base(baseManager)
        {
            _testSetItemsRepository = testSetItemsRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
            _domainValidator = domainValidator;
            _bizLogic = bizLogic;
            _sortingParamsFactory = sortingParamsFactory;
        }

        protected override Expression<Func<TestSetItem, bool>> Filter => null;
    
        /// <summary>
        /// Returns pairs of numbers in Seq order: the TestId, then 1 if the item stops on failure
        /// or 0 if not. For example, items (test 7, stops) and (test 9, continues) give [7, 1, 9,
        /// 0]. The field params limit the loaded columns to IsTokenized, TestId and
        /// IsStoppedOnFail, but IsTokenized is not put in the output. A set with no items gives an
        /// empty list.
        /// </summary>
        public IEnumerable<int> GetTestSetStructure(int testSetId)
        {
            FieldsParamsFactory fpf = new FieldsParamsFactory();

            var sortingParams = _sortingParamsFactory.CreateSortingParams<TestSetItem>(i => i.Seq);

            IEnumerable<IFieldParam<TestSetItem>> fieldsParams = fpf.CreateFieldsParams<TestSetItem>(i => i.IsTokenized);
            fieldsParams = fieldsParams.Concat(fpf.CreateFieldsParams<TestSetItem>(i => i.TestId));
            fieldsParams = fieldsParams.Concat(fpf.CreateFieldsParams<TestSetItem>(i => i.IsStoppedOnFail));

            var testSetItems = _testSetItemsRepository.GetCollection(i => i.TestSetId == testSetId, null, sortingParams, fieldsParams);
            List<int> resp = new List<int>();
            foreach (var testSetItem in testSetItems)
            {
                resp.Add(testSetItem.TestId);
                resp.Add(testSetItem.IsStoppedOnFail ? 1 : 0);
            }

            return resp;
        }

        /// <summary>
        /// Saves FKId and EntityCode, points them at this item's TestSetId under
        /// EntityCode.TestSetItem for the base Update, then puts the saved values back.
        /// </summary>
        public TestSetItem UpdateWithManualSettingFKId(TestSetItem testSetItem)
        {
            var tempFKId = _lorbevelRequestContext.FKId;
            var tempEntityCode = _lorbevelRequestContext.EntityCode;
            _lorbevelRequestContext.FKId = testSetItem.TestSetId;
            _lorbevelRequestContext.EntityCode = EntityCode.TestSetItem;
            var newTestSetItem = Update(testSetItem);
            _lorbevelRequestContext.FKId = tempFKId;
            _lorbevelRequestContext.EntityCode = tempEntityCode;

            return newTestSetItem;
        }

        /// <summary>
        /// Works like UpdateWithManualSettingFKId, but scopes the read with EntityCode.TestSet and
        /// the given testSetId.
        /// </summary>
        public IEnumerable<TestSetItem> GetCollectionWithManualSettingFKId(int testSetId, Expression<Func<TestSetItem, bool>> expression = null,
            IPagingParams pagingParams = null)
        {
            var tempFKId = _lorbevelRequestContext.FKId;
            var tempEntityCode = _lorbevelRequestContext.EntityCode;

            _lorbevelRequestContext.FKId = testSetId;
            _lorbevelRequestContext.EntityCode = EntityCode.TestSet;

            // OrderBy is deferred, so the sort by Seq runs when the caller enumerates the result,
            // after the context has been restored.
            var testSetItems = GetCollection(expression, pagingParams).OrderBy(x => x.Seq);

            _lorbevelRequestContext.FKId = tempFKId;
            _lorbevelRequestContext.EntityCode = tempEntityCode;

            return testSetItems;
        }

        /// <summary>
        /// Numbers the new items after the current highest Seq and validates and pre-processes each
        /// one. It saves them in one repository call, then reloads every item with Seq above the
        /// old maximum to post-process and return them. For example, with a maximum of 4, three
        /// items get 5, 6 and 7, and the reload filter is Seq &gt; 4.
        /// </summary>
        public IEnumerable<TestSetItem> AddCollection(IEnumerable<TestSetItem> entities)
        {
            var maxSeq = Max(x => x.Seq, null);
            var seq = maxSeq + 1;

            entities.ForEach(x =>
            {
                x.Seq = seq++;
                _domainValidator?.Validate(x, null);
                if (_bizLogic != null) x = _bizLogic.PreProcess(x, null);
            });
            _testSetItemsRepository.Add(entities);
            Expression<Func<TestSetItem, bool>> expr = x => x.Seq > maxSeq;
            var newlyAddedObjects = GetCollection(expr);
            newlyAddedObjects.ForEach(x => _bizLogic?.PostProcess(x, null));
            return newlyAddedObjects;
        }

        /// <summary>
        /// Loads each item's stored version only when a validator or business logic exists;
        /// otherwise the old entity is null. After the batch update, each reloaded item is matched
        /// back to its old version by Id for PostProcess.
        /// </summary>
        public void UpdateCollection(IEnumerable<TestSetItem> entities)
        {
            List<TestSetItem> oldEntities = new List<TestSetItem>();
            entities.ForEach(x =>
            {
                var oldEntity = _domainValidator == null && _bizLogic == null ? null : _testSetItemsRepository.Get(x.Id);
                _domainValidator?.Validate(x, oldEntity);
                if (_bizLogic != null) x = _bizLogic.PreProcess(x, oldEntity);
                oldEntities.Add(oldEntity);
            });
            _testSetItemsRepository.Update(entities);
            var ids = entities.Select(x => x.Id);
            var updatedEntities = GetCollection(x => ids.Contains(x.Id));
            updatedEntities.ForEach(x => _bizLogic?.PostProcess(x, oldEntities.Find(y => y.Id == x.Id)));
        }

        /// <summary>
        /// The hooks receive (null, entity) to signal a removal. Every item is validated and
        /// pre-processed before any row is deleted by Id. PostProcess then gets the in-memory
        /// entities, because the stored rows are gone.
        /// </summary>
        public void RemoveCollection(IEnumerable<TestSetItem> entities)
        {
          entities.ForEach(x=> {
            _domainValidator?.Validate(null, x);
            _bizLogic?.PreProcess(null, x); });
          var ids = entities.Select(x => x.Id);
          _testSetItemsRepository.Remove(ids);
          entities.ForEach(x => _bizLogic?.PostProcess(null, x));
          
        }
    }
}
