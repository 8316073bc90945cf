/*
 * After a test set item is created, changed or deleted, updates its parent test set. The id comes
 * from the new item, or from the old one on delete. The test set is loaded through the manager,
 * UpdateEntity on the custom SQL repository is called with the TestSet entity code, the set's id
 * and the request user, and the test set is then saved through the manager.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System.Data.SqlClient;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Post
{
    public class UpdateTestSet : IBizPostRule<ZALNETIA.Common.Domain.TestSetItem>
    {
        private readonly ICustomSQLRepository _customSqlRepository;
        private readonly ITestSetManager _testSetManager;
        private readonly ILorbevelRequestContext _context;

        public UpdateTestSet(ILorbevelRequestContext context, ICustomSQLRepository customSqlRepository, ITestSetManager testSetManager)
        {
            _customSqlRepository = customSqlRepository;
            _testSetManager = testSetManager;
            _context = context;
        }

        public void Process(ZALNETIA.Common.Domain.TestSetItem newEntity, ZALNETIA.Common.Domain.TestSetItem oldEntity)
        {
            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            var testSetId = newEntity?.TestSetId ?? oldEntity?.TestSetId ?? 0;

            var testSet = _testSetManager.Get(testSetId);

            _customSqlRepository.UpdateEntity(EntityCode.TestSet, testSet.Id, _context.UserId);

            _testSetManager.Update(testSet);
        }
    }
}
