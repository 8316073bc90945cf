/*
 * Manages people together with their department admin flag, privileges, and department and address
 * links. Reads through the person repository set each returned person's IsSecurityAdmin for the
 * request context's department, and Add and Update stamp the updating user, then write the admin
 * setting for that department when the request asks for a change. Department and project
 * membership queries go to the department, current-project and privileges repositories, while
 * relation members forward to the person repository cast to its relation interface or throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager
{
	public class PersonManager : ManagerDecoratorBase<Person, int>, IPersonManager
	{
		private readonly IPersonRepository _personRepository;
		private readonly IPersonPrivsRepository _personPrivsRepository;
		private readonly IPersonDeptRepository _personDeptRepository;
		private readonly IPersonCurrProjRepository _personCurrProjRepository;
		private readonly ILorbevelRequestContext _lorbevelRequestContext;

		public PersonManager(IManagerContract<Person, int> baseManager, IPersonRepository personRepository,
				IPersonDeptRepository personDeptRepository, IPersonCurrProjRepository personCurrProjRepository,
				IPersonPrivsRepository personPrivsRepository, ILorbevelRequestContext lorbevelRequestContext) : base(baseManager)
		{
			_personRepository = personRepository;
			_personPrivsRepository = personPrivsRepository;
			_personDeptRepository = personDeptRepository;
			_personCurrProjRepository = personCurrProjRepository;
			_lorbevelRequestContext = lorbevelRequestContext;
		}

		public override Person Get(int entityId)
		{
			var person = _personRepository.Get(entityId);
			if (person != null)
			{
				// IsSecurityAdmin is set for the request's department, so the same person read
				// under two departments can carry different values.
				person.IsSecurityAdmin = IsDeptAdmin(person.Id, _lorbevelRequestContext.DeptId);
			}

			return person;
		}

		public override Person Add(Person entity)
		{
			// System and no-access requests leave UpdateUserId as the caller supplied it.
			if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
			{
				entity.UpdateUserId = _lorbevelRequestContext.UserId;
			}
			
			var person = base.Add(entity);
			
			// The admin write needs the Id assigned by base.Add, and it is skipped when the
			// request has no positive department id.
			if (entity.IsSecurityAdmin && _lorbevelRequestContext.DeptId > 0)
			{
				SetDeptAdmin(person.Id, _lorbevelRequestContext.DeptId, true);
				person.IsSecurityAdmin = true;
			}

			return person;
		}

		public override Person Update(Person entity)
		{
			if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
			{
				entity.UpdateUserId = _lorbevelRequestContext.UserId;
			}
			
			var person = base.Update(entity);
			
			// The stored dept-admin flag is compared with the requested one, and the
			// dept-admin setting is written only when they differ.
			person.IsSecurityAdmin = IsDeptAdmin(person.Id, _lorbevelRequestContext.DeptId);
			// Example: requested true with stored false writes true; requested false with stored
			// true writes false; matching values write nothing.
			if (entity.IsSecurityAdmin && !person.IsSecurityAdmin)
			{
				SetDeptAdmin(person.Id, _lorbevelRequestContext.DeptId, true);
				person.IsSecurityAdmin = true;
			}
			else if (!entity.IsSecurityAdmin && person.IsSecurityAdmin)
			{
				SetDeptAdmin(person.Id, _lorbevelRequestContext.DeptId, false);
				person.IsSecurityAdmin = false;
			}

			return person;
		}

		public override IEnumerable<Person> GetCollection(Expression<Func<Person, bool>> whereExpression, IPagingParams queryParams)
		{
			// Each returned person gets its admin flag from a separate repository lookup, one call
			// per person.
			var persons =  _personRepository.GetCollection(whereExpression, queryParams);
			foreach (var person in persons)
			{
				if (person != null)
				{
					person.IsSecurityAdmin = IsDeptAdmin(person.Id, _lorbevelRequestContext.DeptId);
				}
			}

			return persons;
		}

		public IEnumerable<Person> GetUsersByDeptId(int deptId, Expression<Func<Person, bool>> domainFilter = null, IPagingParams pagingParams = null)
		{
			return _personDeptRepository.GetUsersByDeptId(deptId, pagingParams, domainFilter);
		}

		public IEnumerable<Person> GetUsersByProjId(int projId, Expression<Func<Person, bool>> domainFilter = null, IPagingParams pagingParams = null)
		{
			return _personCurrProjRepository.GetUsersByProjId(projId, domainFilter, pagingParams);
		}

		public IEnumerable<Person> GetUsersByProjIdWithEntityAccess(int projId, string entityCode, Expression<Func<Person, bool>> domainFilter = null, IPagingParams pagingParams = null)
		{
			//1 first need to filter out Persons that has no access in the Entity that is defined in the parameter
			var personIds = _personPrivsRepository
				.GetCollection(x => x.ProjectId == projId && x.EntityCode == entityCode && x.CanRead == "Y", selectFields: new[] {new FieldParam<PersonPrivs>{Field = x => x.UserId} })
				.ToList();
			// Privilege rows carry only UserId and may repeat per user; for example, rows for
			// users 3, 3 and 8 give [3, 8].
			var personsIds = personIds.Select(x => x.UserId).Distinct().ToArray();
			// The id list is combined with the caller's domain filter, and the overridden
			// GetCollection then sets each person's admin flag.
			Expression<Func<Person, bool>> exp = domainFilter.And(x => personsIds.Contains(x.Id));
			return GetCollection(exp, pagingParams);
		}

		public int GetDeptUsersCount(int deptId, Expression<Func<Person, bool>> domainFilter)
		{
			return _personDeptRepository.Count(deptId, domainFilter);
		}

		public int GetProjectUsersCount(int projId, Expression<Func<Person, bool>> domainFilter)
		{
			return _personCurrProjRepository.Count(projId, domainFilter);
		}

		public Person GetByEmail(string email)
		{
			var person = _personRepository.GetByEmail(email);
			if(person != null) person.IsSecurityAdmin = IsDeptAdmin(person.Id, _lorbevelRequestContext.DeptId);
			return person;
		}

		public void Remove(int userId, int projId, int deptId)
		{
			_personRepository.Remove(userId, projId, deptId);
		}

		public void PreparePersonForFirstLogin(int userId, int projId)
		{
			// Inserts one privileges row granting read-only access to the Projects entity in the
			// given project, recorded as updated by the user themselves.
			_personPrivsRepository.Add(new PersonPrivs
			{
				UserId = userId,
				ProjectId = projId,
				EntityCode = "Projects",
				CanRead = "Y",
				CanAdd = "N",
				CanUpdate = "N",
				CanDelete = "N",
				UpdateUserId = userId
			});
		}

		public bool IsUserInDept(int userId, int deptId)
		{
			// Departments are reached through the explicit IToManyRelation<Dept> member, so the
			// cast is needed; a null or empty result means the user is not in the department.
			var depts = ((IToManyRelation<Dept>) this).GetRelatedEntitiesById(userId);
			return depts != null && depts.Any(x => x.Id == deptId);
		}

		public bool IsDeptAdmin(int userId, int deptId)
		{
			return _personRepository.IsDeptAdmin(userId, deptId);
		}

		public void SetDeptAdmin(int userId, int deptId, bool isAdmin)
		{
			_personRepository.SetDeptAdmin(userId, deptId, isAdmin);
		}

		public override void Remove(int entityId)
		{
			// Soft delete: the person stays stored with IsActive false. The repository's Update is
			// called directly, so the UpdateUserId stamping and admin-flag sync of this class's
			// Update are not applied.
			var person = _personRepository.Get(entityId);
			person.IsActive = false;
			_personRepository.Update(person);
		}

		IEnumerable<Dept> IToManyRelation<Dept>.GetRelatedEntitiesById(int entityId)
		{
			// Department links are read, connected and removed through the person repository cast
			// to IHasRelationWith<Dept>; adding a new department or removing one by entity throws
			// NotSupportedException.
			return ((IHasRelationWith<Dept>) _personRepository).GetEntitiesForId(entityId);
		}

		PersonAddress IToManyRelation<PersonAddress>.AddRelatedEntityById(int entityId, PersonAddress relatedEntity)
		{
			// The address is stored through the repository, and null is returned in place of an
			// entity.
			_personRepository.AddEntityForId(entityId, relatedEntity);
			return null;
		}

		public void RemoveEntityRelatedWithId(int entityId, PersonAddress relatedEntity)
		{
			_personRepository.RemoveEntityForId(entityId, relatedEntity);
		}

		void IToManyRelation<PersonAddress>.ConnectExistingEntities(int entityId, int relatedEntityId)
		{
			// Address links support only adding and removing by entity; connecting, disconnecting
			// by id and listing throw NotSupportedException.
			throw new NotSupportedException();
		}

		void IToManyRelation<PersonAddress>.RemoveExistingConnection(int entityId, int relatedEntityId)
		{
			throw new NotSupportedException();
		}

		void IToManyRelation<Dept>.RemoveExistingConnection(int entityId, int relatedEntityId)
		{
			((IHasRelationWith<Dept>) _personRepository).RemoveExistingConnection(entityId, relatedEntityId);
		}

		Dept IToManyRelation<Dept>.AddRelatedEntityById(int entityId, Dept relatedEntity)
		{
			throw new NotSupportedException();
		}

		public void RemoveEntityRelatedWithId(int entityId, Dept relatedEntity)
		{
			throw new NotSupportedException();
		}

		void IToManyRelation<Dept>.ConnectExistingEntities(int entityId, int relatedEntityId)
		{
			((IHasRelationWith<Dept>) _personRepository).ConnectExistingEntities(entityId, relatedEntityId);
		}

		IEnumerable<PersonAddress> IToManyRelation<PersonAddress>.GetRelatedEntitiesById(int entityId)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The personal access manager saves the privileges of a person to the most selected project. This method
		/// updates the corresponding data in PersonPrivs table
		/// </summary>
		/// <param name="projId">Project's primary key</param>
		/// <param name="userId">Person's primary key</param>
		/// <param name="securityGroupId">Project's default Security Group's primary key</param>
		/// <param name="updateUserId">Update User Id</param>
		public void UpdatePersonPrivsCurrProject(int projId, int userId, int securityGroupId, int updateUserId)
		{
			_personPrivsRepository.UpdatePersonPrivsCurrProject(projId, userId, securityGroupId, updateUserId);
		}

		public bool HasAccessToDept(int userId, int deptId)
		{
			// True when the department's person count, narrowed to this user's Id, is above zero.
			return _personDeptRepository.Count(deptId, x => x.Id == userId) > 0;
		}

		protected override Expression<Func<Person, bool>> Filter => null;
	}
}
