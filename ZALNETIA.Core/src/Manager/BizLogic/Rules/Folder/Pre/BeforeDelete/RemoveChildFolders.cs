/*
 * A before-delete rule that removes the direct child folders of a folder being deleted. New and
 * old entities are checked as in the other folder pre-rules. It then gets the Folder manager from
 * the dynamic manager factory and loads every folder whose ParentId equals the deleted folder's
 * id. Each child is removed by id, with the context's FKId set to that child's id during its
 * removal. The caller's FKId is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre.BeforeDelete
{
    using Common = ZALNETIA.Common;

    /// <summary>
    /// Child Folders should please be deleted when Folder is deleted.
    /// </summary>
    public class RemoveChildFolders : IBizPreRule<Common.Domain.Folder>
    {
        private readonly ILorbevelRequestContext _context;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;

        public RemoveChildFolders(
            IDynamicManagerFactory dynamicManagerFactory,
            ILorbevelRequestContext context)
        {
            _dynamicManagerFactory = dynamicManagerFactory;
            _context = context;
        }

        public Common.Domain.Folder Process(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            #region Precondition Checks

            // A non-null new entity means an insert or update, so the folder is returned untouched
            // and nothing is removed.
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity == null)
            {
                return null;
            }

            #endregion Precondition Checks

            BizRulesHelper.CheckEntityCodeEquality(_context, oldEntity);

            IDynamicManagerContract dynamicManager = _dynamicManagerFactory.Create(EntityCode.Folder);
            if (dynamicManager == null)
                throw new Exception(string.Format("Failed to get DynamicManager for EntityCode '{0}'.", EntityCode.Folder));

            // The id is copied into a local, so the filter holds a plain int rather than the whole
            // old entity.
            int oldEntityId = oldEntity.Id;
            Expression<Func<Common.Domain.Folder, bool>> filterExpression = f => f.ParentId == oldEntityId;
            // ToList loads every child first, so the removals do not run over the query while it
            // is still being read.
            List<dynamic> folders = dynamicManager.GetCollection(filterExpression).ToList();
            // Saved so the finally block can put the caller's FKId back, even if a removal throws.
            int? fkId = _context.FKId;
            try
            {
                foreach (dynamic folder in folders)
                {
                    dynamic folderId = folder.Id;
                    _context.FKId = folderId;

                    dynamicManager.Remove(folderId);
                }
            }
            finally
            {
                _context.FKId = fkId;
            }

            // Null is returned, since a delete has no resulting entity.
            return null;
        }
    }
}
