/*
 * Serves operating system, browser and resolution choices from a catalogue that is downloaded as
 * JSON from a fixed web address and kept in the shared cache under one key for a day. Every public
 * lookup goes through GetAllOperatingSystems, which reads the cache first and downloads and
 * deserializes only on a miss. GetOperatingSystem then picks an entry by name, and the public
 * methods copy its lists or read its Device. Unknown or blank names give empty results, not null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ZALNETIA.Common.Domain.CBTParams;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.CacheAccess;
using ServiceStack.Text;
using OperatingSystem = ZALNETIA.Common.Domain.CBTParams.OperatingSystem;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class CBTParametersRepository : ICBTParametersRepository
    {
        public CBTParametersRepository(ICacheClient cacheClient)
        {
            _cacheClient = cacheClient;
        }

        public IEnumerable<Browser> GetBrowsersForOs(string operatingSystemName)
        {
            // An unknown name, a blank name or an entry with no Browsers list all give a new empty
            // list.
            return GetOperatingSystem(operatingSystemName)?.Browsers?.ToList() ?? new List<Browser>();
        }

        public IEnumerable<Resolution> GetResolutionsForOs(string operatingSystemName)
        {
            return GetOperatingSystem(operatingSystemName)?.Resolutions?.ToList() ?? new List<Resolution>();
        }

        public IEnumerable<OperatingSystem> GetOperatingSystems(string device = null)
        {
            var os = GetAllOperatingSystems();
            if (os == null || !os.Any())
            {
                return os;
            }

            // Only the exact lowercase values "mobile" and "desktop" filter by Device; null or any
            // other value, such as "Mobile", falls through and returns the whole catalogue.
            switch (device)
            {
                case MOBILE_DEVICE:
                    {
                        return os.ToList().FindAll(x => x.Device == MOBILE_DEVICE);
                    }

                case DESKTOP_DEVICE:
                    {
                        return os.ToList().FindAll(x => x.Device == DESKTOP_DEVICE);
                    }
            }

            return os;
        }

        public string GetDeviceTypeByOperatingSystemName(string operatingSystemName)
        {
            if (string.IsNullOrWhiteSpace(operatingSystemName))
            {
                return string.Empty;
            }

            return GetOperatingSystem(operatingSystemName)?.Device ?? string.Empty;
        }

        /// <summary>
        /// Any download failure is traced and returns null, so the caller can tell it from a response.
        /// </summary>
        private string GetJson()
        {
            try
            {
                using (var client = new WebClient())
                {
                    return client.DownloadString(url);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Failed to download the browser catalogue: {0}", ex);
                return null;
            }
        }

        private OperatingSystem GetOperatingSystem(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            // Matching on Name is exact and case-sensitive, and if names repeat the first match
            // wins.
            return GetAllOperatingSystems().FirstOrDefault(x => x.Name == name);
        }

        private List<OperatingSystem> GetAllOperatingSystems()
        {
            // A cached empty list counts as a hit; a failed fetch is not cached, so it is retried
            // on the next call.
            var result = _cacheClient.Get<List<OperatingSystem>>(CBT_OS_KEY);

            if (result != null)
            {
                return result;
            }

            var json = GetJson();

                // A body of only spaces counts as a response, so it becomes an empty list that is
                // cached for a day, whereas null from a failed download gives an empty list that
                // is not stored.
                if (!string.IsNullOrWhiteSpace(json))
                {
                    result = JsonSerializer.DeserializeFromString<List<OperatingSystem>>(json);
                    _cacheClient.Set(CBT_OS_KEY, result, TimeSpan.FromDays(1));
                }
                else
                {
                    result = new List<OperatingSystem>();
                    if (json != null)
                    {
                        _cacheClient.Set(CBT_OS_KEY, result, TimeSpan.FromDays(1));
                    }
                }

            // If deserializing yields null, callers still get an empty list.
            return result ?? new List<OperatingSystem>();
        }

        #region Private Members


        /// <summary>
        /// There is a single cache key, so every instance that shares the cache client shares one
        /// catalogue.
        /// </summary>
        private const string CBT_OS_KEY = "CBT_OS";

        private const string MOBILE_DEVICE = "mobile";
        private const string DESKTOP_DEVICE = "desktop";

        private readonly ICacheClient _cacheClient;

        private readonly string url = "https://crossbrowsertesting.com/api/v3/livetests/browsers";

        #endregion
    }
}
