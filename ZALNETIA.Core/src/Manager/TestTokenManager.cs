/*
 * Removes a test's tokens and resets the token-related fields on the test itself. Because the test
 * is read and updated through the test manager, the shared request context's EntityCode is
 * switched to Test for those calls.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager
{
    public class TestTokenManager : ManagerDecoratorBase<TestToken,int>, ITestTokenManager
    {
        private readonly ITestTokenRepository _testTokenRepository;
        private readonly ITestManager _testManager;
        private readonly ILorbevelRequestContext _requestContext;

        public TestTokenManager(IManagerContract<TestToken, int> baseManager, 
            ITestTokenRepository testTokenRepository, ITestManager testManager,
            ILorbevelRequestContext requestContext) : base(baseManager)
        {
            _testTokenRepository = testTokenRepository;
            _testManager = testManager;
            _requestContext = requestContext;
        }

        protected override Expression<Func<TestToken, bool>> Filter => null;

        /// <summary>
        /// Deletes the token rows first. If the test still exists, it clears TokenFileTitle to an
        /// empty string and sets IterationCnt to 0. If the test is missing, only the tokens are
        /// removed.
        /// </summary>
        public void RemoveTokensByTestId(int testId)
        {
            _testTokenRepository.RemoveTokensByTestId(testId);

            _requestContext.EntityCode = EntityCode.Test;
            var test = _testManager.Get(testId);
            if (test != null)
            {
                test.TokenFileTitle = string.Empty;
                test.IterationCnt = 0;
                _testManager.Update(test);
            }
            // Sets EntityCode to TestToken as a fixed value; it does not restore whatever value
            // the context held before the call.
            _requestContext.EntityCode = EntityCode.TestToken;
        }
    }
}
