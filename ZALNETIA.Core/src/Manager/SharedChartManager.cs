/*
 * Turns a dashboard page item into a stored, shareable chart for the current request's department
 * and project. The page item is looked up by id, and its gallery item name is resolved to a
 * gallery item within the request context's department and project. The item's last-used filter,
 * parameter, dates, folder, release and config values are copied into the chart parameters. The
 * new chart gets a fresh random token and is saved through the shared-chart repository rather than
 * the base manager.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Repository;
using System.Linq;

namespace ZALNETIA.Core.Manager
{
    public class SharedChartManager :
        ManagerDecoratorBase<SharedChart, int>,
        ISharedChartManager
    {
        private readonly IDashboardPageItemRepository _dashboardPageItemRepository;
        private readonly IGalleryItemManager _galleryItemManager;
        private readonly ISharedChartRepository _sharedChartRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public SharedChartManager(
            IManagerContract<SharedChart, int> baseManager,
            IDashboardPageItemRepository dashboardPageItemRepository,
            IGalleryItemManager galleryItemManager,
            ISharedChartRepository sharedChartRepository,
            ILorbevelRequestContext requestContext)
            : base(baseManager)
        {
            _dashboardPageItemRepository = dashboardPageItemRepository;
            _galleryItemManager = galleryItemManager;
            _sharedChartRepository = sharedChartRepository;
            _requestContext = requestContext;
        }

        protected override Expression<Func<SharedChart, bool>> Filter { get; }

        public SharedChart ShareChart(int pageItemId)
        {
            var pageItem = _dashboardPageItemRepository.Get(pageItemId);
            // A missing page item and a name with no matching gallery item both end in null rather
            // than an exception, so callers must check the result.
            if (pageItem == null)
                return null;
            var galleryItem = _galleryItemManager.GetGalleryItemsByDeptIdAndProjId(_requestContext.DeptId, _requestContext.ProjId, pageItem.GalleryItemName).FirstOrDefault();
            if (galleryItem == null)
                return null;
            // Each call creates a new Guid token, so sharing the same page item twice yields two
            // separate charts with distinct tokens; a null ShowValues becomes false through
            // GetValueOrDefault.
            var sharedChart = new SharedChart
            {
                ProjectId = _requestContext.ProjId,
                Token = Guid.NewGuid(),
                GalleryItemId = galleryItem.Id,
                ChartParameters = new SharedChartParameters
                {
                    FilterId = pageItem.LastFilterId, ParamValue = pageItem.LastParamValue, DateBegin = pageItem.LastDateBegin,
                    DateEnd = pageItem.LastDateEnd, ShowValues = pageItem.ShowValues.GetValueOrDefault(), FolderId = pageItem.LastFolderId,
                    ReleaseId = pageItem.LastReleaseId, ConfigId = pageItem.LastConfigId
                },
                CreatedBy = _requestContext.UserId,
                AccessCount = 0,
                IsActive = true
            };

            sharedChart = _sharedChartRepository.Add(sharedChart);

            return sharedChart;
        }
    }
}
