using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager.Validation.Rules.List
{
    /// <summary>
    /// List items are secured per list type: read access to the list type is always needed, then
    /// delete, create or update access depending on the operation (as CheckAccess does for typed
    /// entities). The list type comes from the item, else from the request.
    /// </summary>
    public class CheckListAccess : ValidationsBase<ZALNETIA.Common.Domain.List>
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _context;

        public CheckListAccess(ISecurityProvider securityProvider, ILorbevelRequestContext context)
        {
            _securityProvider = securityProvider;
            _context = context;
        }

        public override void Check(ZALNETIA.Common.Domain.List newEntity, ZALNETIA.Common.Domain.List oldEntity)
        {
            var listTypeCode = newEntity?.ListTypeCode ?? oldEntity?.ListTypeCode ?? _context.ListTypeCode;

            _securityProvider.CheckAccessForLists(listTypeCode, AccessType.Read);
            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            if (newEntity == null)
            {
                _securityProvider.CheckAccessForLists(listTypeCode, AccessType.Delete);
            }
            else if (oldEntity == null)
            {
                _securityProvider.CheckAccessForLists(listTypeCode, AccessType.Create);
            }
            else
            {
                _securityProvider.CheckAccessForLists(listTypeCode, AccessType.Update);
            }
        }
    }
}
