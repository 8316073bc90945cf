/*
 * Fetches the open alerts (those with no subscription end date) for one app code and alert title.
 * It keeps one row per recipient and drops recipients whose trial has expired.
 */
using BatchJobs.Common.Interfaces;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BatchJobs.Common
{
    public class AlertsLoader : IAlertsLoader
    {
        private readonly IViewAlertsByUserProjRepository _viewAlertsByUserProjRepository;
        public AlertsLoader(IViewAlertsByUserProjRepository viewAlertsByUserProjRepository)
        {
            _viewAlertsByUserProjRepository = viewAlertsByUserProjRepository;
        }

        public List<ViewAlertsByUserProj> GetAlerts(string appCode, string alertTitle)
        {

            var alerts = _viewAlertsByUserProjRepository.GetCollection(
               x => x.AppCode == appCode &&
               x.Title == alertTitle &&
               x.DateSubEnd == null).ToList();
            if (alerts.Any())
            {
                // When several rows share app, department, user, email and full name, First keeps
                // whichever the repository returned first.
                alerts = alerts.GroupBy(x => new { x.AppCode, x.DeptId, x.UserId, x.Email, x.FullName })
                               .Select(x => x.First())
                               .ToList();
                // A row is removed only when CCNbr is exactly "Trial" and CCExpireDate is before
                // the local clock.
                alerts.RemoveAll(x => x.CCNbr == "Trial" && x.CCExpireDate < DateTime.Now);

            }

            return alerts;
        }
    }
}
