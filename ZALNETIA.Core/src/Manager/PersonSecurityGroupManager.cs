/*
 * Links users to security groups per project and keeps their per-project privileges in step with
 * those links. Add passes each new link to the wrapped base manager and then writes an audit
 * record, pointing the request context's FKId at the user only while the audit is added. Reads go
 * through the repository and are then cut down to the projects the request context allows.
 * Replacing and updating resolve group names or IDs against the department's groups. They then
 * remove, add or update links one project at a time, calling the privileges repository after each
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Add calls made inside this class run this class's override, so every link added here also
    /// writes an audit entry.
    /// </summary>
    public class PersonSecurityGroupManager : ManagerDecoratorBase<PersonSecurityGroup, int>, IPersonSecurityGroupManager
    {
        #region Instance members and constructor

        private readonly IAuditNewManager _auditManager;
        private readonly IPersonSecurityGroupRepository _personSecurityGroupRepository;
        private readonly ISecurityGroupManager _securityGroupManager;
        private readonly IPersonPrivsRepository _personPrivsRepository;
        private readonly IPersonDeptRepository _personDeptRepository;
        /// <summary>
        /// The request context supplies the acting user's ID, the current project, the allowed
        /// projects and the FKId that Add swaps while auditing.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IPreferenceManager _preferenceManager;

        public PersonSecurityGroupManager(
            IManagerContract<PersonSecurityGroup, int> baseManager,
            IAuditNewManager auditManager,
            IPersonSecurityGroupRepository personSecurityGroupRepository,
            ISecurityGroupManager securityGroupManager,
            IPersonPrivsRepository personPrivsRepository,
            IPersonDeptRepository personDeptRepository,
            ILorbevelRequestContext lorbevelRequestContext,
            IPreferenceManager preferenceManager) : base(baseManager)
        {
            _auditManager = auditManager;
            _personSecurityGroupRepository = personSecurityGroupRepository;
            _securityGroupManager = securityGroupManager;
            _personPrivsRepository = personPrivsRepository;
            _personDeptRepository = personDeptRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
            _preferenceManager = preferenceManager;
        }

        #endregion

        #region Overrides of ManagerDecoratorBase<PersonSecurityGroup,int>

        /// <summary>
        /// Supplies no filter expression to the base decorator.
        /// </summary>
        protected override Expression<Func<PersonSecurityGroup, bool>> Filter => null;

        /// <summary>
        /// The link is saved first so the audit can use the values returned by the base. The old
        /// value is fixed to "N/A" and the new value is the security group ID.
        /// </summary>
        public override PersonSecurityGroup Add(PersonSecurityGroup entity)
        {
            var returnedEntity = base.Add(entity);
            // The caller's FKId is kept and put back once the audit entry is added, so the change
            // is visible only to the audit call.
            var prevFkeyId = _lorbevelRequestContext.FKId;
            _lorbevelRequestContext.FKId = returnedEntity.UserId;
            _auditManager.Add(new Audit
            {
                FKId = returnedEntity.UserId,
                EntityCode = "PersonSecurityGroupChange",
                Title = "Added User to Security Group",
                OldValue = "N/A",
                NewValue = returnedEntity.SecurityGroupId.ToString(),
                ProjectId = returnedEntity.ProjectId,
                UpdateUserId = returnedEntity.UpdateUserId
            });
            _lorbevelRequestContext.FKId = prevFkeyId;

            return returnedEntity;
        }

        #endregion

        /// <summary>
        /// Filters in memory after the repository call. A link is kept only when its ProjectId
        /// appears in AllowedProjects, so an empty AllowedProjects yields nothing. Any paging is
        /// done by the repository before this filter, so a page may hold fewer rows than requested.
        /// </summary>
        public IEnumerable<PersonSecurityGroup> GetUserSecurityGroups(int userId, int deptId, IPagingParams pagingParams)
        {
            return _personSecurityGroupRepository.GetPersonSecurityGroups(userId, deptId, pagingParams)
                .Where(g => _lorbevelRequestContext.AllowedProjects.Any(pi => pi.ProjectId == g.ProjectId));
        }

        /// <summary>
        /// The count comes straight from the repository; the allowed-projects filter of
        /// GetUserSecurityGroups is not applied here.
        /// </summary>
        public int GetUserSecurityGroupsCount(int userId, int deptId)
        {
            return _personSecurityGroupRepository.Count(userId, deptId);
        }

        /// <summary>
        /// The dictionary maps project ID to group name. After the membership check, every visible
        /// link for the user is removed and DeleteUserPrivs is called with project 0. Only then are
        /// the new links added, so an unknown name throws after the removals and after any earlier
        /// entries were added. Example: {3: "Viewers"} leaves one link to Viewers on project 3,
        /// plus that group's privileges.
        /// </summary>
        public IEnumerable<PersonSecurityGroup> ReplaceSecurityGroups(Dictionary<int, string> securityGroups, int userId, int deptId)
        {
            //Check if the user belogs to the specified dept
            if (_personDeptRepository.Count(deptId, u => u.Id == userId) == 0)
                throw new Exception($"The user with the ID '{userId}' does not belong to the department with the ID {deptId}.");

            //Load these security groups for the current department
            var securityGroupsPossible = _securityGroupManager.GetCollection(x => x.DeptId == deptId).ToList();

            //Replace the current user security groups with the new ones
            //Remove the user from the existing security groups
            var currentUserSecGroups = GetUserSecurityGroups(userId, deptId, null);
            // Only links that passed the allowed-projects filter are removed here.
            foreach (var psg in currentUserSecGroups)
            {
                if (psg.Id != 0)
                    Remove(psg.Id);
            }
            _personPrivsRepository.DeleteUserPrivs(userId, 0);

            foreach (KeyValuePair<int, string> secGroup in securityGroups)
            {
                var secProjectId = secGroup.Key;
                var secGroupName = secGroup.Value;
                // Names are matched with == against the department's groups, which are loaded once
                // before the loop.
                var secGroupsPos = securityGroupsPossible.FirstOrDefault(x => x.GroupName == secGroupName);

                if (secGroupsPos == null)
                    throw new Exception($"Unknown group: '{secGroupName}'.");

                //Add the user to the appropriate security group
                Add(new PersonSecurityGroup
                {
                    ProjectId = secProjectId,
                    UserId = userId,
                    SecurityGroupId = secGroupsPos.Id,
                    UpdateUserId = _lorbevelRequestContext.UserId,
                    DateCreated = DateTime.Now,
                    DateUpdated = DateTime.Now
                });

                //Assign the user the privs of the corresponding group
                _personPrivsRepository.UpdatePersonPrivsCurrProject(secProjectId, userId, secGroupsPos.Id, _lorbevelRequestContext.UserId);
            }

            // Read back through the filtered query, so only allowed projects appear in the result.
            return GetUserSecurityGroups(userId, deptId, null);
        }

        /// <summary>
        /// Resolves names to groups of the department. A blank value, or the text "null" in any
        /// case, asks for that project to be cleared. Example: {4: "Editors", 5: "NULL"} becomes
        /// {4: Editors group, 5: null}. An unmatched name throws before any link changes.
        /// </summary>
        public IEnumerable<PersonSecurityGroup> UpdateSecurityGroups(Dictionary<int, string> securityGroups, int userId, int deptId)
        {
            // Only the distinct names that do not clear a project are used to narrow the group
            // query.
            var securityGroupNames = securityGroups.Select(x => x.Value)
                .Where(x => !string.IsNullOrWhiteSpace(x) && !string.Equals(x, "null", StringComparison.CurrentCultureIgnoreCase))
                .Distinct().ToArray();
            var securityGroupsPossible = _securityGroupManager.GetCollection(x => x.DeptId == deptId && securityGroupNames.Contains(x.GroupName)).ToList();

            var resolvedSecurityGroups = new Dictionary<int, SecurityGroup>();
            foreach (KeyValuePair<int, string> securityGroup in securityGroups)
            {
                var projectId = securityGroup.Key;
                var groupName = securityGroup.Value;

                if (string.IsNullOrWhiteSpace(groupName) || string.Equals(groupName, "null", StringComparison.CurrentCultureIgnoreCase))
                {
                    resolvedSecurityGroups.Add(projectId, null);
                }
                else
                {
                    // The in-memory match uses ==, unlike the case-insensitive test for "null"
                    // above.
                    var possibleGroup = securityGroupsPossible.FirstOrDefault(x => x.GroupName == groupName);
                    if (possibleGroup == null)
                        throw new Exception($"Unknown group: '{securityGroup.Value}'.");

                    resolvedSecurityGroups.Add(projectId, possibleGroup);
                }
            }

            return UpdateSecurityGroupsInternal(resolvedSecurityGroups, userId, deptId);
        }

        /// <summary>
        /// Resolves by group ID instead. An ID of 0 or less clears the project. Any other ID must
        /// belong to a group of deptId, or the call throws with that number in the message.
        /// </summary>
        public IEnumerable<PersonSecurityGroup> UpdateSecurityGroups(Dictionary<int, int> securityGroups, int userId, int deptId)
        {
            var securityGroupIds = securityGroups.Select(x => x.Value)
                .Where(x => x > 0)
                .Distinct().ToArray();
            var securityGroupsPossible = _securityGroupManager.GetCollection(x => x.DeptId == deptId && securityGroupIds.Contains(x.Id)).ToList();

            var resolvedSecurityGroups = new Dictionary<int, SecurityGroup>();
            foreach (KeyValuePair<int, int> securityGroup in securityGroups)
            {
                var projectId = securityGroup.Key;
                var groupId = securityGroup.Value;

                if (groupId <= 0)
                {
                    resolvedSecurityGroups.Add(projectId, null);
                }
                else
                {
                    var possibleGroup = securityGroupsPossible.FirstOrDefault(x => x.Id == groupId);
                    if (possibleGroup == null)
                        throw new Exception($"Unknown group: '{securityGroup.Value}'.");

                    resolvedSecurityGroups.Add(projectId, possibleGroup);
                }
            }

            return UpdateSecurityGroupsInternal(resolvedSecurityGroups, userId, deptId);
        }

        /// <summary>
        /// Applies the resolved map one project at a time. A null group removes the user's link for
        /// that project, if one exists, and deletes that project's privileges. A group updates the
        /// existing link in place or adds a new one, then reassigns privileges from that group.
        /// Projects absent from the map are left unchanged. Existing links are loaded by user ID
        /// alone, with no department or allowed-projects filter, and the first link per project is
        /// the one changed.
        /// </summary>
        IEnumerable<PersonSecurityGroup> UpdateSecurityGroupsInternal(Dictionary<int, SecurityGroup> securityGroups, int userId, int deptId)
        {
            //Check if the user belogs to the specified dept
            if (_personDeptRepository.Count(deptId, u => u.Id == userId) == 0)
                throw new Exception($"The user with the ID '{userId}' does not belong to the department with the ID {deptId}.");

            //Load the current user security groups
            var currentUserSecGroups = GetCollection(x => x.UserId == userId).Where(x => x.Id != 0).ToList();

            //Fix the specified security groups
            foreach (KeyValuePair<int, SecurityGroup> sg in securityGroups)
            {
                var projectId = sg.Key;
                var secGroup = sg.Value;

                if (secGroup == null)
                {
                    var existingPersonSecurityGroup = currentUserSecGroups.FirstOrDefault(x => x.ProjectId == projectId);

                    //Remove the user from the existing security group for the current project
                    if (existingPersonSecurityGroup != null)
                        Remove(existingPersonSecurityGroup.Id);

                    //Remove the person privs for the current user and project
                    _personPrivsRepository.DeleteUserPrivs(userId, projectId);
                }
                else
                {
                    //Retrieve the existing user's security groups, if any
                    var existingPersonSecurityGroup = currentUserSecGroups.FirstOrDefault(x => x.ProjectId == projectId);

                    // Example: project 10 mapped to group 42 with an existing link to group 7
                    // updates that row to 42 and keeps its Id. With no existing link, Add creates
                    // one and writes an audit entry.
                    if (existingPersonSecurityGroup == null)
                    {
                        //Add the user to the appropriate security group
                        Add(new PersonSecurityGroup
                        {
                            ProjectId = projectId,
                            UserId = userId,
                            SecurityGroupId = secGroup.Id,
                            UpdateUserId = _lorbevelRequestContext.UserId,
                            DateCreated = DateTime.Now,
                            DateUpdated = DateTime.Now
                        });
                    }
                    else
                    {
                        existingPersonSecurityGroup.SecurityGroupId = secGroup.Id;
                        existingPersonSecurityGroup.UpdateUserId = _lorbevelRequestContext.UserId;
                        existingPersonSecurityGroup.DateUpdated = DateTime.Now;
                        Update(existingPersonSecurityGroup);
                    }

                    //Assign the user the privs of the corresponding group
                    _personPrivsRepository.UpdatePersonPrivsCurrProject(projectId, userId, secGroup.Id, _lorbevelRequestContext.UserId);
                }
            }

            // The result comes from the filtered read, so it can leave out projects outside
            // AllowedProjects even when they were just changed.
            return GetUserSecurityGroups(userId, deptId, null);
        }

        /// <summary>
        /// Links the user to the resolved group in the request context's current project and
        /// returns the group ID that was used.
        /// </summary>
        public int AssociatePersonWithSecurityGroup(int userId, int deptId, string securityGroup)
        {
            int securityGroupId = GetSecurityGroupId(securityGroup, deptId);

            //Associate the user with the security group for the current project
            Add(new PersonSecurityGroup
            {
                UserId = userId,
                ProjectId = _lorbevelRequestContext.ProjId,
                SecurityGroupId = securityGroupId,
                UpdateUserId = _lorbevelRequestContext.UserId
            });

            return securityGroupId;
        }

        /// <summary>
        /// A blank name falls back to the department's default import group from preferences. If
        /// that preference is also blank, the alphabetically first group of the department is used.
        /// Example: preference "Staff" selects the group named Staff in deptId. An empty preference
        /// with groups "Admins" and "Staff" selects Admins. Either path throws when no group
        /// matches.
        /// </summary>
        int GetSecurityGroupId(string securityGroup, int deptId)
        {
            if (string.IsNullOrWhiteSpace(securityGroup))
            {
                var groupName = _preferenceManager.GetDefaultImportSecurityGroup(deptId);

                // The department filter always applies; the name filter is added only when a
                // default name exists.
                Expression<Func<SecurityGroup, bool>> exp = x => x.DeptId == deptId;
                if (!string.IsNullOrWhiteSpace(groupName))
                    exp = exp.And(x => x.GroupName == groupName);

                var groupByName = _securityGroupManager.GetCollection(exp).OrderBy(x => x.GroupName).FirstOrDefault();
                if (groupByName == null)
                    throw new Exception("No security group is provided.");

                return groupByName.Id;
            }

            // A named group must match within the given department.
            var group = _securityGroupManager
                .GetCollection(x => x.DeptId == deptId && x.GroupName == securityGroup).FirstOrDefault();

            if (group == null)
                throw new Exception("Invalid security group.");

            return group.Id;
        }
    }
}
