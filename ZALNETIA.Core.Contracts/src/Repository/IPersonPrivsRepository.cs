/*
 * Reads and maintains per-user privileges. It returns allowed project ids, optionally narrowed by
 * EntityCode, and project summaries with an optional department. It also covers privilege rows per
 * project or entity, deletions, and refreshes driven by a security group.
 * SpGetLastPersonPrivsUpdates returns a DateTime for a user and project.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IPersonPrivsRepository : IDataRepository<PersonPrivs, int>
    {
        IEnumerable<int> GetAllowedProjectsByUserId(int userId);

        IEnumerable<int> GetAllowedProjectsByUserId(int userId, EntityCode entityCode);

        IEnumerable<ProjectShortInfo> GetAllowedProjects(int userId, int? deptId = null);

        IEnumerable<PersonPrivs> GetUserPrivs(int userId, int projectId);

        IEnumerable<PersonPrivs> GetUserEntityPrivs(int userId, EntityCode entityCode, bool distinct);

        /// <summary>
        /// projId is optional and defaults to 0; the next overload takes several project ids as an
        /// array instead.
        /// </summary>
        void DeleteUserPrivs(int userId, int projId = 0);

        void DeleteUserPrivs(int userId, int[] projectsIds);

        void UpdatePersonPrivsFromSecGroupPrivs(int secGroupId, int updateUserId);

        void UpdatePersonPrivsCurrProject(int projId, int userId, int securityGroupId, int updateUserId);

        DateTime SpGetLastPersonPrivsUpdates(int userId, int projectId);
    }
}
