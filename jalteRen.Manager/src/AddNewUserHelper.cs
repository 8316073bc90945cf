/*
 * Creates a user account from directory (LDAP) data or from single sign-on data, then binds it to
 * a department and grants it security-group access for one or more projects. Both overloads run
 * the same three stages in order: add the person, connect the department, then add security
 * records and prepare first login. Any exception is logged and turns into a null result. Failures
 * after the person exists call Remove on the new Id before returning. The logger is static, so
 * every instance shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using jalteRen.Entity;
using jalteRen.Manager.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using System.Linq;
using IAddNewUserHelper = jalteRen.Manager.Contracts.IAddNewUserHelper;

namespace jalteRen.Manager
{
	public class AddNewUserHelper : IAddNewUserHelper
	{
		private readonly ILDAPSettingsProvider _ldapSettingsProvider;
		private readonly IPersonManager _personManager;
		private readonly ISecurityGroupManager _securityGroupManager;
		private readonly IPersonSecurityGroupManager _personSecurityGroupManager;
		private readonly IPasswordGenerator _passwordGenerator;
		/// <summary>
		/// Shared by all instances and set only once, by the first constructor that finds it null.
		/// </summary>
		private static ILogger _logger;
		private readonly IManagerContract<Project, int> _projectManager;

		public AddNewUserHelper(ILDAPSettingsProvider ldapSettingsProvider, IPersonManager personManager,
			ISecurityGroupManager securityGroupManager, IPersonSecurityGroupManager personSecurityGroupManager,
			IPasswordGenerator passwordGenerator, ILogManager logManager, IManagerContract<Project, int> projectManager)
		{
			_ldapSettingsProvider = ldapSettingsProvider;
			_personManager = personManager;
			_securityGroupManager = securityGroupManager;
			_personSecurityGroupManager = personSecurityGroupManager;
			_passwordGenerator = passwordGenerator;
			_projectManager = projectManager;
			// Later instances ignore their logManager, because the logger already exists.
			if (_logger == null)
			{
				_logger = logManager.GetLogger("Add New User Helper");
			}
		}

		/// <summary>
		/// Department, project, time zone and security group all come from the settings provider,
		/// so every user added through this overload gets the same ones. Returns the stored person,
		/// or null if any stage fails.
		/// </summary>
		public Person AddNewUserToQAC(LDAPPerson ldapPerson)
		{
			var deptId = _ldapSettingsProvider.DeptId;
			var projectId = _ldapSettingsProvider.ProjectId;
			var timeZone = _ldapSettingsProvider.UserTimeZone;

			_logger.Debug("DeptId: {0}", deptId);
			_logger.Debug("Time Zone: {0}", timeZone);
			_logger.Debug("ProjectId {0}", projectId);

			// Marked as a directory account, with the email as its lookup value, but it still gets
			// a generated password.
			var person = new Person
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


		    Person createdPerson;
			// This stage has no Remove call, because a failed Add yields no Id to remove.
			try
			{
				createdPerson = _personManager.Add(person);
				_logger.Debug("User created.");
			}
			catch (Exception ex)
			{
				_logger.Error("Exception during creating user.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
				return null;
			}

			try
			{
				AssignDept(createdPerson.Id, deptId);
			}
			catch (Exception ex)
			{
				_personManager.Remove(createdPerson.Id, projectId, deptId);
				_logger.Error("Exception during binding Dept.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
				return null;
			}

		    try
		    {
		        _logger.Debug("Security Group name: {0}", _ldapSettingsProvider.SecurityGroup);
		        // The group is looked up by name. A missing group is thrown as ArgumentException
		        // and caught below, so it ends in Remove and a null result like any other failure.
		        var securityGroup = _securityGroupManager.GetByName(_ldapSettingsProvider.SecurityGroup);
		        if (securityGroup == null)
		        {
		            _logger.Error("Could not find Security Group. {0}", _ldapSettingsProvider.SecurityGroup);
		            throw new ArgumentException($"No such security group: {_ldapSettingsProvider.SecurityGroup}");
		        }

                _logger.Debug("Security Group Id: {0}", securityGroup.Id);

                // UpdateUserId is the new user's own Id.
                _personSecurityGroupManager.Add(new PersonSecurityGroup
				{
					ProjectId = projectId,
					SecurityGroupId = securityGroup.Id,
					UserId = createdPerson.Id,
					UpdateUserId = createdPerson.Id
				});
				_logger.Debug("PersonSecurityGroup record added.");

				// Only the single configured project is prepared. Unlike the single sign-on path,
				// a project Id of 0 gets no special handling here.
				_personManager.PreparePersonForFirstLogin(createdPerson.Id, projectId);
				_logger.Debug("User prepared for first login.");
			}
			catch (Exception ex)
			{
				_personManager.Remove(createdPerson.Id, projectId, deptId);
				_logger.Error("Exception during configuring security.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
				return null;
			}

			return createdPerson;
		}

		/// <summary>
		/// Every value comes from the single sign-on data itself. The account is not marked as a
		/// directory account and has no lookup value. Security setup goes through
		/// AssignSecurityGroup, so a ProjectId of 0 grants access to every project of the
		/// department.
		/// </summary>
		public Person AddNewUserToQAC(SsoPerson ssoPerson)
		{
			_logger.Debug("DeptId: '{0}'", ssoPerson.DeptId);
			_logger.Debug("Time Zone: '{0}'", ssoPerson.TimeZone);
			_logger.Debug("ProjectId: '{0}'", ssoPerson.ProjectId);

			var person = new Person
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


			Person createdPerson;
			try
			{
				createdPerson = _personManager.Add(person);
				_logger.Debug("User created.");
			}
			catch (Exception ex)
			{
				_logger.Error("Exception during creating user.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
				return null;
			}

			try
			{
				// Uses the department from the person returned by Add, while the security stage
				// below uses ssoPerson.DeptId.
				AssignDept(createdPerson.Id, createdPerson.PrimaryDeptId);
			}
			catch (Exception ex)
			{
				_personManager.Remove(createdPerson.Id, ssoPerson.ProjectId, createdPerson.PrimaryDeptId);
				_logger.Error("Exception during binding Dept.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
				return null;
			}

			try
			{
                AssignSecurityGroup(createdPerson.Id, ssoPerson.SecGroupId, ssoPerson.ProjectId, ssoPerson.DeptId);
			}
			catch (Exception ex)
			{
				// If AssignSecurityGroup threw partway through its project loop, records for the
				// earlier projects were already added when Remove runs.
				_personManager.Remove(createdPerson.Id, ssoPerson.ProjectId, ssoPerson.DeptId);
				_logger.Error("Exception during configuring security.\nMessage: {0}\nTrace:\n{1}", ex.Message, ex.StackTrace);
				return null;
			}

			return createdPerson;
		}

		/// <summary>
		/// Casts the person manager to IToManyRelation&lt;Dept&gt;. If the cast fails, the
		/// InvalidCastException reaches the callers' catch blocks, which remove the user.
		/// </summary>
		public void AssignDept(int userId, int deptId)
		{
			((IToManyRelation<Dept>)_personManager).ConnectExistingEntities(userId, deptId);
			_logger.Debug("Department binded.");
		}

		/// <summary>
		/// Example: projectId 0 and deptId 7, where department 7 has three projects, gives three
		/// PersonSecurityGroup records and three first-login preparations. Any other projectId
		/// gives exactly one of each.
		/// </summary>
		public void AssignSecurityGroup(int userId, int securityGroupId, int projectId, int deptId)
		{
            _logger.Debug("Security Group id: '{0}'", securityGroupId);
		    var securityGroup = _securityGroupManager.Get(securityGroupId);
            if (securityGroup == null)
            {
                _logger.Error("Could not find Security Group. {0}", securityGroupId);
                throw new ArgumentException($"No such security group: {securityGroupId}");
            }
            _logger.Debug("Security Group name: '{0}'", securityGroup.GroupName);

            // 0 is the value that selects all of the department's projects.
            if (projectId == 0)
		    {
		        _logger.Debug("Project ID = 0, assigning user to all projects");
                _logger.Debug("Loading projects for DeptId: '{0}'...",deptId);
                // If the department has no projects, the loop does nothing and no exception is
                // raised, so the user is still returned but has no security record.
                var projectList = _projectManager.GetCollection(x => x.DeptId == deptId).ToList();
                _logger.Debug("Loaded '{0}' projects", projectList.Count);

                foreach (var project in projectList)
                {
                    _logger.Debug("Assigning user to project '{0}'. Project name: '{1}'", project.Id,project.ProjName);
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
        /// Adds one PersonSecurityGroup record, then runs first-login preparation for that same
        /// project. These are the same two steps the LDAP overload performs inline.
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
            _logger.Debug("PersonSecurityGroup record added to project '{0}'",projId);

            _personManager.PreparePersonForFirstLogin(userId, projId);
            _logger.Debug("PersonPrivs record added to project '{0}'", projId);
        }
    }
}
