/*
 * Builds a snapshot of version details from the executing assembly's version and file, the
 * repository's database version and the server's current time with offset.
 */
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.IO;

namespace ZALNETIA.Core.Manager
{
    public class SysInfoManager : ISysInfoManager
    {
        private readonly ISysInfoRepository _repository;

        public SysInfoManager(ISysInfoRepository repository)
        {
            _repository = repository;
        }

        public SystemInfo Get()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assemblyVersion = assembly.GetName().Version;
            return new SystemInfo
            {
                QacVersion = $"{assemblyVersion.Major}.{assemblyVersion.Minor}.{assemblyVersion.Build}",
                DbVersion = _repository.GetDbVersion(),
                RestVersion = assemblyVersion.ToString(),
                RestBuildDate = File.GetCreationTime(assembly.Location), 
                ServerTime = DateTimeOffset.Now
            };
        }
    }
}
