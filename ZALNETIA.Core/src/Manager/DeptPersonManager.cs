/*
 * Manages department-person records over a base manager and adds request-context behaviour. Add
 * and Update stamp the updating user and keep the department-admin flag in step through the person
 * repository. HardDeletePerson and SoftDeletePerson both clear the person's group and privilege
 * rows for the department's projects, then invalidate open logins through LogOffDeletedUser. Hard
 * delete removes the person outright, but only when all of the person's department rows are in the
 * given department. Soft delete removes one department link, or deactivates the person when only
 * one link exists.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class DeptPersonManager : ManagerDecoratorBase<DeptPerson, int>, IDeptPersonManager
    {
        private readonly IDeptPersonRepository _deptPersonRepository;
        private readonly IPersonSecurityGroupRepository _personSecurityGroupRepository;
        private readonly IPersonPrivsRepository _personPrivsRepository;
        private readonly IPersonRepository _personRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly IAuditRepository _auditRepository;
        private readonly IPersonLoginRepository _personLoginRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public DeptPersonManager(IManagerContract<DeptPerson, int> baseManager, IDeptPersonRepository deptPersonRepository, IPersonSecurityGroupRepository personSecurityGroupRepository, IPersonPrivsRepository personPrivsRepository, IPersonRepository personRepository, IProjectRepository projectRepository, IAuditRepository auditRepository, IPersonLoginRepository personLoginRepository, ILorbevelRequestContext requestContext) : base(baseManager)
        {
            _deptPersonRepository = deptPersonRepository;
            _personSecurityGroupRepository = personSecurityGroupRepository;
            _personPrivsRepository = personPrivsRepository;
            _personRepository = personRepository;
            _projectRepository = projectRepository;
            _auditRepository = auditRepository;
            _personLoginRepository = personLoginRepository;
            _requestContext = requestContext;
        }

        #region Overrides of ManagerDecoratorBase<DeptPerson,int>

        protected override Expression<Func<DeptPerson, bool>> Filter { get; }

        #endregion Overrides of ManagerDecoratorBase<DeptPerson,int>

        #region Overrides of DataManagerDecoratorBase<DeptPerson,int>

        public override DeptPerson Add(DeptPerson entity)
        {
            // Only ordinary users are stamped. System and no-access contexts keep whatever
            // UpdateUserId the caller set.
            if (!_requestContext.IsSystemUser && !_requestContext.IsNoAccessUser)
            {
                entity.UpdateUserId = _requestContext.UserId;
            }

            var ret = base.Add(entity);

            // Admin rights are granted only when the acting user is a security admin. The grant
            // uses the id from the inserted record and the acting user's own DeptId, not the
            // entity's. The flag is then set on the returned object for the caller.
            if (_requestContext.IsSecurityAdmin && entity.IsSecurityAdmin)
            {
                SetDeptAdmin(ret.Id, _requestContext.DeptId, true);
                ret.IsSecurityAdmin = true;
            }

            return ret;
        }

        public override DeptPerson Update(DeptPerson entity)
        {
            if (!_requestContext.IsSystemUser && !_requestContext.IsNoAccessUser)
            {
                entity.UpdateUserId = _requestContext.UserId;
            }

            var ret = base.Update(entity);

            // Acts only when the requested flag differs from the flag on the returned record. For
            // example, requested true and returned false grants admin in the acting user's
            // department, and the reverse revokes it.
            if (_requestContext.IsSecurityAdmin && entity.IsSecurityAdmin != ret.IsSecurityAdmin)
            {
                SetDeptAdmin(ret.Id, _requestContext.DeptId, entity.IsSecurityAdmin);
                ret.IsSecurityAdmin = entity.IsSecurityAdmin;
            }

            return ret;
        }

        #endregion Overrides of DataManagerDecoratorBase<DeptPerson,int>

        #region Implementation of IDeptPersonManager

        public bool IsDeptAdmin(int userId, int deptId)
        {
            return _personRepository.IsDeptAdmin(userId, deptId);
        }

        public void SetDeptAdmin(int userId, int deptId, bool isAdmin)
        {
            _personRepository.SetDeptAdmin(userId, deptId, isAdmin);
        }

        public void HardDeletePerson(int userId, int deptId, int updateUserId)
        {
            var person = Get(userId);

            // One row in any other department aborts before anything is changed. For example, rows
            // in departments 3 and 5 with deptId 3 throw.
            if (_deptPersonRepository.GetCollection(x => x.Id == person.Id).ToList()
                .Any(x => x.DeptId != deptId))
            {
                throw new Exception("Unable to delete the user. The user is either a multi-department user" +
                    " or belongs to another department.");
            }

            // Runs in order: soft-delete in the department, drop groups and privileges, remove the
            // person, audit with the email as the old value, then log off sessions in every
            // department (deptId defaults to 0).
            _deptPersonRepository.SpSoftDeletePerson(person.Id, deptId, updateUserId);
            DeleteSecurityGroups(person.Id, deptId);
            _personRepository.Remove(person.Id);

            _auditRepository.Add(new Audit
            {
                FKId = person.Id,
                EntityCode = EntityCode.DeptPerson.ToString(),
                ProjectId = 0,
                Title = "Deleted person",
                OldValue = person.Email,
                NewValue = "N/A",
                UpdateUserId = updateUserId,
                DateCreated = DateTime.Now
            });

            LogOffDeletedUser(person.Id);
        }

        public void SoftDeletePerson(int userId, int deptId, int updateUserId)
        {
            var person = Get(userId);

            // More than one DeptPerson row means the person keeps access through another
            // department.
            var hasMultipleDeptAccess =
                _deptPersonRepository.GetCollection(x => x.Id == person.Id).ToList().Count > 1;

            DeleteSecurityGroups(person.Id, deptId);

            // In the multi-department case only this department's link and this department's
            // sessions are removed. Otherwise the person is deactivated and all sessions end.
            if (hasMultipleDeptAccess)
            {
                _deptPersonRepository.SpSoftDeletePerson(person.Id, deptId, updateUserId);
                _deptPersonRepository.DeletePersonDept(person.Id, deptId);
                LogOffDeletedUser(person.Id, deptId);
            }
            else
            {
                person.IsActive = false;
                // FKId on the request context is set to the user id only for this Update call,
                // which also applies Update's stamping and admin checks, and is then put back.
                var prevFkId = _requestContext.FKId;
                _requestContext.FKId = userId;
                Update(person);
                _requestContext.FKId = prevFkId;

                LogOffDeletedUser(person.Id);
            }
        }

        private void LogOffDeletedUser(int userId, int deptId = 0)
        {
            // A deptId of 0 or less matches logins in any department. Only rows with no
            // DateLogout, which are still open, are invalidated, each under the current request
            // user name.
            var loggedInUsers = _personLoginRepository.GetCollection(x =>
                x.UserId == userId && (deptId <= 0 || x.DeptId == deptId) && x.DateLogout == null);
            var updateUserName = _requestContext.UserName;

            foreach (var loggedInUser in loggedInUsers)
            {
                _personLoginRepository.InvalidatePersonLogin(loggedInUser.Id, updateUserName);
            }
        }

        private void DeleteSecurityGroups(int userId, int deptId)
        {
            // Limits the project query to the Id field. The ids of every project in the department
            // then serve as the group ids for both deletions.
            var fieldParams = new List<IFieldParam<Project>>
            {
                new FieldParam<Project> { Field = x => x.Id }
            };

            var groupsId = _projectRepository.GetCollection(x => x.DeptId == deptId, null, null, fieldParams)
                .Select(x => x.Id).ToArray();

            _personSecurityGroupRepository.DeleteUserGroups(userId, groupsId);
            _personPrivsRepository.DeleteUserPrivs(userId, groupsId);
        }

        #endregion Implementation of IDeptPersonManager
    }
}
