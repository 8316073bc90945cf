/*
 * Runs given SQL text to return string pairs or strings, calls an action per row, validates SQL,
 * or updates an entity; every call taking SQL text accepts an optional connection string
 * defaulting to null.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ICustomSQLRepository
    {
        IEnumerable<Tuple<string, string>> GetValuePairsWithSQL(string sql, string connectionString = null);

        IEnumerable<string> GetStringsWithSQL(string sql, string connectionString = null);

        /// <summary>
        /// Each row reaches the action as two string-keyed dictionaries, one of values and one of
        /// types.
        /// </summary>
        void RunSqlAndDoActionForRows(string sql, Action<Dictionary<string, object>, Dictionary<string, Type>> rowAction, string connectionString = null);

        void UpdateEntity(EntityCode entityCode, int fkId, int userId);

        bool IsSqlValid(string sql, string connectionString = null);
    }
}
