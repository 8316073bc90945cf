/*
 * Turns the raw condition, sorting and paging values of a load-by-criteria request into one
 * parameter object for a data query. GetParams first validates the values. It then computes offset
 * and limit, asks the sorting creator for the sort order and builds a filter expression. The
 * filter arrives as XML, which is deserialized into a Condition, checked against the SOAP object
 * type and rendered as text; LIKE and NOT LIKE text is turned into a string method call here, and
 * every other operation goes to the expression parser. The resulting SOAP-object expression is
 * then mapped onto the entity type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.ConditionObjects;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using welvoDor.Service.Entity.ConditionObjects;
using ZALNETIA.Core.Contracts.Business;

namespace welvoDor.Service.Common
{
    public class LoadByCriteriaOperationHelper : ILoadByCriteriaOperationHelper
    {
        /// <summary>
        /// Upper bound used by CheckRequestParams; a request for 201 rows is rejected with a
        /// ConditionException, not trimmed to 200.
        /// </summary>
        private const int MaxPageSize = 200;

        private readonly IContextProvider _contextProvider;
        private readonly IExpressionParser _expressionParser;
        private readonly IDtoMapper _mapper;
        private readonly ISortingParamsCreator _sortingParamsCreator;

        public LoadByCriteriaOperationHelper(IContextProvider contextProvider, IExpressionParser expressionParser, IDtoMapper mapper, ISortingParamsCreator sortingParamsCreator)
        {
            _contextProvider = contextProvider;
            _expressionParser = expressionParser;
            _mapper = mapper;
            _sortingParamsCreator = sortingParamsCreator;
        }

        /// <summary>
        /// Validation runs first, so out-of-range paging or oversized strings fail before any
        /// sorting or condition parsing happens. A null sorting or where expression in the result
        /// means no sort or no filter.
        /// </summary>
        public LoadByCriteriaOperationParams<TEntity> GetParams<TEntity, TSoapObject>(string condition, string sorting, int pageNumber, int pageSize) 
            where TEntity : class, IEntity, new() where TSoapObject : class, ISoapObject, new()
        {
            CheckRequestParams(condition, sorting, pageNumber, pageSize);    
            var pagingParams = new PagingParams
            {
                Offset = GetOffset(pageSize, pageNumber),
                Limit = GetLimit(pageSize, pageNumber)
            };
            var sortingParams = _sortingParamsCreator.GetSortingParams<TEntity, TSoapObject>(sorting);
            var whereExpression = GetWhereExpression<TEntity, TSoapObject>(condition);
            
            return new LoadByCriteriaOperationParams<TEntity>
            {
                PagingParams = pagingParams, 
                SortingParams = sortingParams,
                WhereExpression = whereExpression
            };
        }

        private void CheckRequestParams(string condition, string sorting, int pageNumber, int pageSize)
        {
            if (pageSize <= 0 || pageSize > MaxPageSize)
            {
                throw new ConditionException($"PageSize must be between 1 and {MaxPageSize}");
            }

            if (pageNumber <= 0)
            {
                throw new ConditionException("PageNumber must be greater than 0");
            }

            // Sorting may be at most 512 characters and the condition at most 1048576 characters;
            // blank values skip these checks and later produce no sorting or no filter.
            if (!string.IsNullOrWhiteSpace(sorting) && sorting.Length > 512)
            {
                throw new ConditionException("The Parameter Sorting value is too long");
            }

            if (!string.IsNullOrWhiteSpace(condition) && condition.Length > 1048576)
            {
                throw new ConditionException("The Parameter Condition value is too long");
            }
        }

        /// <summary>
        /// Pages are numbered from 1: pageSize 50 and pageNumber 3 give offset 50 * 2 = 100, so
        /// rows 101 to 150 are requested.
        /// </summary>
        private int? GetOffset(int pageSize, int pageNumber)
        {
            return (pageSize*(pageNumber - 1));
        }

        /// <summary>
        /// The limit is always the page size; the page number plays no part in it.
        /// </summary>
        private int? GetLimit(int pageSize, int pageNumber)
        {
            return pageSize;
        }

        private Expression<Func<TEntity, bool>> GetWhereExpression<TEntity, TSoapObject>(string condition)
            where TEntity : class, IEntity, new() where TSoapObject : class, ISoapObject, new()
        {         
            // A blank condition yields no filter at all rather than a match-everything expression.
            if (string.IsNullOrWhiteSpace(condition))
            {
                return null;
            }
            Operation operation;
            var expressionCondition = ParseCondition<TSoapObject>(condition, out operation);
            Expression<Func<TSoapObject, bool>> soapObjectExpression = null;
            // The top-level operation reported by ParseCondition picks the path: LIKE and NOT LIKE
            // are built by hand, and all other operations are left to the expression parser.
            if (operation == Operation.opLIKE || operation == Operation.opNOTLIKE)
            {
                soapObjectExpression = GetExpressionForLikeAndNotLikeOperations<TSoapObject>(operation, expressionCondition);
            }
            else
            {
                soapObjectExpression = _expressionParser.Parse<TSoapObject>(expressionCondition);
            }
            // The filter is built against SOAP object members and only then rewritten in terms of
            // entity members by the mapper.
            return _mapper.MapExpression<TSoapObject, TEntity>(soapObjectExpression);
        }

        /// <summary>
        /// Deserializes the condition XML, validates it for the SOAP object type and returns its
        /// text form, reporting the condition's operation through the out parameter; the operation
        /// is opEQU until a condition has been read.
        /// </summary>
        private string ParseCondition<TSoapObject>(string conditionXml, out Operation operation)
        {
            operation = Operation.opEQU;
            if (string.IsNullOrWhiteSpace(conditionXml))
            {
                return "1=1";
            }
            var serializer = new XmlSerializer(typeof(Condition));
            try
            {
                using (var reader = new StringReader(conditionXml))
                {
                    var condition = (Condition)serializer.Deserialize(reader);
                    condition.AssertConditionValid(typeof(TSoapObject));
                    operation = condition.Operation;
                    return condition.ToString(typeof(TSoapObject));
                }
            }
            catch (ConditionException e)
            {
                throw new ConditionException(e.Message);
            }
            catch (InvalidOperationException)
            {
                throw new Exception("An error occurred during deserialization of the parameter condition");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// Builds a lambda such as p =&gt; p.Name.StartsWith("abc") from text of the form "Name ~
        /// 'abc%'", or its negation for "!~". The result is null when the operation is not LIKE or
        /// NOT LIKE, when the text does not split into exactly two parts, when no public instance
        /// member matches the name, or when the value is blank.
        /// </summary>
        private Expression<Func<TSoapObject, bool>> GetExpressionForLikeAndNotLikeOperations<TSoapObject>(Operation operation, string condition)
        {
            Expression<Func<TSoapObject, bool>> expression = null;
            if (operation != Operation.opLIKE && operation != Operation.opNOTLIKE)
            {
                return expression;
            }
            string[] parts = condition.Split(new string[] {"~","!~"}, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2)
            {
                // The member name is matched ignoring case, and the first match is used.
                var property = typeof(TSoapObject).GetMember(parts[0].Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).FirstOrDefault();
                if (property == null)
                {
                    return expression;
                }
                var cur = Expression.Parameter(typeof(TSoapObject), "p");
                var expressionProperty = Expression.MakeMemberAccess(cur, property);
                string expressionMethod = "Contains";
                // Surrounding spaces and single quotes are stripped, so "'abc%'" becomes "abc%".
                var compareValue = parts[1].Trim(new[] {' ', '\''});
                if (!string.IsNullOrWhiteSpace(compareValue))
                {
                    // Percent signs choose the method: "abc%" gives StartsWith("abc"), "%abc"
                    // gives EndsWith("abc"), "%abc%" gives Contains("abc"), and a value with no
                    // percent sign keeps Contains. Percent signs are removed only when the value
                    // is longer than two characters.
                    if (!compareValue.StartsWith("%") && compareValue.EndsWith("%") && compareValue.Length > 2)
                    {
                        compareValue = compareValue.Remove(compareValue.Length - 1, 1);
                        expressionMethod = "StartsWith";                        
                    }
                    else if (compareValue.StartsWith("%") && !compareValue.EndsWith("%") && compareValue.Length > 2)
                    {
                        compareValue = compareValue.Remove(0, 1);
                        expressionMethod = "EndsWith";                       
                    }
                    else if (compareValue.StartsWith("%") && compareValue.EndsWith("%") && compareValue.Length > 2)
                    {
                        compareValue = compareValue.Remove(compareValue.Length - 1, 1);
                        compareValue = compareValue.Remove(0, 1);                                                                 
                    }
                    var expressionArgument = Expression.Constant(compareValue);
                    Expression body;
                    if (operation == Operation.opLIKE)
                    {
                        // Expression.Call looks the method up by name on the member's type with
                        // one string argument, so the member's type must have a matching Contains,
                        // StartsWith or EndsWith method.
                        body = Expression.Call(expressionProperty, expressionMethod, null, expressionArgument);
                    }
                    else
                    {
                        // NOT LIKE uses the same call wrapped in a logical negation.
                        body = Expression.Not(Expression.Call(expressionProperty, expressionMethod, null, expressionArgument));       
                    }
                    expression = Expression.Lambda<Func<TSoapObject, bool>>(body, cur);
                }
            }
            return expression;
        }
    }
}
