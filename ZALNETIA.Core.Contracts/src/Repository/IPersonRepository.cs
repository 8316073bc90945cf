/*
 * Person repository with lookups by global id, email, user id and department, and relations to
 * both Dept and PersonAddress. Members with identical signatures in both IHasRelationWith forms,
 * such as GetEntitiesForId, must be called through a cast to one of them.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IPersonRepository : IDataRepository<Person, int>, IHasRelationWith<Dept>, IHasRelationWith<PersonAddress>
    {
        Person GetByGlobalId(string globalId);

        Person GetByEmail(string email);

        Person GetByUserId(int userId);

        IEnumerable<Person> GetByDeptId(int deptId);

        int CompareCurrentPassword(int userId, string password);

        void Remove(int userId, int projId, int deptId);

        void UpdateLastUserActivity(int userId, int deptId, string sessionId);

        bool IsDeptAdmin(int userId, int deptId);

        void SetDeptAdmin(int userId, int deptId, bool isAdmin);
    }
}
