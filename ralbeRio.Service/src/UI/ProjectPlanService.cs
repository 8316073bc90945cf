/*
 * Lists project plans that can be offered for linking. Closed or inactive plans can be left out,
 * and names can be narrowed by a search string. Results are decoded and then sorted by title. The
 * file also declares three empty request types that specialise the generic NoRequest types for
 * Project.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.ProjectPlan;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ralbeRio.Service.UI
{
    public class ProjectPlanService : SecureRequestServiceBase
    {
	    private readonly IProjectPlanManager _projectPlanManager;
	    private readonly IUnicodeHelper _unicodeHelper;
	    private readonly IDtoMapper _mapper;

	    public ProjectPlanService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IProjectPlanManager projectPlanManager, IUnicodeHelper unicodeHelper, IDtoMapper mapper,
		    IQacServiceCache qacServiceCache, ICachingContext cachingContext)
			    : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
	    {
		    this._projectPlanManager = projectPlanManager;
		    this._unicodeHelper = unicodeHelper;
		    this._mapper = mapper;

	    }

	    public ElementsForLinkingResponseCollection Get(ProjectPlanComboElementsForLinkingGetRequest request)
	    {
		    return ExecuteRequest(request, r =>
		    {
			    // The filter starts as null, and each optional condition is added with And. When
			    // neither option is set, GetCollection receives null.
			    var filter = (Expression<Func<ProjectPlan, bool>>)null;

			    if (r.DontShowClosed)
			    {
				    // A plan counts as closed when "Closed" appears anywhere in StatusCode, not
				    // only as an exact match.
				    filter = filter.And(x => !x.StatusCode.Contains("Closed") && x.IsActive);
			    }
			    if (!string.IsNullOrWhiteSpace(r.Search))
			    {
				    filter = filter.And(x => x.ProjPlanName.Contains(r.Search));
			    }

			    var entities = _projectPlanManager.GetCollection(filter).ToList();

			    var response = _mapper.MapToResponse<ElementsForLinkingResponse, ProjectPlan>(entities, null, entities.Count);

			    // Decoding happens before sorting, so the order below uses the decoded titles.
			    foreach (ElementsForLinkingResponse e in response.Results)
			    {
				    _unicodeHelper.Decode(e);
			    }
			    // The sort runs in memory on the mapped responses, not in the query.
			    var items = response.Results.OrderBy(x => x.Title).ToList();
			    return new ElementsForLinkingResponseCollection
			    {
				    Metadata = response.Metadata,
				    Results = items
			    };
		    });
	    }
	}
    public class NoComboForLinkingProjectRequest : ralbeRio.Service.Common.NoRequest.NoComboForLinkingRequest<ZALNETIA.Common.Domain.Project>
	{
	}
    public class NoSyncItemsProjectRequest : ralbeRio.Service.Common.NoRequest.NoSyncItemsRequest<ZALNETIA.Common.Domain.Project>
	{
    }
    public class NoComboboxProjectRequest : ralbeRio.Service.Common.NoRequest.NoComboboxRequest<ZALNETIA.Common.Domain.Project>
	{
	}
}
