/*
 * CrViewItem repository that adds removal of records matching a predicate expression.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ICrViewItemRepository : IDataRepository<CrViewItem, int>
    {
        void Remove(Expression<Func<CrViewItem, bool>> expression);
    }
}
