/*
 * Manages companies through the generic int-keyed mapped repository but replaces add and remove
 * with stored procedure calls over a write connection. Add takes the new id from the procedure's
 * return value. It then reads the stored row back by that id and returns it mapped to the domain
 * type.
 */
using System;
using System.Data;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class CompanyRepository : DataRepositoryBaseWithIntIdWithMapping<Company, TableCompany>, ICompanyRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public CompanyRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public override Company Add(Company entity)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                // Only CompanyName is taken from the entity; no other field of the entity reaches
                // the procedure.
                Int32 companyId = StoredProcedures.StoredProcedures.SpAddCompanies(connection,entity.CompanyName,  0,0).ExecuteReturnRetval();

                // A return value of 0 is treated as no company created, and the method then falls
                // through to return null.
                if (companyId != 0)
                {                    
                    return _mapper.Map<TableCompany,Company>(connection.GetById<TableCompany>(companyId));
                }                
            }
            return null;
        }

        public override void Remove(int entityId)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                // Removal only executes the procedure as a non-query; its return value is not
                // read.
                StoredProcedures.StoredProcedures.SpDeleteCompanies(connection, entityId, 0, 0).Statement.ExecuteNonQuery();
            }
        }
    }
}
