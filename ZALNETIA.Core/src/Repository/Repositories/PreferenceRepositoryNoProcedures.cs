/*
 * Preference repository that, unlike the stored-procedure one, also names a table model for its
 * base class. It rules out batch Update by throwing, and callers must remove and re-add instead.
 * The last-updates query still goes through the same stored procedure call.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;
using System.Collections.Generic;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PreferenceRepositoryNoProcedures : DataRepositoryBaseWithIntIdWithMapping<Preference, ViewPreference, TablePreference>, IPreferenceRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public PreferenceRepositoryNoProcedures(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// Overrides the base batch update so that any call throws, even with an empty sequence.
        /// </summary>
        public override void Update(IEnumerable<Preference> entities)
        {
            throw new System.InvalidOperationException("Update method is not allowed for Preferences. Use Remove and then Add");
        }

        /// <summary>
        /// Same as the procedure-based repository: runs the procedure for the date and returns its
        /// rows.
        /// </summary>
        public IEnumerable<LastPreferenceUpdate> SpGetLastPreferenceUpdates(DateTime date)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                var result = connection
                    .SpGetLastPreferenceUpdates(date)
                    .ExecuteReturnList<LastPreferenceUpdate>();

                return result;
            }
        }
    }
}
