/*
 * Limits test set item queries to the test set named by the request context. Filter returns an
 * expression only when the context's entity code is TestSet and the context carries a foreign key;
 * otherwise it returns null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Filter
{
    public class CurrentTestSetIdFilter : IBizFilterRule<ZALNETIA.Common.Domain.TestSetItem>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CurrentTestSetIdFilter(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Expression<Func<ZALNETIA.Common.Domain.TestSetItem, bool>> Filter()
        {
            if (_lorbevelRequestContext.EntityCode != EntityCode.TestSet)
            {
                return null;
            }

            var testSetId = _lorbevelRequestContext.FKId;
            if (!testSetId.HasValue)
            {
                return null;
            }
            
            // testSetId is nullable, but HasValue was checked above, so the lifted comparison
            // matches items whose TestSetId equals that key.
            return entity => entity.TestSetId == testSetId;
        }
    }
}
