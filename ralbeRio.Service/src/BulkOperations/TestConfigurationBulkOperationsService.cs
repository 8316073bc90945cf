/*
 * Bulk delete, update, copy, copy-to-project and move-to-project handling for test configurations,
 * built by closing CommonBulkOperationsService over TestConfiguration, its manager and
 * entity-specific request types. The constructor forwards every dependency to the base class and
 * also keeps the manager in a typed field, which the override that filters deletable ids then
 * calls.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.BulkOperations.TestConfiguration;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.BulkOperations
{
    public class TestConfigurationBulkOperationsService : CommonBulkOperationsService<
        TestConfiguration,
        ITestConfigurationManager,
        TestConfigurationBulkDeleteRequest,
        TestConfigurationBulkUpdateRequest,
        TestConfigurationBulkCopyRequest,
        TestConfigurationBulkCopyToProjectRequest,
        TestConfigurationBulkMoveToProjectRequest>
    {
        /// <summary>
        /// This is the same instance given to the base constructor, kept with its
        /// ITestConfigurationManager type so FindEntitiesThatCanBeDeleted can be called on it.
        /// </summary>
        private readonly ITestConfigurationManager _testConfigurationManager;

        public TestConfigurationBulkOperationsService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            ITestConfigurationManager manager,
            IDtoMapper mapper,
            IUnicodeConverter unicodeConverter,
            ISecurityProvider securityProvider,
            IDtoCustomFieldsCorrector customFieldsCorrector,
            IFolderManager folderManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext, manager, mapper, unicodeConverter, securityProvider, customFieldsCorrector, folderManager)
        {
            _testConfigurationManager = manager;
        }

        /// <summary>
        /// The override passes the whole id array to the manager and returns its result unchanged;
        /// no null or empty check is made here.
        /// </summary>
        public override int[] FindEntitiesThatCanBeDeleted(int[] entityIds)
        {
            return _testConfigurationManager.FindEntitiesThatCanBeDeleted(entityIds);
        }
    }
}
