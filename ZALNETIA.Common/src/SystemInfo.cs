/*
 * Carries version strings for the REST layer, application and database, plus the REST build date
 * and server time.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
    public class SystemInfo:IEntity
    {
        public string RestVersion { get; set; }
        public string QacVersion { get; set; }
        public string DbVersion { get; set; }
        public DateTime RestBuildDate { get; set; }
        public DateTimeOffset ServerTime { get; set; }
     
        

    }
}
