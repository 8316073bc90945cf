/*
 * Reads the tokens of one or more tests straight from the TableToken table. The class does not use
 * a repository base class; it builds an OrmLite expression query on a read connection and maps the
 * selected rows to Token objects with the domain mapper. Both overloads follow the same steps and
 * differ only in the filter.
 */
using System;
using System.Collections.Generic;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System.Linq;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Data;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TokensRepository : ITokensRepository
    {
        private readonly IDomainMapper _mapper;
        private readonly IConnectionProvider _connectionProvider;

        public TokensRepository(IDomainMapper mapper, IConnectionProvider connectionProvider)
        {
            _mapper = mapper;
            _connectionProvider = connectionProvider;
        }
        /// <summary>
        /// The lambda captures testId, and OrmLite turns it into a WHERE condition on TestId. If
        /// the test has no tokens, an empty sequence is mapped and returned.
        /// </summary>
        public IEnumerable<Token> GetTokensByTest(int testId)
        {
            List<TableToken> dbData;
            Expression<Func<TableToken, bool>> expression = x => x.TestId == testId;
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // The query comes from the global dialect provider, so the SQL matches the
                // configured database.
                var query = OrmLiteConfig.DialectProvider.ExpressionVisitor<TableToken>();
                query = query.Where(expression);
                // The rows are loaded into a List before the connection is disposed. The mapping
                // below needs no open connection.
                dbData = connection.Select<TableToken>(query);
            }
            return _mapper.Map<IEnumerable<TableToken>, IEnumerable<Token>>(dbData);
        }

        public IEnumerable<Token> GetTokensByTest(IEnumerable<int> testIds)
        {
            List<TableToken> dbData;
            // Contains on the captured collection becomes an SQL IN condition. Tokens of all the
            // listed tests come back in one query.
            Expression<Func<TableToken, bool>> expression = x => testIds.Contains(x.TestId);
            using (var connection = _connectionProvider.GetReadConnection())
            {
                var query = OrmLiteConfig.DialectProvider.ExpressionVisitor<TableToken>();
                query = query.Where(expression);
                dbData = connection.Select<TableToken>(query);
            }
            return _mapper.Map<IEnumerable<TableToken>, IEnumerable<Token>>(dbData);
        }

    }
}
