/*
 * Reads the products for an application code from the product table and maps each row to the
 * domain type. It does not derive from the shared repository base and has no write methods.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ProductRepository : IProductRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public ProductRepository(IConnectionProvider connectionProvider, IDomainMapper mapper)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public IEnumerable<Product> GetByAppCode(string appCode)
        {
            using (var proxy = _connectionProvider.GetReadConnection())
            {
                // Filters on exact equality of AppCode, then maps row by row.
                var products =
                    proxy.Select<TableProduct>(p => p.AppCode == appCode)
                        .Select(dbr => _mapper.Map<TableProduct, Product>(dbr)).ToList();
                return products;
            }
        }
    }
}
