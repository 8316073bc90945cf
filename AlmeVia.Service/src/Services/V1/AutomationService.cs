/*
 * Exposes list, read, create, replace, partial update and delete operations for a test's
 * automations, where each automation is keyed by test id plus a normalized agent name. Every
 * handler records the test as the parent entity on the request context, then runs its work inside
 * ExecuteRequest. Single-item handlers resolve the automation through GetAutomation, which throws
 * NotFoundException when the test or the agent's automation is missing. Writes map the request
 * onto the loaded entity before saving, so fields that are not mapped keep their stored values.
 */
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Automations;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Services.V1
{
  /// <summary>
  /// Handlers are picked by request type; agent names are normalized with TestAgents.ShortToNormal
  /// before every agent-based lookup.
  /// </summary>
  public class AutomationService : SecureRequestServiceBase
  {
    private readonly ISecuredAutomationManager _automationManager;
    private readonly ITestManager _testManager;
    private readonly IPagingParamsFactory _pagingParamsFactory;
    private readonly IDtoMapper _mapper;


    public AutomationService(ISecuredAutomationManager automationManager, ITestManager testManager,
      IPagingParamsFactory pagingParamsFactory, IDtoMapper mapper,
      ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
      ISecurityByRequestProvider securityByRequestProvider) : base(securityByRequestProvider, requestContext,
      notificationSendContext)
    {
      _automationManager = automationManager;
      _testManager = testManager;
      _pagingParamsFactory = pagingParamsFactory;
      _mapper = mapper;
    }


    /// <summary>
    /// Get all automations for a test
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public CollectionResponseBase<ResponseAutomationSingle> Get(RequestAutomationsAll request)
    {
      return ExecuteRequest(request, r =>
      {
        // The parent test is recorded before the existence check, so it is already set when a
        // NotFoundException is thrown.
        FillParentEntityInfo(EntityCode.Test, r.TestId);
        if (!_testManager.IsExist(request.TestId))
        {
          throw new NotFoundException($"No test with the ID {request.TestId} in the project with the ID {request.ProjectId}.");
        }

        // Offset and limit become one paging object, which is used both to fetch the page and to
        // shape the response.
        var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

        var testId = request.TestId;
        var automations = _automationManager.GetCollection(auto => auto.TestId == testId, pagingParams);
        // The total is counted apart from the page, so the response can report, for example, 3
        // items of a total of 42.
        var count = _automationManager.Count(auto => auto.TestId == testId);

        return _mapper.MapToResponse<ResponseAutomationSingle, Automation>(automations, pagingParams, count);
      });
    }

    /// <summary>
    /// Get a specific automation in a test
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public ResponseAutomationSingle Get(RequestAutomationByAgent request)
    {
      // Normalizing here, outside ExecuteRequest, makes both the lookup and the mapped response
      // use the normal agent form.
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      return ExecuteRequest(request, r =>
      {
        FillParentEntityInfo(EntityCode.Test, r.TestId);
        var automation = GetAutomation(request.ProjectId, request.TestId, request.Agent);

        return _mapper.MapToResponse<ResponseAutomationSingle, Automation>(automation);
      });
    }

    /// <summary>
    /// The project id appears only in the error text; a missing test and a missing agent each throw
    /// their own NotFoundException.
    /// </summary>
    private Automation GetAutomation(int projId, int testId, string agent)
    {
      if (!_testManager.IsExist(testId))
      {
        throw new NotFoundException($"No test with the ID {testId} in the project with the ID {projId}.");
      }

      // FirstOrDefault means that if several automations match the test and agent, the first one
      // returned wins.
      var automation = _automationManager.GetCollection(auto => auto.TestId == testId && auto.Agent == agent)
        .FirstOrDefault();

      if (automation == null)
      {
        throw new NotFoundException($"No automation found for the agent {agent}.");
      }

      return automation;
    }

    /// <summary>
    /// Creates an automation for a test
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public ResponseAutomationSingle Post(RequestAutomationPost request)
    {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      return ExecuteRequest(request, r =>
      {
        FillParentEntityInfo(EntityCode.Test, r.TestId);
        if (!_testManager.IsExist(request.TestId))
        {
          throw new NotFoundException($"No test with the ID {request.TestId} in the project with the ID {request.ProjectId}.");
        }

        // A new automation is built from the request alone, with no lookup of an existing
        // automation for the same agent.
        var automation = _mapper.MapFromRequest<Automation, RequestAutomationPost>(request);

        var persisted = _automationManager.Add(automation);

        return _mapper.MapToResponse<ResponseAutomationSingle, Automation>(persisted);
      });
    }

    /// <summary>
    /// Updates an automation in a test. 
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public ResponseAutomationSingle Put(RequestAutomationPut request)
    {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      return ExecuteRequest(request, r =>
      {
        FillParentEntityInfo(EntityCode.Test, r.TestId);
        var dbAutomation = GetAutomation(request.ProjectId, request.TestId, request.Agent);

        // Request values are mapped onto the loaded entity, so its Id and any fields the mapping
        // does not cover carry over into the update.
        var dtoAutomation = _mapper.MapFromRequest<Automation, RequestAutomationPut>(request, dbAutomation);

        var persisted = _automationManager.Update(dtoAutomation);

        return _mapper.MapToResponse<ResponseAutomationSingle, Automation>(persisted);
      });
    }

    /// <summary>
    /// Partially Updates an automation for a test
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public ResponseAutomationSingle Patch(RequestAutomationPatch request)
    {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      return ExecuteRequest(request, r =>
      {
        FillParentEntityInfo(EntityCode.Test, r.TestId);
        var dbAutomation = GetAutomation(request.ProjectId, request.TestId, request.Agent);

        // Uses the same map-onto-loaded-entity approach as Put; which fields are partial is
        // decided by the mapping for RequestAutomationPatch.
        var dtoAutomation = _mapper.MapFromRequest<Automation, RequestAutomationPatch>(request, dbAutomation);

        var persisted = _automationManager.Update(dtoAutomation);

        return _mapper.MapToResponse<ResponseAutomationSingle, Automation>(persisted);
      });
    }

    /// <summary>
    /// Deletes an automation for a test
    /// </summary>
    /// <param name="request"></param>
    public void Delete(RequestAutomationByAgentDelete request)
    {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      ExecuteRequest(request, r =>
      {
        FillParentEntityInfo(EntityCode.Test, r.TestId);
        // Loading the automation first turns an unknown test or agent into a NotFoundException
        // instead of a remove by an unknown id.
        var dbAutomation = GetAutomation(request.ProjectId, request.TestId, request.Agent);

        _automationManager.Remove(dbAutomation.Id);
      });
    }
  }
}
