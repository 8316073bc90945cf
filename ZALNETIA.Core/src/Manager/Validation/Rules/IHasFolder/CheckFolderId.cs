/*
 * Validates the folder a new or updated entity is placed into, requiring that the folder exists in
 * the current project for the request's entity type. A FolderId of 0 is treated as no folder and
 * passes. An unchanged folder also passes, except during a bulk Move, where moving into the
 * current folder is an error. A changed folder needs folder access rights before the folder table
 * is queried.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasFolder
{
    using System;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Repository;

    using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;

    public class CheckFolderId<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity, IHasFolder
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IFolderRepository _folderRepository;
        private readonly ISecurityProvider _securityProvider;

        public CheckFolderId(
            ILorbevelRequestContext requestContext,
            IFolderRepository folderRepository,
            ISecurityProvider securityProvider)
        {
            _requestContext = requestContext;
            _folderRepository = folderRepository;
            _securityProvider = securityProvider;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (newEntity.FolderId == 0)
            {
                return;
            }

            if (oldEntity != null && newEntity.FolderId == oldEntity.FolderId)
            {
                if (_requestContext.BulkAction == BulkAction.Move)
                {
                    throw new Exception("Unable to move the entity to the folder. The entity is already in that folder.");
                }

                return;
            }

            var projectId = _requestContext.ProjId;
            var entityCode = _requestContext.EntityCode.ToString();
            var folderId = newEntity.FolderId;

            // Read and MoveEntities are both passed for the context entity code; when HasAccess is
            // false the rule throws before the repository is touched.
            if (!_securityProvider.HasAccess(_requestContext.EntityCode, AccessType.Read, AccessType.MoveEntities))
            {
                throw new Exception($"You have no access to the folder, so you cannot use this method with the FolderId parameter.");
            }

            // The folder must match on project ID, on the entity code as a string, and on ID, so a
            // folder of another project or entity type counts as missing.
            var count = _folderRepository.Count(
                x => x.ProjectId == projectId && x.EntityCode == entityCode && x.Id == folderId);

            if (count == 0)
            {
                throw new Exception(
                    "The folder ID is an invalid value, please try again.");
            }
        }
    }
}
