/*
 * Manages per-department application records: lookups and listing come from the int-keyed mapped
 * base, while creation and deletion run stored procedures on a write connection. Add inserts
 * through the procedure, then rereads the new row by the returned id and maps it, so the caller
 * gets the values the database assigned. GetActiveDepts narrows a set of department ids to those
 * whose subscription has no end date, dropping expired trials.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeptAppRepository : DataRepositoryBaseWithIntIdWithMapping<DeptApp, TableDeptApp>, IDeptAppRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public DeptAppRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public DeptApp GetByDeptId(int deptId)
        {
            // If several records share the department id, only the first one the base query
            // returns is used; with none, the result is null.
            return GetCollection(x => x.DeptId == deptId).FirstOrDefault();
        }

        public override DeptApp Add(DeptApp entity)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                // The card expiry date is passed as a six-digit yyMMdd string, so day 5 of month 3
                // in year 27 becomes 270305; the other fields pass through unchanged.
                var proc = StoredProcedures.StoredProcedures.SpAddDeptApps(db, entity.DeptId, entity.AppCode,
                    entity.PayerUserId, entity.CCNbr, entity.CCTypeCode, entity.CCExpireDate.ToString("yyMMdd"),
                    entity.CCName, entity.MgrName, entity.MgrPhone, entity.DateSubBegin,
                    entity.DateSubEnd, entity.DateLastBill, entity.LastBillAmt, entity.TotalBillAmt,
                    entity.MarketingCode, entity.FileAttachmentPath, entity.UpdateUserId, entity.AffiliateId,
                    entity.PricingPlan, entity.LicenseNbrUsers, entity.SubscriptionPrice, entity.ProductType,
                    entity.PromotionCode, entity.ClientId, entity.DbConnectionString, entity.IPAddress,
                    entity.GlobalID);

                var deptId = proc.ExecuteReturnRetval();
                // A zero return value is treated as a failed insert, so Add returns null instead
                // of reading a row.
                if (deptId == 0)
                {
                    return null;
                }

                var dbDeptApp = db.GetById<TableDeptApp>(deptId);

                return _mapper.Map<TableDeptApp, DeptApp>(dbDeptApp);
            }
        }

        public override void Remove(int entityId)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                var proc = StoredProcedures.StoredProcedures.SpDeleteDeptApps(db, entityId);
                proc.Statement.ExecuteNonQuery();
            }
        }

        public IEnumerable<int> GetActiveDepts(IEnumerable<int> deptIds)
        {
            var activeDepts = new List<DeptApp>();
            // Only three columns are selected, which is enough for the trial check below and the
            // returned ids.
            var data = GetCollection(x => x.DateSubEnd == null && deptIds.Contains(x.DeptId),
                selectFields:
                    new List<IFieldParam<DeptApp>>
                    {
                        new FieldParam<DeptApp> { Field = x => x.DeptId },
                        new FieldParam<DeptApp> { Field = x => x.CCNbr },
                        new FieldParam<DeptApp> { Field = x => x.CCExpireDate }
                    }
            );

            foreach (var dept in data)
            {
                // A record whose CCNbr is exactly Trial and whose expiry is before the local
                // current time counts as inactive; other records are kept whatever their expiry.
                if (dept.CCNbr == "Trial" && (dept.CCExpireDate < DateTime.Now)) continue;
                activeDepts.Add(dept);
            }

            return activeDepts.Select(x => x.DeptId);
        }
    }
}
