/*
 * Runs bulk delete, update and copy operations on tests through the shared bulk operations base
 * class, and changes how updates are handled in two ways. If the first rule of an update targets a
 * step or an expected result field, the rules are applied to the test steps of the selected tests
 * instead of to the tests. Other update requests go to the base handler after a defaulthostid rule
 * is renamed to HostId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.BulkOperations.Response;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.BulkOperations;
using ralbeRio.Service.Entity.BulkOperations.Test;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.BulkOperations
{
    public class TestBulkOperationsService : CommonBulkOperationsService<
        Test,
        ITestManager,
        TestBulkDeleteRequest,
        TestBulkUpdateRequest,
        TestBulkCopyRequest,
        TestBulkCopyToProjectRequest,
        NoMoveToProjectTestRequest>
    {
        /// <summary>
        /// Kept here as well as in the base class, so the step update path can set the bulk action
        /// and read the bulk context.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ITestManager _testManager;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly ITestStepManager _testStepManager;

        public TestBulkOperationsService(
            ISecurityByRequestProvider securityByRequestProvider, 
            ILorbevelRequestContext requestContext, 
            INotificationSendContext notificationSendContext, 
            IQacServiceCache qacServiceCache, 
            ICachingContext cachingContext, 
            ITestManager manager, 
            IDtoMapper mapper, 
            IUnicodeConverter unicodeConverter, 
            ISecurityProvider securityProvider, 
            IDtoCustomFieldsCorrector customFieldsCorrector, 
            ITestStepManager testStepManager, IFolderManager folderManager) : 
                base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext, manager, mapper, unicodeConverter, securityProvider, customFieldsCorrector, folderManager)
        {
            _requestContext = requestContext;
            _testManager = manager;
            _mapper = mapper;
            _unicodeConverter = unicodeConverter;
            _testStepManager = testStepManager;
        }

        /// <summary>
        /// The test manager alone decides which of the given ids count as deletable.
        /// </summary>
        public override int[] FindEntitiesThatCanBeDeleted(int[] entityIds)
        {
            return _testManager.FindEntitiesThatCanBeDeleted(entityIds);
        }

        public BulkOperationsResponse Post(TestBulkUpdateRequest request)
        {
            // bulk update for steps algo
            if (string.Equals(request.Rules?.FirstOrDefault()?.Field, "step", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(request.Rules?.FirstOrDefault()?.Field,"expectedresult", StringComparison.CurrentCultureIgnoreCase))
            {
                // Only the first rule picks this path; with rules Step then Name, both rules are
                // mapped and applied to the steps.
                return ExecuteRequest(request, r =>
                {
                    var operations =
                        _mapper.Map<IEnumerable<Rule>, IEnumerable<BulkOperation>>(r
                            .Rules).ToList();

                    _requestContext.BulkAction = BulkAction.Update;
                    var action = BulkOperationsHelper.CreateUpdateAction<TestStep>(operations);
                    // The request ids are test ids, so every step that belongs to any selected
                    // test is loaded.
                    var steps = _testStepManager.GetCollection(x => r.Ids.Contains(x.TestId)).ToList();
                    // The bulk context starts with step ids rather than test ids, so it tracks
                    // steps; if there is no context, this step is skipped.
                    _requestContext.BulkContext?.Init(steps.Select(x => (object)x.Id).ToList());
                    foreach (var testStep in steps)
                    {
                        // The update action runs on the decoded text, and each step is encoded
                        // again before it is saved.
                        _unicodeConverter.Decode(testStep);
                        action(testStep);
                        _unicodeConverter.Encode(testStep);
                    }
                    // All steps are saved in one call, after every step has been changed.
                    _testStepManager.BulkUpdate(steps);
                    return CreateResponse(_requestContext.BulkContext);
                });
            }

            // Only the first rule whose field matches in any case is renamed; for example,
            // DefaultHostId becomes HostId before the base handler sees it.
            var rule = request.Rules?.FirstOrDefault(f => string.Equals(f?.Field, "defaulthostid", StringComparison.CurrentCultureIgnoreCase));
            if (rule != null)
            {
                rule.Field = "HostId";
            }

            return base.Post(request);
        }        
    }
}
