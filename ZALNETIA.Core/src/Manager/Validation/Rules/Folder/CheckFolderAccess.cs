/*
 * Checks folder changes against client-folder permissions for the entity code in the request
 * context. The security provider throws when a check fails. Every call first demands CreateEdit
 * access. It then picks one more permission based on which snapshot is null: Delete for a removal,
 * Create for an addition, Update for a change.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager.Validation.Rules.Folder
{
    public class CheckFolderAccess : ValidationsBase<Common.Domain.Folder>
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _context;

        public CheckFolderAccess(ILorbevelRequestContext context, ISecurityProvider securityProvider)
        {
            _context = context;
            _securityProvider = securityProvider;
        }

        public override void Check(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            // This runs before the null checks, so a call with both snapshots null still requires
            // CreateEdit access.
            _securityProvider.CheckAccess(AccessType.CreateEdit, _context.EntityCode, AccessType.ClientFolder);

            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            if (newEntity == null) // folder is deleted
            {
                _securityProvider.CheckAccess(AccessType.Delete, _context.EntityCode, AccessType.ClientFolder);
                return;
            }

            if (oldEntity == null) // folder is added
            {
                _securityProvider.CheckAccess(AccessType.Create, _context.EntityCode, AccessType.ClientFolder);
                return;
            }

            // folder is changed
            _securityProvider.CheckAccess(AccessType.Update, _context.EntityCode, AccessType.ClientFolder);
        }
    }
}
