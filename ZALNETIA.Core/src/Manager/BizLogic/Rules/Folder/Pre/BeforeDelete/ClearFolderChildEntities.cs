/*
 * A before-delete rule that detaches items of another entity type from a folder that is being
 * deleted. The entity code in the request context names that type. The type is used only if it
 * implements both IHasFolder and IProjectSpecificDomainEntity. A manager from the dynamic manager
 * factory loads every item of that type with the deleted folder's id and project id. Each item's
 * FolderId is set to 0 and the item is saved, while the context's FKId points at that item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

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
    /// <summary>
    /// DM related to the folder that is being deleted should please be detached from it.
    /// </summary>
    public class ClearFolderChildEntities : IBizPreRule<ZALNETIA.Common.Domain.Folder>
    {
        private readonly ILorbevelRequestContext _context;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;

        public ClearFolderChildEntities(
            ILorbevelRequestContext context,
            IDynamicManagerFactory dynamicManagerFactory)
        {
            _context = context;
            _dynamicManagerFactory = dynamicManagerFactory;
        }

        public ZALNETIA.Common.Domain.Folder Process(ZALNETIA.Common.Domain.Folder newEntity, ZALNETIA.Common.Domain.Folder oldEntity)
        {
            #region Precondition Checks

            // A non-null new entity means the call is not a delete, so the folder passes through
            // unchanged.
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity == null)
            {
                return null;
            }

            #endregion Precondition Checks

            int folderId = oldEntity.Id;
            int projId = oldEntity.ProjectId;
            BizRulesHelper.CheckEntityCodeEquality(_context, oldEntity);

            // The context's entity code, not the folder's, picks the item type to detach. For
            // other types the rule does nothing.
            EntityCode dmEntityCode = _context.EntityCode;
            Type type = dmEntityCode.GetEntityType();
            if (type != null && type.GetInterfaces().Contains(typeof(IHasFolder)) && type.GetInterfaces().Contains(typeof(ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity)))
            {
                IDynamicManagerContract dynamicManager = _dynamicManagerFactory.Create(dmEntityCode);
                if (dynamicManager == null)
                    throw new Exception(string.Format("Failed to get DynamicManager for EntityCode '{0}'.", EntityCode.Folder));

                // The item type is known only at runtime, so the generic filter method is found by
                // its name string and closed over that type. Renaming GetChildEntityFilter makes
                // GetMethod return null and this line throw. For folder 7 in project 3 the filter
                // is dm.FolderId == 7 && dm.ProjectId == 3.
                LambdaExpression expression = (LambdaExpression)GetType()
                    .GetMethod("GetChildEntityFilter", BindingFlags.NonPublic | BindingFlags.Instance)
                    .MakeGenericMethod(type)
                    .Invoke(this, BindingFlags.NonPublic, null, new object[] { folderId, projId }, CultureInfo.CurrentCulture);

                // ToArray loads the matches into a fixed array before any of them is updated.
                var actualFolders = dynamicManager.GetCollection(expression).ToArray();

                if (actualFolders.Any())
                {
                    // The caller's FKId is saved so the finally block can restore it, even if an
                    // update throws partway through.
                    int? fkId = _context.FKId;
                    try
                    {
                        // The items are dynamic because their type is known only at runtime, so
                        // FolderId and Id are resolved when each line runs.
                        foreach (dynamic folder in actualFolders)
                        {
                            folder.FolderId = 0;
                            _context.FKId = folder.Id;

                            dynamicManager.Update(folder);
                        }
                    }
                    finally
                    {
                        _context.FKId = fkId;
                    }
                }
            }

            // A delete gives no entity back, so the rule returns null.
            return null;
        }

        private Expression<Func<T, bool>> GetChildEntityFilter<T>(int folderId, int projId) where T : class, IHasFolder, ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity
        {
            return dm => dm.FolderId == folderId && dm.ProjectId == projId;
        }

        private List<T> CreateList<T>() where T : class
        {
            return new List<T>();
        }
    }
}
