/*
 * Limits column workflows to those whose EntityCode string matches the current request. List
 * requests use the ListTypeCode, and all other requests use the name of the request's entity code.
 * This is the same value SetColumnWorkflowEntityCode stamps on saved rows.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ColumnWorkflow.Filter
{
    public class ColumnWorkflowEntityCodeFilter : IBizFilterRule<ZALNETIA.Common.Domain.ColumnWorkflow>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public ColumnWorkflowEntityCodeFilter(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public Expression<Func<ZALNETIA.Common.Domain.ColumnWorkflow, bool>> Filter()
        {
            if (_requestContext.EntityCode == EntityCode.Lists)
            {
                var listTypeCode = _requestContext.ListTypeCode;

                // A whitespace-only code counts as missing, so a list request must carry a real
                // type code or the call throws.
                if (string.IsNullOrWhiteSpace(listTypeCode))
                {
                    throw new Exception("ListTypeCode is missing in the request context.");
                }

                return x => x.EntityCode == listTypeCode;
            }

            return x => x.EntityCode == _requestContext.EntityCode.ToString();
        }
    }
}
