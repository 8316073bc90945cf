/*
 * Repository contract on the non-generic base that reads Token records for one test or for several
 * test ids.
 */
using System.Collections.Generic;

using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITokensRepository : IDataRepository
    {
        IEnumerable<Token> GetTokensByTest(int testId);
        IEnumerable<Token> GetTokensByTest(IEnumerable<int> testIds);
    }
}
