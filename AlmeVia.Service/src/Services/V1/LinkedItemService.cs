/*
 * Lists, searches, reads, creates and deletes linked items, normalizing entity codes with
 * EntityCodeUtilities.PrepareEntityCode before each request enters ExecuteRequest. In the list and
 * search handlers, the LinkedEntityCode literal in a text filter is first normalized the same way.
 * The filter is then parsed against the response type, mapped to an expression over LinkedItem and
 * used for both the page query and the count. Single items are read through a filtered collection
 * query rather than a by-id lookup, and both read-one and create return through a shared mapping
 * helper.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.LinkedItems;

namespace AlmeVia.Service.Services.V1
{
    public class LinkedItemService : SecureRequestServiceBase
    {
        private readonly ILinkedItemManager _linkedItemsManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public LinkedItemService(ILinkedItemManager manager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory, ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _linkedItemsManager = manager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
        }

        public CollectionResponseBase<ResponseLinkedItemSingle> Get(RequestLinkedItemGet request)
        {
            // Normalized before ExecuteRequest so the base receives the request with its prepared
            // EntityCode.
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r =>
            {
                var iPagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset , r.Limit);
                Expression<Func<LinkedItem, bool>> whereFilter = null;
                if (r.Filter != null)
                {
                    // Rewritten before parsing, so the expression compares LinkedEntityCode with
                    // the prepared form of the code the caller typed.
                    r.Filter = PrepareEntityCodeInFilter(r.Filter);

                    var expressionParser = new ExpressionParser(new Lexer());
                    var expression = expressionParser.Parse<ResponseLinkedItemSingle>(r.Filter);

                    whereFilter = _mapper.MapExpression<ResponseLinkedItemSingle, LinkedItem   >(expression);
                }

                // The OrderBy and ThenBy sort whatever GetCollection returns for these paging
                // parameters, by LinkedEntityCode then LinkedFkId; the search Post below returns
                // its results without this sort.
                var response = _linkedItemsManager.GetCollection(whereFilter, iPagingParams).OrderBy(c => c.LinkedEntityCode).ThenBy(c => c.LinkedFkId);

                return _mapper.MapToResponse<ResponseLinkedItemSingle, LinkedItem>(response, iPagingParams,
                     _linkedItemsManager.Count(whereFilter));
            });

        }

        public ResponseLinkedItemSingle Get(RequestLinkedItemGetById request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r =>
            {
                // Copied to a local so the expression captures the id value rather than the
                // request object.
                var linkId = r.Id;
                Expression<Func<LinkedItem, bool>> whereFilter = x => x.Id == linkId;
                
                // FirstOrDefault yields null when no item has the id, and that null is handed to
                // the mapper.
                LinkedItem response = _linkedItemsManager.GetCollection(whereFilter).FirstOrDefault();
               
                return GetResponseLinkedItemSingle(response);
            });
        }

        public ResponseLinkedItemSingle Post(RequestLinkedItemPost request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            // Both codes are prepared so the stored link holds normalized values on each side.
            request.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);
            return ExecuteRequest(request, r =>
            {
                LinkedItem entity = _mapper.MapFromRequest<LinkedItem, RequestLinkedItemPost>(r);
                LinkedItem response = _linkedItemsManager.Add(entity);

                return GetResponseLinkedItemSingle(response);
            });
        }

        /// <summary>
        /// Runs the same filter steps as the list Get but leaves the results in the order
        /// GetCollection gives them.
        /// </summary>
        public CollectionResponseBase<ResponseLinkedItemSingle> Post(RequestLinkedItemPostSearch request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r =>
            {
                var iPagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                Expression<Func<LinkedItem, bool>> whereFilter = null;
                if (r.Filter != null)
                {
                    r.Filter = PrepareEntityCodeInFilter(r.Filter);

                    var expressionParser = new ExpressionParser(new Lexer());
                    var expression = expressionParser.Parse<ResponseLinkedItemSingle>(r.Filter);

                    whereFilter = _mapper.MapExpression<ResponseLinkedItemSingle, LinkedItem>(expression);
                }

                var response = _linkedItemsManager.GetCollection(whereFilter, iPagingParams);

                return _mapper.MapToResponse<ResponseLinkedItemSingle, LinkedItem>(response, iPagingParams,
                    _linkedItemsManager.Count(whereFilter));
            });
        }

        public void Delete(RequestLinkedItemDelete request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            // Only r.Id reaches Remove; the prepared EntityCode travels with the request into
            // ExecuteRequest.
            ExecuteRequest(request, r =>
            {
                _linkedItemsManager.Remove(r.Id);
            });
        }

        private ResponseLinkedItemSingle GetResponseLinkedItemSingle(LinkedItem linkedItem)
        {
            return _mapper.MapToResponse<ResponseLinkedItemSingle, LinkedItem>(linkedItem);
        }

        /// <summary>
        /// Rewrites only the first quoted literal after the first "LinkedEntityCode" in the filter;
        /// any later occurrences are left alone, and a filter with no such literal is returned as is.
        /// Example: "LinkedEntityCode eq 'x'" becomes "LinkedEntityCode eq '" + PrepareEntityCode("x") + "'".
        /// </summary>
        private string PrepareEntityCodeInFilter(string filter)
        {
            const string nameToSearchIn = "LinkedEntityCode";
            // An ordinal, case-sensitive search finds only the first place the name appears.
            var indexOfPropertyName = filter.IndexOf(nameToSearchIn, StringComparison.Ordinal);

            var indexOfOpenApostrophe = 0;
            var indexOfCloseApostrophe = 0;

            if (indexOfPropertyName != -1)
            {
                // The search for a quote begins just past the name; for "LinkedEntityCode eq 'ab'"
                // that is index 16, the opening quote is found at 20 and the closing one at 23.
                var indexToStart = indexOfPropertyName + nameToSearchIn.Length;
                var stringBuilder = new StringBuilder();
                for (var i = indexToStart; i < filter.Length; i++)
                {
                    if (filter[i] == '\'')
                    {
                        indexOfOpenApostrophe = i;
                        i++;
                        // Collects the characters between the two quotes, here "ab", into
                        // stringBuilder.
                        while (filter[i] != '\'')
                        {
                            stringBuilder.Append(filter[i]);
                            i++;
                        }
                        // Any quote found lies past the name, so its index is never zero; a zero
                        // closing index therefore means no quote was seen.
                        indexOfCloseApostrophe = i;
                        break;
                    }
                }

                // If no apostrophe follows the name, there is no literal to replace.
                if (indexOfCloseApostrophe == 0)
                {
                    return filter;
                }
                var result = new StringBuilder();

                // Keeps the text through the opening quote (indices 0 to 20 in the example),
                // inserts the prepared code, then appends from the closing quote to the end, so
                // the closing quote itself is kept.
                result.Append(filter.Substring(0, indexOfOpenApostrophe + 1))
                    .Append(EntityCodeUtilities.PrepareEntityCode(stringBuilder.ToString()))
                    .Append(filter.Substring(indexOfCloseApostrophe, filter.Length - indexOfCloseApostrophe));

                return result.ToString();
            }

            return filter;
        }
    }
}
