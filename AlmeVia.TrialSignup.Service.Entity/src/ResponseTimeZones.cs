using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.TrialSignup.Service.Entity
{
    /// <summary>Response with a list of valid Time Zones.</summary>
    public class ResponseTimeZones : IResponseDto
    {
        /// <summary>
        /// Time zone codes a caller may send back as TimeZoneCode in a signup request.
        /// </summary>
        public string[] TimeZones { get; set; }
    }
}
