/*
 * Serves the list of people on a project and sets or clears the security group each holds there.
 * Get takes department, project and caller from the request context, refuses non-admins who lack
 * Person read access or whose department preference hides project users, then loads the project's
 * users, optionally drops the caller, maps them, and fills in each person's group for that
 * project. Post, Patch and Delete all end in UpdateSecurityGroups with a one-entry map from
 * project to group id; Delete always sends 0 as the group. Every handler runs inside the base
 * class's ExecuteRequest.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.Person;
using ralbeRio.Service.Entity.UI.Project.Person;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ralbeRio.Service.UI
{
	public class ProjectPersonService : SecureRequestServiceBase
	{

		private readonly ILorbevelRequestContext _requestContext;
		private readonly IPersonManager _personManager;
		private readonly IPersonSecurityGroupManager _personSecurityGroupManager;
		private readonly IDtoMapper _mapper;
		private readonly ISecurityProvider _securityProvider;
		private readonly IPreferenceManager _preferenceManager;


		public ProjectPersonService(
			ISecurityByRequestProvider securityByRequestProvider,
			ILorbevelRequestContext requestContext,
			INotificationSendContext notificationSendContext,
			IQacServiceCache qacServiceCache,
			ICachingContext cachingContext,
			IPersonManager personManager,
			IPersonSecurityGroupManager personSecurityGroupManager,
			IDtoMapper mapper,
			ISecurityProvider securityProvider,
			IPreferenceManager preferenceManager
		) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			this._requestContext = requestContext;
			this._personManager = personManager;
			this._personSecurityGroupManager = personSecurityGroupManager;
			this._mapper = mapper;
			this._securityProvider = securityProvider;
			this._preferenceManager = preferenceManager;

		}

		/// <summary>
		/// The access check runs before any data is loaded. A security admin skips both conditions;
		/// anyone else needs both, and failing either throws a plain Exception.
		/// </summary>
		public PersonResponseCollection Get(ProjectPersonGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				var deptId = _requestContext.DeptId;
				var projectId = _requestContext.ProjId;
				var userId = _requestContext.UserId;
				var isSecurityAdmin = _requestContext.IsSecurityAdmin;

				var hasCommonAccessReadPersons = _securityProvider.HasAccess<Person>(AccessType.Read);
				var showUsersOnThisProject = _preferenceManager.GetShowUsersOnThisProject(deptId);
				if (!isSecurityAdmin)
				{
					if (!hasCommonAccessReadPersons || !showUsersOnThisProject)
					{
						throw new Exception("The request is not authenticated.");
					}
				}

				var persons = _personManager.GetUsersByProjId(projectId).ToList();

				// Remove drops only the first entry whose id matches the caller, so any later
				// duplicates of that id would stay in the list.
				if (r.ExcludeCurrent && persons.Any(x => x.Id == userId))
				{
					var personToRemove = persons.FirstOrDefault(x => x.Id == userId);
					persons.Remove(personToRemove);
				}

				// The whole list is mapped at once, and its count after the removal is passed as
				// the total.
				var personResult = _mapper.MapToResponse<PersonResponseSingle, Person>(persons, null, persons.Count);

				// Groups are fetched in one query limited to this project and the listed ids, then
				// matched to people in memory below.
				var personsIds = persons.Select(x => x.Id).Distinct().ToArray();
				var groups = _personSecurityGroupManager.GetCollection(x => x.ProjectId == projectId && personsIds.Contains(x.UserId)).ToList();

				foreach (var responsePerson in personResult.Results)
				{
					// If a person has several group rows for the project, the first one wins. If
					// they have none, the id becomes 0 and the name null.
					var group = groups.FirstOrDefault(x => x.UserId == responsePerson.Id);
					responsePerson.SecurityGroupId = group?.Id ?? 0;
					responsePerson.SecurityGroupName = group?.GroupName;
				}

				var response = new PersonResponseCollection
				{
					Metadata = personResult.Metadata,
					Results = personResult.Results?.ToList()
				};

				return response;
			});
		}

		/// <summary>
		/// Post and Patch have the same body: the project and group come from the request, and the
		/// department comes from the caller's context.
		/// </summary>
		public void Post(ProjectPersonPostRequest request)
		{
			ExecuteRequest(request, r =>
			{
				var personId = r.Id;
				var projectId = r.ProjectId;
				var deptId = _requestContext.DeptId;
				var newGroupId = r.SecurityGroupId;
				var newGroupByProjectId = new Dictionary<int, int> { { projectId, newGroupId } };
				_personSecurityGroupManager.UpdateSecurityGroups(newGroupByProjectId, personId, deptId);
			});
		}

		public void Patch(ProjectPersonPatchRequest request)
		{
			ExecuteRequest(request, r =>
			{
				var personId = r.Id;
				var projectId = r.ProjectId;
				var deptId = _requestContext.DeptId;
				var newGroupId = r.SecurityGroupId;
				var newGroupByProjectId = new Dictionary<int, int> { { projectId, newGroupId } };

				_personSecurityGroupManager.UpdateSecurityGroups(newGroupByProjectId, personId, deptId);
			});
		}


		public void Delete(ProjectPersonDeleteRequest request)
		{
			ExecuteRequest(request, r =>
			{
				var personId = r.Id;
				var projectId = r.ProjectId;
				var deptId = _requestContext.DeptId;
				// Unlike Post and Patch, no group id is read from the request; the project is
				// mapped to 0 on the same update path.
				var newGroupByProjectId = new Dictionary<int, int> { { projectId, 0 } };
				_personSecurityGroupManager.UpdateSecurityGroups(newGroupByProjectId, personId, deptId);
			});
		}
	}
}
