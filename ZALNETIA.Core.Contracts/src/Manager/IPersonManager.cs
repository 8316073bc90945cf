/*
 * Extends the generic Person manager with to-many relations to Dept and PersonAddress. It adds
 * lookups by email, department or project, with optional filter expressions and paging. It also
 * covers counts, department membership, admin checks and privilege updates.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IPersonManager : IManagerContract<Person, int>, IToManyRelation<Dept>, IToManyRelation<PersonAddress>
    {
        Person GetByEmail(string email);
        /// <summary>
        /// domainFilter and pagingParams both default to null, so deptId alone is a valid call.
        /// </summary>
        IEnumerable<Person> GetUsersByDeptId(int deptId, Expression<Func<Person, Boolean>> domainFilter = null, IPagingParams pagingParams = null);
        IEnumerable<Person> GetUsersByProjId(int projId, Expression<Func<Person, Boolean>> domainFilter = null, IPagingParams pagingParams = null);
        IEnumerable<Person> GetUsersByProjIdWithEntityAccess(int projId, string entityCode, Expression<Func<Person, Boolean>> domainFilter = null, IPagingParams pagingParams = null);
        /// <summary>
        /// Neither count method gives domainFilter a default, so every call must pass a filter
        /// argument.
        /// </summary>
        int GetDeptUsersCount(int deptId, Expression<Func<Person, Boolean>> domainFilter);
        int GetProjectUsersCount(int projId, Expression<Func<Person, Boolean>> domainFilter);
        /// <summary>
        /// Adds an overload that takes user, project and department ids instead of an entity.
        /// </summary>
        void Remove(int userId, int projId, int deptId);
        void PreparePersonForFirstLogin(int userId, int projId);
        bool IsUserInDept(int userId, int deptId);
        bool IsDeptAdmin(int userId, int deptId);
        void SetDeptAdmin(int userId, int deptId, bool isAdmin);
        void UpdatePersonPrivsCurrProject(int projId, int userId, int securityGroupId, int updateUserId);
        bool HasAccessToDept(int userId, int deptId);
    }
}
