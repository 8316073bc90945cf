/*
 * Assigns a sequence number to a test token before it is inserted. Its Seq becomes one more than
 * the highest Seq among existing tokens with the same TestId and TokenName. Updates, where an old
 * entity exists, pass through unchanged, and deletes return null. For example, existing Seq values
 * 1 and 4 give 5.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestToken.Pre
{
    using System.Linq;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using Contracts.Manager.BizLogic.Rules;
    using Contracts.Repository;

    /// <summary>
    /// Provide Sequence functionality to the Test Token
    /// </summary>
    public class SetTestTokenSeq : IBizPreRule<ZALNETIA.Common.Domain.TestToken>
    {
        private readonly ILorbevelRequestContext _context;
        private readonly ITestTokenRepository _testTokenRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetTestTokenSeq"/> class.
        /// </summary>
        /// <param name="context">The request context.</param>
        /// <param name="testTokenRepository">The test token repository.</param>
        public SetTestTokenSeq(ILorbevelRequestContext context, ITestTokenRepository testTokenRepository)
        {
            this._context = context;
            this._testTokenRepository = testTokenRepository;
        }

        /// <summary>
        /// Process rule
        /// </summary>
        /// <param name="newEntity">New Token entity</param>
        /// <param name="oldEntity">Old Token entity</param>
        /// <returns></returns>
        public ZALNETIA.Common.Domain.TestToken Process(ZALNETIA.Common.Domain.TestToken newEntity, ZALNETIA.Common.Domain.TestToken oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            if (oldEntity != null)
            {
                return newEntity;
            }

            // An insert is rejected with an exception unless the request context carries a parent
            // FKId.
            if (!this._context.FKId.HasValue)
            {
                throw new System.Exception("The parent entity ID should be known.");
            }

            var testId = newEntity.TestId;
            var tokenName = newEntity.TokenName;
            var testTokens = this._testTokenRepository.GetCollection(a => a.TestId == testId && a.TokenName == tokenName)
                .ToList();

            // Starting at 0 means the first token for a TestId and TokenName pair gets Seq 1.
            // Existing values of 0 or below also leave the result at 1.
            var maxSeq = 0;
            if (testTokens.Any())
            {
                testTokens.ForEach(x =>
                {
                    if (x.Seq > maxSeq)
                    {
                        maxSeq = x.Seq;
                    }
                });
            }

            newEntity.Seq = maxSeq + 1;
            return newEntity;
        }
    }
}
