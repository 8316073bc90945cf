/*
 * Manages the links between a person and security groups within a department. It supports paged
 * reads with a matching count, and replace or update operations driven by a dictionary.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IPersonSecurityGroupManager : IManagerContract<PersonSecurityGroup, int>
    {
        IEnumerable<PersonSecurityGroup> GetUserSecurityGroups(int userId, int deptId, IPagingParams pagingParams);
        int GetUserSecurityGroupsCount(int userId, int deptId);
        /// <summary>
        /// Both the replace and update calls take a dictionary keyed by int.
        /// </summary>
        IEnumerable<PersonSecurityGroup> ReplaceSecurityGroups(Dictionary<int, string> securityGroups, int userId, int deptId);
        IEnumerable<PersonSecurityGroup> UpdateSecurityGroups(Dictionary<int, string> securityGroups, int userId, int deptId);
        /// <summary>
        /// Overloads the update on the dictionary's value type, string or int, so the argument type
        /// decides which one runs.
        /// </summary>
        IEnumerable<PersonSecurityGroup> UpdateSecurityGroups(Dictionary<int, int> securityGroups, int userId, int deptId);
        /// <summary>
        /// Takes the group as a string and returns an int.
        /// </summary>
        int AssociatePersonWithSecurityGroup(int userId, int deptId, string securityGroup);
    }
}
