/*
 * Returns Product items for an appCode string and does not extend IDataRepository.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IProductRepository
    {
        IEnumerable<Product> GetByAppCode(string appCode);
    }
}
