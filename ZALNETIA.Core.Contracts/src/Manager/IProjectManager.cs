/*
 * Adds project lookups to the generic Project manager: a name by id, and projects a user may
 * access, optionally filtered by entity access. It also declares copy and sync operations from a
 * source project to one or more destinations.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IProjectManager : IManagerContract<Project, int>
    {
        string GetProjectName(int id);
        /// <summary>
        /// whereExpression defaults to null and onlyActive to false.
        /// </summary>
        IEnumerable<Project> GetAllowedProjects(int deptId, int userId, Expression<Func<Project, Boolean>> whereExpression = null,
                                                bool onlyActive = false);
        IEnumerable<Project> GetProjectsWithEntityAccess(EntityCode entityCode, int deptId, int userId,
                                                  Expression<Func<Project, Boolean>> whereExpression = null,
                                                  bool onlyActive = false);
        /// <summary>
        /// Four separate bool flags pick what is copied for the listed user ids.
        /// </summary>
        void CopyProjectData(int deptId, int sourceProjectId, int destinationProjectId,
                             int updateUserId, int[] usersIds, bool copyScreenLayouts, bool copyFolders, bool copyChoiceLists, bool copyCustomFields);
        /// <summary>
        /// Takes an array of destination project ids and a SyncProjectEntity array, where the copy
        /// method takes one destination and bool flags.
        /// </summary>
        void SynchronizeProject(int deptId, int sourceProjectId, int[] destinationProjectsIds, 
                                int updateUserId, int[] usersIds, SyncProjectEntity[] entities);
    }
}
