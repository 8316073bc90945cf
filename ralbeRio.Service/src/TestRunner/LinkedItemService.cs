/*
 * Returns the items linked to one entity in a project, grouped by the kind of linked entity. Links
 * are loaded once, and their "Lists-" codes are resolved to list manager ids in a single lookup.
 * Each group then becomes one response entry whose children are the individual links. Any failure
 * while building the result produces an empty list instead of an error.
 */
using System;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.TestRunner.LinkedItems;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.TestRunner
{
	/// <summary>
	/// Service that returns the linked items for a specific test or test step
	/// </summary>
	public class LinkedItemService : SecureRequestServiceBase
	{
		private readonly ILinkedItemManager _linkedItemsManager;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IListManagerEntityManager _listManagerEntityManager;

		public LinkedItemService(ISecurityByRequestProvider securityByRequestProvider, ILinkedItemManager linkedItemsManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IListManagerEntityManager listManagerEntityManager)
			: base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_linkedItemsManager = linkedItemsManager;
			_requestContext = requestContext;
			_listManagerEntityManager = listManagerEntityManager;
		}

		/// <summary>
		/// Get this instance.
		/// </summary>
		/// <param name="request">The <see cref="LinkedItemGetRequest"/>.</param>
		public CollectionResponseBase<LinkedItemResponse> Get(LinkedItemGetRequest request) =>
			ExecuteRequest(request, r =>
			{
				var projectId = r.ProjectId;
				var fkId = r.Id;
				var entityCode = r.EntityCode;

				_requestContext.EntityCode = entityCode.ToEntityCode();

				try
				{
					// The links are materialised once with ToList. Every later step, including the
					// list-code extraction and the grouping, works on this in-memory list.
					var item = _linkedItemsManager.GetCollection(x => x.EntityCode == entityCode && x.FKId == fkId && x.ProjectId == projectId).ToList();

					//Lookup type information
					var linkedListTypeCodes = item
						.Where(x => x.LinkedEntityCode.StartsWith("Lists-"))
						.Select(x => x.LinkedEntityCode.Replace("Lists-", string.Empty)).Distinct().ToArray();
					// When no list-type links exist, an empty map is used and the list manager is
					// not queried. A duplicate ListTypeCode from the query would make ToDictionary
					// throw, which the catch turns into an empty result.
					var listManagerEntityInfo = !linkedListTypeCodes.Any() ?
						new System.Collections.Generic.Dictionary<string, int>() :
						_listManagerEntityManager.GetCollection(x => linkedListTypeCodes.Contains(x.ListTypeCode))
							.ToDictionary(x => x.ListTypeCode, x => x.Id);

					// Groups follow the order in which each linked entity code first appears in
					// the loaded links, and children keep their loaded order within a group.
					var groupedItems = item.GroupBy(x => x.LinkedEntityCode);
					var result = new System.Collections.Generic.List<LinkedItemResponse>();
					foreach (var group in groupedItems)
					{
						var linkedItemResponse = new LinkedItemResponse
						{
							Title = group.Key.GetUserFriendlyEntityNameSingular(),
							EntityCode = group.Key,
							Children = new System.Collections.Generic.List<LinkedItemChild>()
						};
						if (group.Key.StartsWith("Lists-"))
						{
							var listTypeCode = group.Key.Replace("Lists-", string.Empty);
							// A list type with no list manager entry leaves ListManagerId unset
							// rather than failing the group.
							if (listManagerEntityInfo.ContainsKey(listTypeCode))
							{
								linkedItemResponse.ListManagerId = listManagerEntityInfo[listTypeCode];
							}
						}
						foreach (var linkedItem in group)
						{
							linkedItemResponse.Children.Add(new LinkedItemChild
							{
								Id = linkedItem.LinkedFkId,
								Title = linkedItem.Title,
								LinkType = linkedItem.LinkType,
								IsActive = linkedItem.IsActive,
								Status = linkedItem.Status
							});
						}
						result.Add(linkedItemResponse);
					}

					return new CollectionResponseBase<LinkedItemResponse> { Results = result.ToArray() };
				}
				catch (Exception) { return new CollectionResponseBase<LinkedItemResponse> { Results = new LinkedItemResponse[] { } }; }
			});
	}
}
