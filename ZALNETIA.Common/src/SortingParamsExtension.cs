/*
 * Turns sorting parameters into a map from property name to ascending flag by reading the member
 * that sits under each key's Convert node.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
    public static class SortingParamsExtension
    {
        public static Dictionary<string, bool> ToDictionary<TEntity>(this IEnumerable<ISortingParams<TEntity>> sortingParams)
        {
            return sortingParams.ToDictionary(x =>
                {
                    var unary = x.Key.Body as UnaryExpression;
                    if (unary != null)
                    {
                        var memb = unary.Operand as MemberExpression;
                        if (memb != null)
                        {
                            return memb.Member.Name;
                        }
                    }
                    // A key that is not Convert(member) maps to an empty name, and a second such
                    // key throws as a duplicate.
                    return string.Empty;
                }, x=>  x.Ascending);
        }
    }
}
