/*
 * Checks folder changes against client-folder permissions for the request's entity code. It picks
 * one permission based on which snapshot is null: Delete when only the old folder exists, Create
 * when only the new one exists, Update when both exist. Unlike CheckFolderAccess, it demands no
 * CreateEdit access up front.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager.Validation.Rules.Folder
{
    public class CheckFolderAccessForSoap : ValidationsBase<Common.Domain.Folder>
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _context;

        public CheckFolderAccessForSoap(ILorbevelRequestContext context, ISecurityProvider securityProvider)
        {
            _context = context;
            _securityProvider = securityProvider;
        }

        public override void Check(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            // With neither snapshot there is nothing to authorize, so the method returns without
            // any access check.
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
