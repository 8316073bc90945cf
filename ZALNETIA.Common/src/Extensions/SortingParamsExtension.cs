/*
 * Turns sort parameters into a map from property name to ascending flag. A key yields a name only
 * when its body is a conversion around a member access, or a conversion around a binary expression
 * whose left side is a member. Anything else yields an empty name.
 */
using ZALNETIA.Common.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Common.Extensions
{
	public static class SortingParamsExtension
	{
		public static Dictionary<string, bool> ToDictionary<TEntity>(this IEnumerable<ISortingParams<TEntity>> sortingParams)
		{
			// ToDictionary throws ArgumentException on duplicate keys, so two parameters that name
			// the same property throw, and so do two unrecognised keys that both give an empty
			// name.
			return (sortingParams as IEnumerable<ISortingParams<TEntity>>).ToDictionary(x =>
				{
					if (x.Key.Body is UnaryExpression unaryExpression)
					{
						if (unaryExpression.Operand is MemberExpression memberExpression)
						{
							return memberExpression.Member.Name;
						}

						if (unaryExpression.Operand is BinaryExpression binaryExpression
							&& binaryExpression.Left is MemberExpression)
						{
							return ((MemberExpression) binaryExpression.Left).Member.Name;
						}
					}

					return string.Empty;
				},
				x => x.Ascending);
		}
	}
}
