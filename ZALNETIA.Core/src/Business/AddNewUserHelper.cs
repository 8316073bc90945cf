/*
 * Creates an application user from either a directory (LDAP) record or an SSO record, then binds
 * the user to a department and adds security-group membership on one project or on every project
 * of that department. Each step runs in its own try block. If creating the person fails, the
 * method logs and returns null; if department binding or security setup fails, the new person is
 * removed through the person manager before null is returned. Callers therefore get either a
 * person that finished every setup step or null. The SSO path also emails the department's active
 * security admins once setup succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Business
{
    public class AddNewUserHelper : IAddNewUserHelper
    {
        private readonly IPersonManager _personManager;
        private readonly ISecurityGroupManager _securityGroupManager;
        private readonly IPersonSecurityGroupManager _personSecurityGroupManager;
        private readonly IPasswordGenerator _passwordGenerator;
        private readonly IEmailManager _emailManager;
        private readonly IPersonDeptRepository _personDeptRepository;
        private readonly IProjectRepository _projectRepository;

        /// <summary>
        /// Static, so every instance shares it: the first constructor call creates it from its
        /// logManager, and later instances reuse it without calling GetLogger again.
        /// </summary>
        private static Common.Contracts.ILogger _logger;

        public AddNewUserHelper(IPersonManager personManager, ISecurityGroupManager securityGroupManager, IPersonSecurityGroupManager personSecurityGroupManager, IPasswordGenerator passwordGenerator, Common.Contracts.ILogManager logManager, IEmailManager emailManager, IPersonDeptRepository personDeptRepository, IProjectRepository projectRepository)
        {
            _personManager = personManager;
            _securityGroupManager = securityGroupManager;
            _personSecurityGroupManager = personSecurityGroupManager;
            _passwordGenerator = passwordGenerator;
            _emailManager = emailManager;
            _personDeptRepository = personDeptRepository;
            _projectRepository = projectRepository;

            if (_logger == null)
            {
                _logger = logManager.GetLogger("Add New User Helper");
            }
        }

        /// <summary>
        /// Directory-based overload: the account gets a generated password, is flagged as an AD
        /// account, and uses the LDAP email both as its email and as its AD search value.
        /// </summary>
        public Person AddNewUserToQAC(int deptId, int projId, string timeZone, int securityGroupId, LDAPPerson ldapPerson)
        {
            _logger.Debug("DeptId: {0}", deptId);
            _logger.Debug("Time Zone: {0}", timeZone);
            _logger.Debug("ProjectId {0}", projId);

            var newPerson = new Person
            {
                Password = _passwordGenerator.GeneratePassword(),
                Email = ldapPerson.Email,
                PrimaryDeptId = deptId,
                TimeZoneCode = timeZone,
                FirstName = ldapPerson.FirstName,
                LastName = ldapPerson.LastName,
                Mi = ldapPerson.Mi,
                IsADAccount = true,
                ADSearchValue = ldapPerson.Email
            };

            Person zalnetiaUser;
            try
            {
                // Add returns the stored person; the later steps bind to its Id, not to
                // newPerson's.
                zalnetiaUser = _personManager.Add(newPerson);
                _logger.Debug("User created.");
            }
            catch (Exception ex)
            {
                _logger.Error("Exception during creating user.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
                // No Remove call here, because there is no returned person whose Id could be
                // removed.
                return null;
            }
            try
            {
                AssignDept(zalnetiaUser.Id, deptId);
            }
            catch (Exception ex)
            {
                // Rolls back the person created above; if Remove itself throws, that exception
                // leaves this method instead of null being returned.
                _personManager.Remove(zalnetiaUser.Id, projId, deptId);
                _logger.Error("Exception during binding Dept.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
                return null;
            }
            try
            {
                // A projId of 0 grants the group on every project of deptId. An unknown security
                // group surfaces here as an ArgumentException and triggers the same rollback.
                AssignSecurityGroup(zalnetiaUser.Id, securityGroupId, projId, deptId);
            }
            catch (Exception ex)
            {
                _personManager.Remove(zalnetiaUser.Id, projId, deptId);
                _logger.Error("Exception during configuring security.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
                return null;
            }

            return zalnetiaUser;
        }

        /// <summary>
        /// SSO overload: same create, bind and grant sequence as the LDAP overload, but the account
        /// is not flagged as an AD account, gets no AD search value, and all ids come from
        /// ssoPerson.
        /// </summary>
        public Person AddNewUserToQAC(SsoPerson ssoPerson)
        {
            _logger.Debug("DeptId: '{0}'", ssoPerson.DeptId);
            _logger.Debug("Time Zone: '{0}'", ssoPerson.TimeZone);
            _logger.Debug("ProjectId: '{0}'", ssoPerson.ProjectId);

            var newPerson = new Person
            {
                Password = _passwordGenerator.GeneratePassword(),
                Email = ssoPerson.Email,
                PrimaryDeptId = ssoPerson.DeptId,
                TimeZoneCode = ssoPerson.TimeZone,
                FirstName = ssoPerson.FirstName,
                LastName = ssoPerson.LastName,
                Mi = ssoPerson.Mi,
                IsADAccount = false
            };

            Person zalnetiaUser;

            try
            {
                zalnetiaUser = _personManager.Add(newPerson);
                _logger.Debug("User created.");
            }
            catch (Exception ex)
            {
                _logger.Error("Exception during creating user.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
                return null;
            }

            try
            {
                // Binds the department read back from the stored person, whereas the security step
                // below and its rollback use ssoPerson.DeptId.
                AssignDept(zalnetiaUser.Id, zalnetiaUser.PrimaryDeptId);
            }
            catch (Exception ex)
            {
                _personManager.Remove(zalnetiaUser.Id, ssoPerson.ProjectId, zalnetiaUser.PrimaryDeptId);
                _logger.Error("Exception during binding Dept.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
                return null;
            }

            try
            {
                AssignSecurityGroup(zalnetiaUser.Id, ssoPerson.SecGroupId, ssoPerson.ProjectId, ssoPerson.DeptId);
            }
            catch (Exception ex)
            {
                _personManager.Remove(zalnetiaUser.Id, ssoPerson.ProjectId, ssoPerson.DeptId);
                _logger.Error("Exception during configuring security.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
                return null;
            }

            // Reached only after every setup step succeeded. The null paging argument is cast so
            // the call resolves to the overload taking IPagingParams, and the filter keeps active
            // security admins. This query and the email sit outside any try block, so a failure
            // here reaches the caller after the user already exists.
            var securityAdmins = _personDeptRepository.GetUsersByDeptId(ssoPerson.DeptId, (IPagingParams)null, x => x.IsSecurityAdmin && x.IsActive).ToList();
            _emailManager.SendSsoNewUserEmail(zalnetiaUser, securityAdmins);
            return zalnetiaUser;
        }

        /// <summary>
        /// Links the user to the department through the person manager's
        /// IToManyRelation&lt;Dept&gt; side; the cast throws InvalidCastException if the injected
        /// manager does not implement that interface.
        /// </summary>
        public void AssignDept(int userId, int deptId)
        {
            ((IToManyRelation<Dept>)_personManager).ConnectExistingEntities(userId, deptId);
            _logger.Debug("Department binded.");
        }

        /// <summary>
        /// Throws ArgumentException for an unknown group id before any record is written.
        /// </summary>
        public void AssignSecurityGroup(int userId, int securityGroupId, int projectId, int deptId)
        {
            _logger.Debug("Security Group id: '{0}'", securityGroupId);
            var securityGroup = _securityGroupManager.Get(securityGroupId);

            if (securityGroup == null)
            {
                _logger.Error("Could not find Security Group. ID: {0}", securityGroupId);
                throw new ArgumentException(string.Format("No such security group ID: {0}", securityGroupId));
            }

            _logger.Debug("Security Group name: '{0}'", securityGroup.GroupName);

            // Zero means all projects. For example, a department with three projects produces
            // three membership records and three first-login preparations, while a department with
            // none writes nothing and raises no error.
            if (projectId == 0)
            {
                _logger.Debug("Project ID = 0, assigning user to all projects");

                _logger.Debug("Loading projects for DeptId: '{0}'...", deptId);
                var projects = _projectRepository.GetCollection(x => x.DeptId == deptId).ToList();
                _logger.Debug("Loaded '{0}' projects", projects.Count);

                foreach (var project in projects)
                {
                    _logger.Debug("Assigning user to project '{0}'. Project name: '{1}'", project.Id, project.ProjName);
                    AssignUserToProject(securityGroup.Id, project.Id, userId);
                }
            }
            else
            {
                AssignUserToProject(securityGroup.Id, projectId, userId);
            }

            _logger.Debug("User prepared for first login.");
        }

        /// <summary>
        /// Writes the person–group–project membership, recording the user as its own updater, then
        /// prepares that user's first login on the same project. If the second call throws, the
        /// membership record stays in place; the AddNewUserToQAC methods then remove the whole
        /// person.
        /// </summary>
        private void AssignUserToProject(int secGroupId, int projId, int userId)
        {
            _personSecurityGroupManager.Add(new PersonSecurityGroup
            {
                ProjectId = projId,
                SecurityGroupId = secGroupId,
                UserId = userId,
                UpdateUserId = userId
            });
            _logger.Debug("PersonSecurityGroup record added to project '{0}'", projId);

            _personManager.PreparePersonForFirstLogin(userId, projId);
            _logger.Debug("PersonPrivs record added to project '{0}'", projId);
        }
    }
}
