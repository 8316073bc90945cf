/*
 * Adds a PersonSecurityGroup read for a user and department with paging defaulting to null, a
 * matching Count, and a delete taking project ids.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IPersonSecurityGroupRepository : IDataRepository<PersonSecurityGroup, int>
    {
        IEnumerable<PersonSecurityGroup> GetPersonSecurityGroups(int userId, int deptId, IPagingParams pagingParams = null);

        int Count(int userId, int deptId);

        void DeleteUserGroups(int userId, int[] projectsIds);
    }
}
