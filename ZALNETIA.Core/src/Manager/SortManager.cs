/*
 * Parses a Sort's comma-separated OrderBy text into a list of field and direction pairs, keeping
 * the order in which they were written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class SortManager : ManagerDecoratorBase<Sort, int>, ISortManager
    {
        public SortManager(IManagerContract<Sort, int> baseManager)
            : base(baseManager)
        {
        }

        protected override Expression<Func<Sort, bool>> Filter { get; }

        public IEnumerable<SortOrderBy> GetOrderBy(Sort sort)
        {
            var orderBy = new List<SortOrderBy>();

            // Example: "Name desc,, Id" splits into "Name desc" and " Id", with the empty piece
            // dropped; the first gives Name/Desc, and the second, once split on spaces, gives
            // Id/Asc.
            foreach (string order in sort.OrderBy.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] splitOrder = order.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (splitOrder.Any())
                {
                    // The direction is descending only if the second word contains "desc" in any
                    // letter case, so "DESCENDING" also counts; further words are ignored, and a
                    // missing or different word means ascending.
                    bool descending = splitOrder.Length > 1 &&
                                      splitOrder[1].ToLower()
                                          .Contains("desc");
                    orderBy.Add(new SortOrderBy
                    {
                        FieldName = splitOrder[0],
                        Direction = descending ? SortDirection.Desc : SortDirection.Asc
                    });
                }
            }

            return orderBy;
        }

        public Sort SetOrderBy(Sort sort, IEnumerable<SortOrderBy> orderBy)
        {
            throw new NotImplementedException();
        }
    }
}
