/*
 * Fills a folder's ParentName from its ParentId, so it works in the opposite direction to the
 * ParentId rule. It first calls BizRulesHelper.CheckEntityCodeEquality with the request context.
 * It recomputes only for a new folder or a changed ParentId. The parent is fetched through a
 * dynamic manager created for the Folder entity code, and its FullFolderName becomes the child's
 * ParentName. A ParentId of 0, or an Id with no folder behind it, leaves ParentName null.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre
{
    public class SetFolderParentName : IBizPreRule<ZALNETIA.Common.Domain.Folder>
    {
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        
        private readonly ILorbevelRequestContext _context;

        public SetFolderParentName(IDynamicManagerFactory dynamicManagerFactory,ILorbevelRequestContext context)
        {
            this._dynamicManagerFactory = dynamicManagerFactory;
            this._context = context;
        }

        public ZALNETIA.Common.Domain.Folder Process(ZALNETIA.Common.Domain.Folder newEntity, ZALNETIA.Common.Domain.Folder oldEntity)
        {
            // If newEntity is null then return null; There is nothing else to do.
            if (newEntity == null)
            {
                return null;
            }
            
            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);
            // Set the parent folder name;
            if(oldEntity == null || newEntity.ParentId != oldEntity.ParentId)
            {
                if (newEntity.ParentId != 0)
                {
                    // The dynamic manager's Get returns an untyped result, which is cast to Folder
                    // below.
                    var parentFolderManager = this._dynamicManagerFactory.Create(EntityCode.Folder);
                    if(parentFolderManager == null)
                    {
                        // A null manager is treated as an error rather than silently leaving
                        // ParentName unchanged.
                        throw new Exception($"Failed to get DynamicManager for EntityCode '{EntityCode.Folder}'.");
                    }

                    var parentFolder = (ZALNETIA.Common.Domain.Folder)parentFolderManager.Get(newEntity.ParentId);
                    if (parentFolder != null)
                    {
                        newEntity.ParentName = parentFolder.FullFolderName;
                    }
                    else
                    {
                        // An unknown parent Id clears the name instead of keeping a stale one.
                        newEntity.ParentName = null;
                    }
                }
                else
                {
                    newEntity.ParentName = null;
                }
            }

            return newEntity;
        }
    }
}
