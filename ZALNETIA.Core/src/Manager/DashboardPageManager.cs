/*
 * Manages dashboard pages and the chart items placed on them, and picks the page a user sees when
 * several scoped variants share one name. GetDashboardByName is the hub: adding, removing,
 * reordering and sharing charts all resolve the page through it. It treats zero user, project or
 * department ids as wildcards and uses CountPriority to pick the most specific match. Page items
 * are linked either to a page id or, when that id is null, only to a page name. CloneDashboard and
 * ShareTo write per-user copies of a page and its items, mutating loaded objects and adding them
 * as new rows.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public class DashboardPageManager : ManagerDecoratorBase<DashboardPage, int>, IDashboardPageManager
    {
        private readonly IDashboardPageRepository _dashboardPageRepository;
        private readonly IDashboardPageItemRepository _dashboardPageItemRepository;
        private readonly IGalleryItemManager _galleryItemManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public DashboardPageManager(
            IManagerContract<DashboardPage, int> baseManager,
            IDashboardPageRepository dashboardPageRepository,
            IDashboardPageItemRepository dashboardPageItemRepository,
            IGalleryItemManager galleryItemManager,
            IGlobalSettingsProvider globalSettingsProvider) : base(baseManager)
        {
            _dashboardPageRepository = dashboardPageRepository;
            _dashboardPageItemRepository = dashboardPageItemRepository;
            _galleryItemManager = galleryItemManager;
            _globalSettingsProvider = globalSettingsProvider;
        }

        protected override Expression<Func<DashboardPage, bool>> Filter => null;

        /// <summary>
        /// Appends the chart at the end of the resolved page: with three items already there, the
        /// new item gets SortOrder 4. The item stores the chart's GalleryItemName, which is how
        /// GetChartByPageItemId finds the chart later. Throws when either the page or the chart is
        /// missing.
        /// </summary>
        public int AddChartToDashboard(string dashboardName, GalleryItem chart, int projId, int deptId, int userId)
        {
            DashboardPage dashboard = GetDashboardByName(dashboardName, projId, deptId, userId);
            if (dashboard == null || chart == null)
            {
                throw new Exception("No dashboard or chart was found.");
            }

            int chartsCount = GetDashboardPageItems(dashboardName, dashboard.Id).Count() + 1;
            DashboardPageItem dashboardPageItem = new DashboardPageItem
            {
                CreateUserId = userId,
                DashboardPageId = dashboard.Id,
                DashboardPageName = dashboard.DashboardPageName,
                DateCreated = DateTime.Now,
                GalleryItemName = chart.GalleryItemName,
                SortOrder = chartsCount
            };
            dashboardPageItem = this._dashboardPageItemRepository.Add(dashboardPageItem);
            return dashboardPageItem.Id;
        }

        public void RemoveChartFromDashboard(string dashboardName, int pageItemId, int projId, int deptId, int userId)
        {
            DashboardPage dashboard = this.GetDashboardByName(dashboardName, projId, deptId, userId);
            DashboardPageItem pageItem = this._dashboardPageItemRepository.Get(pageItemId);
            // The chart is looked up through the item's gallery name, so an item whose gallery
            // entry no longer exists also fails the check and is not removed.
            GalleryItem chart = this.GetChartByPageItemId(pageItemId);
            // Name and page id checks stop removing an item that belongs to another dashboard by
            // passing its id.
            if (dashboard == null || pageItem == null || chart == null || dashboard.DashboardPageName != pageItem.DashboardPageName
                || pageItem.DashboardPageId != dashboard.Id)
            {
                throw new Exception("No dashboard or chart was found.");
            }

            this._dashboardPageItemRepository.Remove(pageItemId);
        }

        /// <summary>
        /// User, project and department match when equal to the caller's value or stored as 0, and
        /// AppCode matches when it is "all" in any case or the current code. The highest
        /// CountPriority wins. For example, a page for this user with its own app code scores 2+1 =
        /// 3 and loses to a department-only page with AppCode "all", which scores 4.
        /// OrderByDescending is stable, so ties keep the repository order. Returns null for a blank
        /// name or no match.
        /// </summary>
        public DashboardPage GetDashboardByName(string name, int projId, int deptId, int userId)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            string currentAppCode = this._globalSettingsProvider.AppCode;
            DashboardPage dashboard = this._dashboardPageRepository.GetCollection(x => x.DashboardPageName == name
                && (x.UserId == 0 || x.UserId == userId)
                && (x.ProjectId == 0 || x.ProjectId == projId)
                && (x.DeptId == 0 || x.DeptId == deptId)
                && (x.AppCode.ToLower() == "all" || x.AppCode == currentAppCode)).OrderByDescending(this.CountPriority).FirstOrDefault();
            return dashboard;
        }

        /// <summary>
        /// Unlike GetDashboardByName, there are no zero wildcards and no "all" app code: only pages
        /// whose project, department and app code equal the given values and whose user is in
        /// usersIds are returned. Returns null, not an empty list, for a blank name.
        /// </summary>
        public List<DashboardPage> GetUsersDashboardsByName(string name, int[] usersIds, int projId, int deptId)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            string currentAppCode = this._globalSettingsProvider.AppCode;
            List<DashboardPage> dashboards = this._dashboardPageRepository.GetCollection(x => x.DashboardPageName == name
                && usersIds.Contains(x.UserId)
                && x.ProjectId == projId
                && x.DeptId == deptId
                && x.AppCode == currentAppCode).ToList();
            return dashboards;
        }

        /// <summary>
        /// A nonzero dashboardPageId selects that page's items and ignores the name. With id 0, the
        /// name selects only items whose DashboardPageId is null, which are the items
        /// CloneDashboard copies. Both inputs empty yields an empty list.
        /// </summary>
        public IEnumerable<DashboardPageItem> GetDashboardPageItems(string dashboardName, int dashboardPageId = 0)
        {
            if (string.IsNullOrWhiteSpace(dashboardName) && dashboardPageId == 0)
            {
                return new List<DashboardPageItem>();
            }

            if (dashboardPageId != 0)
            {
                IEnumerable<DashboardPageItem> dashboardPageItems = this._dashboardPageItemRepository.GetCollection(x => x.DashboardPageId == dashboardPageId).OrderBy(x => x.SortOrder);
                return dashboardPageItems;
            }
            else
            {
                IEnumerable<DashboardPageItem> dashboardPageItems = this._dashboardPageItemRepository.GetCollection(x => x.DashboardPageName == dashboardName && x.DashboardPageId == null).OrderBy(x => x.SortOrder);
                return dashboardPageItems;
            }
        }

        /// <summary>
        /// dashboardName takes part only in the early exit. Items with a null DashboardPageId
        /// compare as 0, so they are returned only if the list contains 0. dashboardsPageIds must
        /// not be null, since Any is called on it.
        /// </summary>
        public List<DashboardPageItem> GetDashboardsPageItems(string dashboardName, int[] dashboardsPageIds)
        {
            if (string.IsNullOrWhiteSpace(dashboardName) && !dashboardsPageIds.Any())
            {
                return new List<DashboardPageItem>();
            }

            List<DashboardPageItem> dashboardPageItems = this._dashboardPageItemRepository.GetCollection(x => dashboardsPageIds.Contains(x.DashboardPageId ?? 0)).OrderBy(x => x.SortOrder).ToList();
            return dashboardPageItems;
        }

        /// <summary>
        /// Expects a page to be found, as the result is dereferenced without a check. A page with
        /// UserId 0 is shared, so it is first cloned into a page owned by this user and the order
        /// is saved on that copy.
        /// </summary>
        public void SaveChartsOrder(string dashboardName, int[] pageItemIds, int projId, int deptId, int userId)
        {
            DashboardPage dashboard = this.GetDashboardByName(dashboardName, projId, deptId, userId);
            if (dashboard.UserId == 0)
            {
                dashboard = this.CloneDashboard(dashboard, projId, deptId, userId);
            }

            List<DashboardPageItem> dashboardPageItems = this.GetDashboardPageItems(dashboardName, dashboard.Id).ToList();

            // Numbers follow the order of pageItemIds and go only to ids found on the page. For
            // items 10, 11 and 12 with pageItemIds [12, 99, 10]: item 12 gets 1, id 99 is skipped
            // without using a number, item 10 gets 2, and item 11 keeps its old SortOrder.
            int nextNumber = 1;
            foreach (int pageItemId in pageItemIds)
            {
                DashboardPageItem chartToEdit = dashboardPageItems.FirstOrDefault(x => x.Id == pageItemId);
                if (chartToEdit != null)
                {
                    chartToEdit.SortOrder = nextNumber;
                    nextNumber++;
                }
            }

            this._dashboardPageItemRepository.Update(dashboardPageItems);
        }

        /// <summary>
        /// Returns the first gallery item with the item's GalleryItemName, or null when the item or
        /// a matching chart is missing.
        /// </summary>
        public GalleryItem GetChartByPageItemId(int pageItemId)
        {
            DashboardPageItem pageItem = this._dashboardPageItemRepository.Get(pageItemId);
            if (pageItem != null)
            {
                string pageItemGalleryItemName = pageItem.GalleryItemName;
                GalleryItem galleryItem = this._galleryItemManager.GetCollection(x => x.GalleryItemName == pageItemGalleryItemName).FirstOrDefault();
                return galleryItem;
            }

            return null;
        }

        /// <summary>
        /// Stores the last-used view settings on a page item and saves once, only if some value
        /// changed. For showValues a null argument means leave unchanged. For every other setting a
        /// null argument clears the stored value: a stored LastFilterId of 5 with filterId null
        /// becomes null. An unknown pageItemId does nothing.
        /// </summary>
        public void SaveLastFolderAndFilter(int pageItemId, int? filterId, string paramValue, bool? showValues, string dateBegin, string dateEnd, int? folderId, int? releaseId, int? configId)
        {
            DashboardPageItem dashboardPageItem = this._dashboardPageItemRepository.Get(pageItemId);
            if (dashboardPageItem != null)
            {
                bool needUpdate = false;
                if (showValues != null && dashboardPageItem.ShowValues != showValues)
                {
                    dashboardPageItem.ShowValues = showValues;
                    needUpdate = true;
                }

                if ((dashboardPageItem.LastFilterId != null || filterId != null) && dashboardPageItem.LastFilterId != filterId)
                {
                    dashboardPageItem.LastFilterId = filterId;
                    needUpdate = true;
                }

                if ((dashboardPageItem.LastParamValue != null || paramValue != null) && dashboardPageItem.LastParamValue != paramValue)
                {
                    dashboardPageItem.LastParamValue = paramValue;
                    needUpdate = true;
                }
                if ((dashboardPageItem.LastDateBegin != null || dateBegin != null) && dashboardPageItem.LastDateBegin != dateBegin)
                {
                    dashboardPageItem.LastDateBegin = dateBegin;
                    needUpdate = true;
                }

                if ((dashboardPageItem.LastDateEnd != null || dateEnd != null) && dashboardPageItem.LastDateEnd != dateEnd)
                {
                    dashboardPageItem.LastDateEnd = dateEnd;
                    needUpdate = true;
                }

                if ((dashboardPageItem.LastFolderId != null || folderId != null) && dashboardPageItem.LastFolderId != folderId)
                {
                    dashboardPageItem.LastFolderId = folderId;
                    needUpdate = true;
                }

                if ((dashboardPageItem.LastReleaseId != null || releaseId != null) && dashboardPageItem.LastReleaseId != releaseId)
                {
                    dashboardPageItem.LastReleaseId = releaseId;
                    needUpdate = true;
                }

                if ((dashboardPageItem.LastConfigId != null || configId != null) && dashboardPageItem.LastConfigId != configId)
                {
                    dashboardPageItem.LastConfigId = configId;
                    needUpdate = true;
                }

                if (needUpdate)
                {
                    this._dashboardPageItemRepository.Update(dashboardPageItem);
                }
            }
        }
           

        /// <summary>
        /// Turns the passed object itself into the new page for this user, project, department and
        /// current app code, so the caller's instance is changed. Items are copied from the
        /// name-only items with a null DashboardPageId, not from items attached to the source
        /// page's id.
        /// </summary>
        public DashboardPage CloneDashboard(DashboardPage dashboard, int projId, int deptId, int userId)
        {
            dashboard.Id = 0;
            dashboard.UserId = userId;
            dashboard.ProjectId = projId;
            dashboard.DeptId = deptId;
            dashboard.DateCreated = DateTime.Now;
            dashboard.DateUpdated = DateTime.Now;
            dashboard.AppCode = this._globalSettingsProvider.AppCode;
            dashboard = this._dashboardPageRepository.Add(dashboard);

            List<DashboardPageItem> dashboardPageItems = this.GetDashboardPageItems(dashboard.DashboardPageName).ToList();
            foreach (DashboardPageItem pageItem in dashboardPageItems)
            {
                pageItem.Id = 0;
                pageItem.DashboardPageId = dashboard.Id;
                pageItem.CreateUserId = userId;
                pageItem.DateCreated = DateTime.Now;
            }
            this._dashboardPageItemRepository.Add(dashboardPageItems);
            return dashboard;
        }

        /// <summary>
        /// Copies the sharer's resolved page items to each listed user in the same project and
        /// department. A user who already has a copy keeps that page row, but its items are removed
        /// and replaced; otherwise a new page is added. Nothing happens when the sharer's page is
        /// not found.
        /// </summary>
        public void ShareTo(string dashboardName, int[] shareToPersons, int userId, int projId, int deptId)
        {
            DashboardPage dashboard = this.GetDashboardByName(dashboardName, projId, deptId, userId);

            if (dashboard != null)
            {
                List<DashboardPageItem> dashboardPageItems = this.GetDashboardPageItems(dashboardName, dashboard.Id).ToList();
                List<DashboardPage> existingUsersDashboards = this.GetUsersDashboardsByName(dashboardName, shareToPersons, projId, deptId);
                List<DashboardPageItem> existingUsersPageItems = this.GetDashboardsPageItems(dashboardName, existingUsersDashboards.Select(x => x.Id).ToArray()).ToList();
               
                // existingUsersDashboards is not refreshed inside the loop, so a user listed twice
                // without an earlier copy gets a second new page.
                foreach (int person in shareToPersons)
                {
                    DashboardPage existingDashboard = existingUsersDashboards.FirstOrDefault(x => x.UserId == person);
                    if (existingDashboard == null)
                    {
                        dashboard.Id = 0;
                        dashboard.UserId = person;
                        dashboard.ProjectId = projId;
                        dashboard.DeptId = deptId;
                        dashboard.AppCode = this._globalSettingsProvider.AppCode;
                        dashboard.DateCreated = DateTime.Now;
                        dashboard.DateUpdated = DateTime.Now;
                        existingDashboard = this._dashboardPageRepository.Add(dashboard);
                    }

                    List<DashboardPageItem> usersPageItemsToRemove = existingUsersPageItems.Where(x => x.DashboardPageId == existingDashboard.Id).ToList();
                    if (usersPageItemsToRemove.Any())
                    {
                        this._dashboardPageItemRepository.Remove(usersPageItemsToRemove.Select(x => x.Id));
                    }

                    List<DashboardPageItem> usersPageItemsToAdd = new List<DashboardPageItem>();
                    // The same item objects are reset and re-pointed on every pass, so each Add
                    // receives them with the current user's page id. CreateUserId is left as
                    // loaded, unlike in CloneDashboard.
                    foreach (DashboardPageItem pageItem in dashboardPageItems)
                    {
                        pageItem.Id = 0;
                        pageItem.DashboardPageId = existingDashboard.Id;
                        pageItem.DateCreated = DateTime.Now;
                        usersPageItemsToAdd.Add(pageItem);
                    }
                    this._dashboardPageItemRepository.Add(usersPageItemsToAdd);
                }
            }
        }

        /// <summary>
        /// Weights grow with narrower scope: own AppCode 1, user 2, project 3, department 4. A page
        /// scoped to user and project with its own app code scores 1+2+3 = 6. AppCode must not be
        /// null, since ToLower is called on it.
        /// </summary>
        private int CountPriority(DashboardPage dashboard)
        {
            int priority = 0;

            if (dashboard.AppCode.ToLower() != "all")
            {
                priority += 1;
            }

            if (dashboard.UserId != 0)
            {
                priority += 2;
            }

            if (dashboard.ProjectId != 0)
            {
                priority += 3;
            }

            if (dashboard.DeptId != 0)
            {
                priority += 4;
            }
            return priority;
        }
    }
}
