/*
 * Combines two predicate lambdas over the same entity type into one with AndAlso or OrElse, so
 * filters can be built up step by step. If either side is null the other is returned as is, so
 * starting from null works; two nulls give null. The second lambda's parameter is rewritten to the
 * first's so the result has a single parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Common
{
    public static class ExpressionExtension
    {
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> a, Expression<Func<T, bool>> b)
        {
            if (a == null)
            {
                return b;
            }
            if (b == null)
            {
                return a;
            }

            // Without this substitution b's body would still refer to its own parameter, which the
            // new lambda does not declare, and the combined lambda would fail to compile.
            ParameterExpression param = a.Parameters[0];
            SubstExpressionVisitor v = new SubstExpressionVisitor();
            v.Substitutions[b.Parameters[0]] = param;

            return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(a.Body, v.Visit(b.Body)), param);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> a, Expression<Func<T, bool>> b)
        {
            if (a == null)
            {
                return b;
            }
            if (b == null)
            {
                return a;
            }
            ParameterExpression param = a.Parameters[0];
            SubstExpressionVisitor v = new SubstExpressionVisitor();
            v.Substitutions[b.Parameters[0]] = param;

            return Expression.Lambda<Func<T, bool>>(Expression.OrElse(a.Body, v.Visit(b.Body)), param);
        }

        internal class SubstExpressionVisitor : ExpressionVisitor
        {
            private Dictionary<Expression, Expression> _subst;

            public Dictionary<Expression, Expression> Substitutions
            {
                get
                {
                    if (_subst == null)
                    {
                        _subst = new Dictionary<Expression, Expression>();
                    }
                    return _subst;
                }
            }

            /// <summary>
            /// Replaces each parameter found in the map with its mapped expression and returns all
            /// other parameters unchanged.
            /// </summary>
            protected override Expression VisitParameter(ParameterExpression node)
            {
                Expression newValue;
                if (!_subst.TryGetValue(node, out newValue))
                {
                    return node;
                }
                return newValue;
            }
        }
    }


}
