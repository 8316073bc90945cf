/*
 * Supplies a display name for an app code; GetAppName returns the same fixed string whatever
 * appCode is passed.
 */
using BatchJobs.Common.Interfaces;
using ZALNETIA.Core.Contracts.Repository;

namespace BatchJobs.Common
{
    public class AppNameLoader : IAppNameLoader
    {
        private readonly IAppSettingRepository _appSettingRepository;
        public AppNameLoader(IAppSettingRepository appSettingRepository)
        {
            _appSettingRepository = appSettingRepository;
        }
        public string GetAppName(string appCode)
        {
            return "QAComplete";
        }
    }
}
