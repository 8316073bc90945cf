/*
 * Stores and reads user preferences. Add goes through a stored procedure and writes the returned
 * id back onto the caller's object. Remove and Update throw instead of reaching the database, so
 * new values go through Add. A separate read runs a stored procedure that lists preference updates
 * for a given date.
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
    public class PreferenceRepository : DataRepositoryBaseWithIntIdWithMapping<Preference, ViewPreference>, IPreferenceRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public PreferenceRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>
        /// No zero check is made on the returned id, unlike other Add methods in these
        /// repositories; whatever the procedure returns is stored.
        /// </summary>
        public override Preference Add(Preference entity)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                var id = connection.SpAddPreferences(entity.AppCode, entity.UserId, entity.ProjectId, entity.Code, entity.Value, entity.UpdateUserId, entity.DeptId).ExecuteReturnRetval();
                // The caller's own instance is changed and returned, so the caller sees the new id
                // on the object it passed in.
                entity.Id = id;
            }

            return entity;
        }

        /// <summary>
        /// Calls through this class always throw, whatever the id.
        /// </summary>
        public void Remove(int entityId)
        {
            throw new System.InvalidOperationException("Remove method is not allowed for Preferences");
        }

        /// <summary>
        /// Always throws; the message points callers to Add, which runs the stored procedure.
        /// </summary>
        public Preference Update(Preference entity)
        {
            throw new System.InvalidOperationException("Update method is not allowed for Preferences. Use Add method(stored procedure)");
        }

        /// <summary>
        /// Passes the date to the stored procedure and returns its rows as LastPreferenceUpdate
        /// items, read while the connection is open.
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
