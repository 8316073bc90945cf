using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.FastEditAudit.Filter
{
    /// <summary>
    /// The fast-edit history of an item lists the moves and copies where the item (the request's
    /// FKId) was the source or the destination. Without an FKId nothing is restricted.
    /// </summary>
    public class FilterBySourceOrDestinationId : IBizFilterRule<ZALNETIA.Common.Domain.FastEditAudit>
    {
        private readonly ILorbevelRequestContext _context;

        public FilterBySourceOrDestinationId(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<ZALNETIA.Common.Domain.FastEditAudit, bool>> Filter()
        {
            if (!_context.FKId.HasValue)
            {
                return null;
            }

            var id = _context.FKId.Value;
            return x => x.SourceId == id || x.DestinationId == id;
        }
    }
}
