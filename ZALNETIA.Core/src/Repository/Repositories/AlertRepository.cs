/*
 * Stores alerts through stored procedures on write connections and inherits its other repository
 * behaviour from the mapping base, typed with ViewAlert as the read model and TableAlert as the
 * table. Add turns the domain alert into procedure arguments, then reads the stored row back
 * through ViewBaseAlert on the same connection.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;
using System.Data;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
#pragma warning disable 1591

namespace ZALNETIA.Core.Repository.Repositories
{
    public class AlertRepository : DataRepositoryBaseWithMapping<Alert, ViewAlert, TableAlert, int>,
        IAlertRepository
    {
        /// <summary>
        /// The methods below use these references to open connections and map results themselves.
        /// </summary>
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public AlertRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>
        /// Runs the update procedure on a write connection.
        /// </summary>
        public void UpdateUserAlerts(string appCode, int userId, int deptId,int updateUserId)
        {
            using (IDbConnection conn = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpUpdateUserAlerts(conn, appCode, userId,deptId,updateUserId).DbCommand.ExecuteNonQuery();
            }
        }

        public override Alert Add(Alert entity)
        {
            using (IDbConnection conn = _connectionProvider.GetWriteConnection())
            {
                // Each flag is sent as the string "Y" or "N", so IsEmail = true becomes "Y"; the
                // value returned by ExecuteReturnRetval is then used as the key of the new alert.
                var id = StoredProcedures.StoredProcedures.SpAddAlerts(conn, entity.AppCode,entity.UserId, entity.Title,
                    entity.Description, entity.IsEmail ? "Y" : "N", entity.IsInbox ? "Y" : "N",
                    entity.IsFax ? "Y" : "N", entity.EntityCode,
                    entity.EventRule, entity.UpdateUserId,entity.ColName,entity.OnUpdateValue, entity.AlertMessage, entity.ListTypeCode, entity.DeptId, entity.ProjectId)
                    .ExecuteReturnRetval();
                // The result is built from ViewBaseAlert rather than from the input entity, so it
                // reflects the stored row, not the values passed in.
                var dbEntity = conn.GetById<ViewBaseAlert>(id);
                Alert entityDb = _mapper.Map<ViewBaseAlert, Alert>(dbEntity);
                return entityDb;
            }
        }
    }
}
